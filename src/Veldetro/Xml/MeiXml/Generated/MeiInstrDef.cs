/*
 * Stores four midi attributes of an instrument definition as strings, one property per attribute.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiInstrDef : MeiXml
    {

        /// <summary>
        /// Numbers such as instrument number, channel and volume are not parsed or range-checked
        /// here, so "abc" is kept just as "5" is.
        /// </summary>
        [MusicXmlAttribute("midi.instrnum")]
        public string MidiInstrnumAttr { get; set; }


        [MusicXmlAttribute("midi.instrname")]
        public string MidiInstrnameAttr { get; set; }


        [MusicXmlAttribute("midi.channel")]
        public string MidiChannelAttr { get; set; }


        [MusicXmlAttribute("midi.volume")]
        public string MidiVolumeAttr { get; set; }



    }
}
