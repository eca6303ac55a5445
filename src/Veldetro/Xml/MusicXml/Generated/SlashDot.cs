/*
 * Models the empty slash-dot element. Slash keeps one instance per dot in its SlashDot list.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class SlashDot : MXml
{
    public SlashDot(){}
}
