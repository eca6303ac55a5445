/*
 * Builds a typed MEI tree from XML: the top-level element named mei is located and converted into
 * a MeiMei root, with the supplied context attached. FromFile and GetFileNode first load the file
 * through Xml.FromFile.
 */
using IZ.Core.Contexts;
using System.Xml;
using Veldetro.Xml.MeiXml.Generated;

namespace Veldetro.Xml.MeiXml;

public class MeiDocument : MeiXml
{
    public MeiMei Root { get; private set; }

    private static XmlNode GetMeiNode(XmlDocument document)
    {
        // Only direct children of the document are searched, and the first one named mei wins; if
        // none is found, ArgumentException is thrown.
        foreach (XmlNode child in document.ChildNodes)
        {
            if (child.Name == "mei")
            {
                return child;
            }
        }
        throw new ArgumentException("No MEI node");
    }

    public static MeiDocument FromXmlDocument(IZContext context, XmlDocument document)
    {
        var meiNode = GetMeiNode(document);
        return new MeiDocument
        {
            Context = context,
            Root = CreateFromXmlNode<MeiMei>(context, meiNode)
        };
    }

    public static XmlNode GetFileNode(string fp)
    {
        var document = Xml.FromFile(fp);
        return GetMeiNode(document);
    }

    /// <summary>
    /// Parsing runs synchronously; the result is wrapped in an already completed task.
    /// </summary>
    public static Task<MeiDocument> FromFile(IZContext context, string filePath)
    {
        var document = Xml.FromFile(filePath);
        return Task.FromResult(FromXmlDocument(context, document));
    }
}
