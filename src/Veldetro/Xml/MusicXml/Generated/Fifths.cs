/*
 * Holds a fifths element's text body as a plain int in Value.
 */
#nullable disable

namespace Veldetro.Xml.MusicXml.Generated;

using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

public class Fifths :MXml
{
/// <summary>
/// Non-nullable, so a new instance reads 0 and has no separate not-set state.
/// </summary>
[MusicXmlContent( "#text" )]
public	int Value {get;set;}
}
