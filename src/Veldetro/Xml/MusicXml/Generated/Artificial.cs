using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    // The artificial type distinguishes natural and artificial harmonics. If not specified, natural harmonic is assumed.
    public class Artificial : MXml
    {
    }
}
