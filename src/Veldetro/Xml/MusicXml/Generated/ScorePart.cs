/*
 * Models a MusicXML score-part element with an optional id. All eleven listed child element kinds
 * share one ordered Children list of MXml rather than having one property per kind.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class ScorePart : MXml
{
    [MusicXmlAttribute("id")]
    public string? Id { get; set; }

    [MusicXmlContent("identification","part-link","part-name","part-name-display","part-abbreviation","part-abbreviation-display","group","score-instrument","player","midi-device","midi-instrument")]
    public List<MXml> Children { get; set; } =  new List<MXml>();
    public ScorePart(){}
}
