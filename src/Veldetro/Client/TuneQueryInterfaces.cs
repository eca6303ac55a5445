using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace Veldetro.Client
{
    /// <summary>
    /// The GraphQL client's operations.
    /// </summary>
    public interface ITuneQuery
    {
        IGetSongsQuery GetSongs { get; }
    }

    /// <summary>
    /// query GetSongs { songs { __typename noteName pitch } }
    /// </summary>
    public interface IGetSongsQuery
    {
        Task<IOperationResult<IGetSongsResult>> ExecuteAsync(CancellationToken cancellationToken = default);
    }

    public interface IGetSongsResult
    {
        IGetSongs_Songs Songs { get; }
    }

    public interface IGetSongs_Songs
    {
        NoteName NoteName { get; }
        double Pitch { get; }
    }

    public interface IGetSongs_Songs_NotePitch : IGetSongs_Songs
    {
    }

    /// <summary>
    /// The schema's NoteName enum: the twelve pitch classes from C, then NUM_NOTES.
    /// </summary>
    public enum NoteName
    {
        C,
        CSharpDFlat,
        D,
        DSharpEFlat,
        E,
        F,
        FSharpGFlat,
        G,
        GSharpAFlat,
        A,
        ASharpBFlat,
        B,
        NumNotes
    }
}
