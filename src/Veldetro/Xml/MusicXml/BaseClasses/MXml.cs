/*
 * Abstract base for MusicXML element classes, keeping one static tag-to-type map that is built by
 * reflection on first use. CreateFromXmlNodeType looks up a node's tag, instantiates the mapped
 * type and loads the node into it; RegisterTag adds or replaces entries in that map.
 */
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using System.Xml;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;

namespace Veldetro.Xml.MusicXml.BaseClasses;

public abstract class MXml : XmlObject
{
    private static Dictionary<string, Type>? _types;
    private static Dictionary<string, Type> MXmlTypes => _types ??= GetTypeMap<MXml>();
    protected override Dictionary<string, Type> XmlTypes => MXmlTypes;

    public static MXml CreateFromXmlNodeType(IZContext context, XmlNode? node)
    {
        // An unregistered tag throws ParameterZException before any instance is created.
        if (!MXmlTypes.ContainsKey(node.Name))
        {
            throw new ParameterZException(context, $"<{node.Name}> is not a registered MXml type");
        }
        var type = MXmlTypes[node.Name];
        var instance = (MXml)Activator.CreateInstance(type);
        ZContexts.Debug(instance?.Log ?? ZEnv.Log, "[XML] <{name}> => {type}", node.Name, type);
        if (instance == null)
        {
            throw new InternalZException(context, $"Failed to instantiate {type.Name} for <{node.Name}>");
        }
        instance.LoadXmlNode(node);
        return instance;
    }

    protected static void RegisterTag(Type type, string? tag = null)
    {
        // Without an explicit tag, the type name is kebab-cased. Reading MXmlTypes builds the
        // reflected map first, so this entry is added to that map or replaces one in it.
        tag ??= type.Name.ToKebabCase(true);
        MXmlTypes[tag] = type;
    }

    protected static void RegisterTag<T>(string? tag = null)
    {
        RegisterTag(typeof(T), tag);
    }
}
