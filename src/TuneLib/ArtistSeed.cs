using System.Collections.Generic;
using Veldetro.Core.Songs.SongCredits;

namespace TuneLib
{
    /// <summary>
    /// The artists known to the app, each by its id.
    /// </summary>
    public static class ArtistSeed
    {
        public static List<ArtistStub> All { get; } = new() { new ArtistStub(WellKnownArtist.MusicTheory) };
    }

    public class ArtistStub
    {
        public IIAmArtist Data { get; }
        public string ItemId => Data.ItemId;

        public ArtistStub(IIAmArtist data)
        {
            Data = data;
        }
    }
}
