using IZ.Core.Data;

namespace Veldetro.Core.Songs.SongCredits;

/// <summary>Someone scores are credited to, named in sheet-music links by their id.</summary>
public interface IIAmArtist : IItemizable
{
    string Id { get; }
}

/// <summary>The artists the app itself credits, such as the exercises' "music theory".</summary>
public class WellKnownArtist : IIAmArtist
{
    public static readonly WellKnownArtist MusicTheory = new("music-theory", "Music Theory");

    public string Id { get; }
    public string Name { get; }
    public string ItemId => Id;

    private WellKnownArtist(string id, string name)
    {
        Id = id;
        Name = name;
    }
}
