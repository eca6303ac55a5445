/*
 * Empty subclass used as the type for children tagged "#comment" in other classes; anything it
 * holds is inherited from MeiXml.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiComment : MeiXml
    {
    }
}
