/*
 * Empty MXml subclass: a cue element with no attributes or content.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Cue : MXml
    {
    }
}
