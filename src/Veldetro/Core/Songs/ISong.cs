namespace Veldetro.Core.Songs;

/// <summary>A song as a list shows it, stored or still a seed stub.</summary>
public interface ISong
{
    string Title { get; }
    string ImagePath { get; }
}

public enum SongClassification
{
    Music,
    Exercise
}
