/*
 * Holds the text of a sign element in a non-nullable Value, which stays null until assigned.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class Sign : MXml
{
    [MusicXmlContent("#text")]
    public string Value { get; set; }
    public Sign(){}
}
