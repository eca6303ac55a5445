using IZ.Core.Data;
using IZ.Core.Utils;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs.SongCredits;

public enum CreditType
{
    Title,
    Subtitle,
    Composer,
    Arranger,
    Lyricist
}

/// <summary>The names printed on a score, gathered in the order they are found.</summary>
public class Credits : ModelId
{
    public Dictionary<CreditType, List<string>> Lines { get; set; } = new();

    public List<string> Get(CreditType type) => Lines.GetValueOrDefault(type) ?? new List<string>();

    /// <summary>Blank names are left out, and a name is kept once per type.</summary>
    public void Add(CreditType type, string name)
    {
        if (string.IsNullOrWhiteSpace(name)) return;
        name = name.Trim();
        if (!Lines.TryGetValue(type, out var list)) Lines[type] = list = new List<string>();
        if (!list.Contains(name)) list.Add(name);
    }

    public void AddTitle(string title) => Add(CreditType.Title, title);

    public void AddSubtitle(string subtitle) => Add(CreditType.Subtitle, subtitle);

    public void AddArtist(CreditType type, string name) => Add(type, name);

    /// <summary>
    /// The first title names the score (else the fallback), the first subtitle (else a second
    /// title) subtitles it, and the first composer, arranger or lyricist becomes its artist.
    /// </summary>
    public void AssignToScore(Score score, string defaultTitle = null)
    {
        var titles = Get(CreditType.Title);
        score.Title = titles.FirstOrDefault() ?? defaultTitle;
        score.Subtitle = Get(CreditType.Subtitle).FirstOrDefault() ?? titles.Skip(1).FirstOrDefault();
        var artist = new[] { CreditType.Composer, CreditType.Arranger, CreditType.Lyricist }
            .Select(t => Get(t).FirstOrDefault()).FirstOrDefault(a => a != null);
        if (artist != null) score.ArtistSlug = artist.ToKebabCase(true);
        score.Credits = this;
    }
}
