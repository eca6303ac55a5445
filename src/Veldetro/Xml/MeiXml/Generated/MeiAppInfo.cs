/*
 * Wraps an MEI appInfo element holding at most one application child.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated;

public class MeiAppInfo : MeiXml
{
    [MusicXmlContent("application")]
    public MeiApplication? Application { get; set; }
}
