/*
 * Fills the score's title, artist slug and tempo from a parsed MEI document stored at
 * construction. ImportScore first reads the work metadata in the header, then the score definition
 * under the music body's mdiv. Each step dereferences its path directly, so a missing header,
 * work, body or score element throws.
 */
using IZ.Core.Contexts;using IZ.Core.Data;namespace Veldetro.Xml.MeiXml;

using System;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Xml.MeiXml.Generated;using Veldetro.Xml.MusicXml;

public class MeiScoreConverter : XmlScoreConverter
{
    private MeiDocument Document { get; }

    public MeiScoreConverter(
        IZContext context,
        MeiDocument meiDocument,
        SheetMusicReadingOptions opts = null)
        : base(context, opts)
    {

        this.Document = meiDocument;
    }

    protected override void ImportScore()
    {
        var work = this.Document.Root.MeiHead.WorkList.Work;
        // Prefers a title typed "translated"; otherwise it takes the first title, and First throws
        // if there are none.
        var title = work.Title.FirstOrDefault(t => t.TypeAttr == "translated") ?? work.Title.First();
        this.Score.Title = title.TextValue;
        // Takes the first composer with non-blank text; if there is none, ArtistSlug is set to
        // null.
        var composer = work.Composer.FirstOrDefault(c => !String.IsNullOrWhiteSpace(c.TextValue));
        this.Score.ArtistSlug = composer?.TextValue;

        var mdiv = this.Document.Root.Music.Body.Mdiv;
        var scoreDef = mdiv.Score.ScoreDef;
        if (scoreDef.MidiBpmAttr != null)
            this.Bpm = ushort.Parse(scoreDef.MidiBpmAttr.Split('.').First());

        var staffGrp = scoreDef.StaffGrp;
        var staffDef = staffGrp.StaffDef;

        foreach (var section in mdiv.Score.Section)
        {
        }
    }
}
