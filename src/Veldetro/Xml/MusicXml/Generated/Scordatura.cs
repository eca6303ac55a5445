/*
 * Models a MusicXML scordatura element: an optional document-wide Id attribute, plus a list of
 * accord children that starts empty rather than null.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class Scordatura : MXml
{
    [MusicXmlAttribute("id")]
    [ApiDocs("Specifies an ID that is unique to the entire document." )]
    public string? Id { get; set; }

    [MusicXmlContent("accord")]
    public List<Accord> Accord { get; set; } =  new List<Accord>();
    public Scordatura(){}
}
