/*
 * Empty MusicXML element type; only its presence matters.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class SoundingPitch : MXml
    {
    }
}
