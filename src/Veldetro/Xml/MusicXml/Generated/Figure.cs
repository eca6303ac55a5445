/*
 * Models one figure as up to six child elements (prefix, number, suffix, extend, footnote and
 * level). Each child is mapped by its element name through MusicXmlContent and is null when
 * absent.
 */
#nullable disable

namespace Veldetro.Xml.MusicXml.Generated;

using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

public class Figure :MXml
{
[MusicXmlContent("prefix")]
public	Prefix Prefix {get;set;}

[MusicXmlContent("figure-number")]
public	FigureNumber FigureNumber {get;set;}

[MusicXmlContent("suffix")]
public	Suffix Suffix {get;set;}

[MusicXmlContent("extend")]
public	Extend Extend {get;set;}

[MusicXmlContent("footnote")]
public	Footnote Footnote {get;set;}

[MusicXmlContent("level")]
public	Level Level {get;set;}
}
