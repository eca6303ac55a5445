namespace Veldetro.Core.Songs;

/// <summary>A song as a list shows it, stored or still a seed stub.</summary>
public interface ISong
{
    string Title { get; }
    string ImagePath { get; }
}

/// <summary>What kind of music a song is: written sheet music, a chart, or an exercise.</summary>
public enum SongClassification
{
    Standard,
    Chart,
    Exercise
}
