/*
 * Builds C# classes for MusicXML elements by scraping reference pages. GenerateElements reads a
 * JSON list of element names. ForElementName loads each element's page from a local cache,
 * fetching it when missing, and cuts out the content and attributes sections. The constructor
 * parses those sections into MusicXmlProperty objects. It also appends any newly linked element to
 * the shared list and rewrites elements.json, so one run also crawls the elements it discovers.
 * Only after every element parses are the old generated files deleted and each class written from
 * a text template.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Exceptions;

namespace Veldetro.Xml.MusicXml.Generator
{
    public class MusicXmlSource : LogicBase
    {
        /// <summary>
        /// Relative to the working directory, four levels up; every cache, list, template and
        /// output path below hangs off it.
        /// </summary>
        internal static string OutDir => Path.Combine("..", "..", "..", "..", "TuneXml", "MusicXml");

        private static List<MusicXmlSource> _elements = new();

        /// <summary>
        /// Shared across all instances: the constructor appends to it while GenerateElements is
        /// still iterating over it.
        /// </summary>
        public static List<string> ElementList { get; private set; } = new();

        public string Name { get; }

        public MusicXmlDataType DataType { get; }
        
        public List<MusicXmlProperty> Properties { get; }

        public bool IsValid => Properties.Any();

        /// <summary>
        /// Private; instances come only from ForElementName, which passes the content section in
        /// content and the attributes table in attrs.
        /// </summary>
        MusicXmlSource(IZContext context, string name, string content, string attrs) : base(context)
        {
            Name = name;

            DataType = MusicXmlDataType.GetType(name, true);

            // One list object reused by every repeating group in this element, so all Children
            // properties produced here share the same Names list.
            var childNames = new List<string>();
            // Each segment up to a closing </ul> holds one list of child elements plus the text
            // before it, which states that list's repetition.
            var props = content.Split("</ul>", StringSplitOptions.None)
                .SelectMany(s =>
                {
                    var split = s.Split("<ul>", StringSplitOptions.None);
                    // The repetition wording is the text after the last '>' before the segment's
                    // final <ul>; with no <ul> in the segment the text is empty and GetReps
                    // returns null.
                    var reps = split.Length >= 2
                        ? split[^2].Split(">", StringSplitOptions.None).Last().Trim()
                        : "";
                    var repetition = GetReps(reps);

                    // List items linking an element page. In
                    // ".../elements/accidental-mark/\">&lt;accidental-mark&gt;", elName comes from
                    // the path and name from the escaped tag.
                    var local = s.Split("<li>", StringSplitOptions.None)
                        .Where(li => li.Contains("/\">&lt;"))
                        .Select(li =>
                        {
                            var elNameSplit = li.Split("/\">&lt;", StringSplitOptions.None);
                            var elName = elNameSplit[0].Split("/", StringSplitOptions.None).Last().Trim();
                            var name = elNameSplit[1].Split("&", StringSplitOptions.None).First().Trim();

                            var lr = GetReps(li);
                            // An item's own wording wins. Otherwise it inherits the group's,
                            // except that members of a zero-or-more group each become Optional. If
                            // both are null, GetValueOrDefault below gives the enum's default
                            // value.
                            var localRepetition = lr ?? (repetition is MusicXmlRepetition.ZeroOrMoreTimes ? MusicXmlRepetition.Optional : repetition);

                            // Each discovered element name is appended and elements.json is
                            // rewritten at once, so the list on disk stays in step with memory.
                            if (!ElementList.Contains(elName))
                            {
                                ElementList.Add(elName);
                                File.WriteAllText(Path.Join(OutDir, "Src", "elements.json"),
                                    ZJson.SerializeObject(ElementList));
                            }

                            return new MusicXmlProperty(name, MusicXmlDataType.GetType(elName, true))
                            {
                                Repetition = localRepetition.GetValueOrDefault(),
                                Purpose = MusicXmlPurpose.Content
                            };
                        }).ToList();

                    // A repeating group collapses into one Children list. Its Names lists every
                    // tag that any repeating group allows.
                    if (repetition is MusicXmlRepetition.ZeroOrMoreTimes)
                    {
                        // Because childNames is shared and Children properties compare equal by
                        // name, type and purpose, the Distinct call below keeps one Children whose
                        // Names covers every group.
                        childNames.AddRange(local.Select(p => p.Name));
                        return new List<MusicXmlProperty>
                        {
                            new MusicXmlProperty("Children", MusicXmlDataType.GetType("MXml", true))
                            {
                                PropertyName = "Children",
                                Names = childNames,
                                Repetition = MusicXmlRepetition.ZeroOrMoreTimes,
                                Purpose = MusicXmlPurpose.Content
                            }
                        };
                    }

                    return local;
                }).Distinct().ToList();

            // With no child elements, the content is one of three cases: a text value typed by the
            // first data-types link, an element marked always empty, or unparseable content, which
            // throws.
            if (!props.Any())
            {
                if (content.Split("data-types/", StringSplitOptions.None).Length > 1)
                {
                    var dataType = content.Split("data-types/", StringSplitOptions.None)[1]
                        .Split("/", StringSplitOptions.None).First();
                    props.Add(new MusicXmlProperty("#text", MusicXmlDataType.GetType(dataType))
                    {
                        PropertyName = "Value",
                        Repetition = MusicXmlRepetition.Required,
                        Purpose = MusicXmlPurpose.Content
                    });
                }
                else if (!content.Contains("Always empty."))
                {
                    throw new ParseMusicXmlException(Context, content);
                }
            }

            // Skip(2) drops the text before the first row and the header row; rows without <td>
            // cells are ignored.
            var attributes = attrs.Split("<tr>", StringSplitOptions.None)
                .Skip(2)
                .Where(s => s.Contains("<td>"))
                .Select(s =>
                {
                    var split = s.Split("<td>", StringSplitOptions.None);
                    // The name is the last text inside the row's th cell; the td cells that follow
                    // are read by position as the type link, the required flag and the
                    // description.
                    var name = split[0].Split("</th>")[0].Split(">", StringSplitOptions.None).Last().Trim();
                    var dataType = split[1].Split("href=\"../../data-types/", StringSplitOptions.None)[1]
                        .Split("/", StringSplitOptions.None)[0];
                    var repetition = split[2].Contains("Yes") ? MusicXmlRepetition.Required : MusicXmlRepetition.Optional;
                    var comment = split[3].Split("</td").First();
                    return new MusicXmlProperty(name,
                        MusicXmlDataType.GetType(dataType))
                    {
                        Purpose = MusicXmlPurpose.Attribute,
                        Repetition = repetition,
                        Comment = string.IsNullOrWhiteSpace(comment) ? null : comment
                    };
                });

            // Union drops attributes equal to a content property, and blank names are removed
            // before the final Distinct.
            Properties = props.Union(attributes).Where(p => !string.IsNullOrWhiteSpace(p.Name)).Distinct().ToList();
        }

        /// <summary>
        /// Matching is case-insensitive and ordered: any wording containing "or more" counts as
        /// ZeroOrMoreTimes before required or optional are checked.
        /// </summary>
        private MusicXmlRepetition? GetReps(string style)
        {
            style = style.ToLower();
            if (style.Contains("or more"))
            {
                return MusicXmlRepetition.ZeroOrMoreTimes;
            }

            if (style.Contains("required"))
            {
                return MusicXmlRepetition.Required;
            }

            if (style.Contains("optional"))
            {
                return MusicXmlRepetition.Optional;
            }

            return null;
        }

        private static string _elementTemplate;

        /// <summary>
        /// Read once and reused for every element written during the process.
        /// </summary>
        private static string ElementTemplate =>
            _elementTemplate
            ??= File.ReadAllText(Path.Join(OutDir, "Src", "element.txt"));

        private async Task WriteToFile()
        {
            var className = Name.Replace("-", "_").ToTitleCase();
            var fp = Path.Join(OutDir, "Generated", $"{className}.cs");
            var baseClass = "MXml";

            var indent = "    ";
            var seen = new HashSet<string>();
            var props = new List<string>();
            foreach (var p in Properties)
            {
                var type = p.Purpose is MusicXmlPurpose.Attribute ? "Attribute" : "Content";
                var names = p.Names.Distinct().ToList();
                var attrs = $"[MusicXml{type}(\"" + string.Join("\", \"", names) + "\")]";
                var name = p.PropertyName;
                // The first property keeps its name; a later clash, such as an attribute whose
                // PropertyName equals a content property's, gets an Attribute suffix.
                if (seen.Contains(name))
                {
                    name += "Attribute";
                }

                seen.Add(name);

                var dtStr = await p.DataType.GetDataTypeString();
                var def = "";
                // Repetition drives the emitted shape. Optional types gain ?, and required ones
                // get = default!. Repeated ones become a List with an empty list initializer, so a
                // dtStr of "Note" yields List<Note> with = new List<Note>();.
                if (p.Repetition is MusicXmlRepetition.Optional)
                {
                    dtStr += "?";
                }
                else if (p.Repetition is MusicXmlRepetition.Required)
                {
                    def = " = default!;";
                }
                else if (p.Repetition is MusicXmlRepetition.ZeroOrMoreTimes)
                {
                    def = " = new List<" + dtStr + ">();";
                    dtStr = "List<" + dtStr + ">";
                }

                if (!string.IsNullOrWhiteSpace(p.Comment))
                {
                    // Double quotes become single quotes so the doc text cannot end the generated
                    // string literal early.
                    attrs += "\n" + indent + "[ApiDocs(\"" + p.Comment.Replace("\"", "'") + "\")]";
                }

                var line = "public " + dtStr + " " + name + " { get; set; }" + def;
                props.Add(indent + attrs + "\n" + indent + line);
            }

            await File.WriteAllTextAsync(fp, ElementTemplate
                .Replace("{{CLASS_NAME}}", className)
                .Replace("{{BASE_CLASS}}", baseClass)
                .Replace("{{PROPERTIES}}", string.Join("\n\n", props)));
        }

        /// <summary>
        /// Throws unless the page splits on &lt;h2 id=" into at least three pieces whose second
        /// starts with content and third with attributes.
        /// </summary>
        public static async Task<MusicXmlSource> ForElementName(IZContext context, string name)
        {
            var cacheFn = Path.Combine(OutDir, "Src", "elements", $"{name}.html");
            if (!File.Exists(cacheFn))
            {
                using var client = new HttpClient();
                try
                {
                    var str = await client.GetStringAsync(
                        $"https://www.w3.org/2021/06/musicxml40/musicxml-reference/elements/{name}/");
                    await File.WriteAllTextAsync(cacheFn, str);
                }
                catch (Exception ex)
                {
                    ZContexts.Error(context.Log, ex, "Element {name}", name);
                }
            }

            string[] s;
            if ((s = (await File.ReadAllTextAsync(cacheFn)).Split("<h2 id=\"", StringSplitOptions.None)).Length < 3
                || !s[1].StartsWith("content") || !s[2].StartsWith("attributes"))
            {
                throw new ParseMusicXmlException(context, $"{name} has no content/attributes");
            }

            return new MusicXmlSource(context, name, s[1], s[2]);
        }

        public static async Task<List<MusicXmlSource>> GenerateElements(IZContext context)
        {
            ElementList = ZJson.DeserializeObject<List<string>>(context,
                await File.ReadAllTextAsync(Path.Join(OutDir, "Src", "elements.json"))) ?? new();
            
            _elements = new();
            // The loop bound is re-read on each pass, so names the constructor appends while
            // parsing are loaded in the same run.
            for (var i = 0; i < ElementList.Count; i++)
            {
                var el = await ForElementName(context, ElementList[i]);
                _elements.Add(el);
            }

            // Deletion happens only after every element has parsed, so a parse exception leaves
            // the previous generated files in place.
            foreach (var fi in new DirectoryInfo(Path.Join(OutDir, "Generated")).GetFiles())
            {
                fi.Delete();
            }
            
            foreach (var el in _elements)
            {
                await el.WriteToFile();
            }

            return _elements;
        }
    }
}
