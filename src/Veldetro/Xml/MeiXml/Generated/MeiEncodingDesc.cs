/*
 * Groups single appInfo, projectDesc and editorialDecl children and a "#comment" child; all four
 * start null, and none is a list, so each kind holds at most one child.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiEncodingDesc : MeiXml
    {
        [MusicXmlContent("appInfo")]
        public MeiAppInfo AppInfo { get; set; }

        [MusicXmlContent("projectDesc")]
        public MeiProjectDesc ProjectDesc { get; set; }

        [MusicXmlContent("editorialDecl")]
        public MeiEditorialDecl EditorialDecl { get; set; }

        [MusicXmlContent("#comment")]
        public MeiComment Comment { get; set; }
    }
}
