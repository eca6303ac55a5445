/*
 * Abstract base for MEI element classes. GetTypeMap<MeiXml>() builds the tag-to-type map once on
 * first use, and all instances share it; xml:id binds to Id.
 */
using System;
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml;

public abstract class MeiXml : XmlObject
{
    private static Dictionary<string, Type> _types;
    private static Dictionary<string, Type> MeiTypes => _types ??= GetTypeMap<MeiXml>();
    protected override Dictionary<string, Type> XmlTypes => MeiTypes;

    [MusicXmlAttribute("xml:id")]
    public string? Id { get; set; }
}
