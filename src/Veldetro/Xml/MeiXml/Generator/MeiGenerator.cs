/*
 * Writes one C# source file for each element schema parsed from MEI XML nodes. Generate parses the
 * nodes into schemas and awaits GenerateClass for each in turn, so files are written one at a
 * time. GenerateClass turns a schema's attributes, children and text flag into annotated
 * properties and substitutes them into a text template read once from disk.
 */
using System.Xml;
using IZ.Core.Utils;

namespace Veldetro.Xml.MeiXml.Generator;

public class MeiGenerator
{
    /// <summary>
    /// Relative path, resolved against the current working directory five levels up; the template
    /// and the output files both live under it.
    /// </summary>
    internal static string OutDir => Path.Combine("..", "..", "..", "..", "..", "TuneXml", "MeiXml");

    public static List<string> ElementList { get; private set; } = new List<string>();


    public static async Task Generate(params XmlNode[] meiNode)
    {
        var schemas = XmlSchema.Parse(meiNode);
        foreach (var schema in schemas)
        {
            await MeiGenerator.GenerateClass(schema);
        }
    }

    private static string? _elementTemplate;
    /// <summary>
    /// Read on first use and cached for the rest of the process, so edits to the template file are
    /// not picked up until a restart.
    /// </summary>
    private static string ElementTemplate => _elementTemplate ??=
        File.ReadAllText(Path.Join(OutDir, "Src", "element.txt"));

    public static async Task GenerateClass(XmlSchema schema)
    {
        string className = "Mei" + schema.Name.ToTitleCase();
        var outPath = Path.Join(OutDir, "Generated", $"{className}.cs");
        var baseClass = "MeiXml";
        List<string> properties = new List<string>();
        foreach (var attrName in schema.Attributes)
        {
            // Skipped because the MeiXml base class already binds xml:id to its Id property.
            if(attrName == "xml:id")
                continue;
            var attribute = $"    [MusicXmlAttribute(\"{attrName}\")]";
            var valueName = attrName.ToTitleCase();
            var attributeProperty = $"    public string? {valueName}Attr {{ get; set; }}";
            properties.Add($"{attribute}\n{attributeProperty}");
        }

        foreach (var childName in schema.Children.Keys)
        {
            var childType = childName.ToTitleCase();
            var valueType = "Mei" + childType;
            var repeated = string.Empty;
            // Item2 marks a repeatable child: it becomes a List property initialised to an empty
            // list; otherwise it becomes a nullable single reference.
            if (schema.Children[childName].Item2)
            {
                valueType = $"List<{valueType}>";
                repeated = $" = new {valueType}();";
            }
            else
            {
                valueType += "?";
            }
            var content = $"    [MusicXmlContent(\"{childName}\")]";
            var contentProperty = $"    public {valueType} {childType} {{ get; set; }}{repeated}";
            properties.Add($"{content}\n{contentProperty}");
        }
        if (schema.HasText)
        {
            var content = "    [MusicXmlContent(\"#text\")]";
            var contentProperty = "    public string? TextValue { get; set; }";
            properties.Add($"{content}\n{contentProperty}");
        }

        // Overwrites any existing file at outPath, with the properties separated by blank lines.
        await File.WriteAllTextAsync(outPath, ElementTemplate
            .Replace("{{CLASS_NAME}}", className)
            .Replace("{{BASE_CLASS}}", baseClass)
            .Replace("{{PROPERTIES}}", string.Join("\n\n", properties)));
    }
}
