using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Xml.MusicXml;

namespace Veldetro.Core.Songs.Scores;

/// <summary>One version of a song's sheet music: its credits and parts, owner and licence.</summary>
public class Score : ModelId, IAmLicensed
{
    public string Title { get; set; }
    public string Subtitle { get; set; }
    public string ArtistSlug { get; set; }
    public string Slug { get; set; }
    public Credits Credits { get; set; }
    public List<ScorePart> Parts { get; set; } = new();
    public ushort Movement { get; set; }
    public string SongId { get; set; }
    public string UserId { get; set; }
    public License License { get; set; } = License.Private;
    public DateTime? DeletedAt { get; set; }
    /// <summary>The MusicXML a user uploaded it from, which its parts are imported from again when the store is read (the store keeps no parts).</summary>
    public string MusicXml { get; set; }

    /// <summary>A new part for the instrument, numbered after the existing ones; the caller adds it to Parts.</summary>
    public ScorePart CreatePart(InstrumentType instrument = InstrumentType.Unknown)
    {
        var part = CreateChildModelId<ScorePart, string>(Parts.Count.ToString());
        part.Instrument = instrument;
        return part;
    }

    /// <summary>The score's path under sheet music: "artist/score".</summary>
    public string GetFullSlug() => $"{ArtistSlug}/{Slug}";

    /// <summary>Restores the links from each child to its parent, as after loading.</summary>
    public void AssignParents()
    {
        foreach (var part in Parts)
        {
            part.SetParent(this);
            part.AssignParents();
        }
    }

    public override void OnDeserialized(IZContext context)
    {
        base.OnDeserialized(context);
        if (MusicXml == null || Parts.Count > 0) return;
        Task.Run(() => context.ScoreFromMusicXmlString(MusicXml, null, this)).GetAwaiter().GetResult();
        foreach (var part in Parts) context.Data.Save(part, DataState.Created);
    }

    public override string ToString() => $"<Score {Id} '{Title}' x{Parts.Count}>";
}
