/*
 * Groups a numeral's root, alteration and key. Each part may be null independently.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Numeral : MXml
    {
        /// <summary>
        /// Null until assigned. Nothing requires the root to be present.
        /// </summary>
        [MusicXmlContent("numeral-root")]
        public NumeralRoot NumeralRoot
        {
            get;
            set;
        }

        [MusicXmlContent("numeral-alter")]
        public NumeralAlter NumeralAlter
        {
            get;
            set;
        }

        [MusicXmlContent("numeral-key")]
        public NumeralKey NumeralKey
        {
            get;
            set;
        }
    }
}
