namespace Veldetro.Core.Songs;

/// <summary>What kind of music a song is: written sheet music, or a chart.</summary>
public enum SongClassification
{
    Standard,
    Chart,
}
