namespace Veldetro.Core.Sounds.Notes;

/// <summary>The twelve pitch classes; the value is the semitone above C.</summary>
public enum NoteName
{
    None = -1,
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

/// <summary>The seven letter names, in staff order.</summary>
public enum NoteLetter
{
    C,
    D,
    E,
    F,
    G,
    A,
    B
}

/// <summary>Spelled note names: a letter with at most one sharp or flat.</summary>
public enum NoteProperName
{
    C,
    CSharp,
    DFlat,
    D,
    DSharp,
    EFlat,
    E,
    FFlat,
    ESharp,
    F,
    FSharp,
    GFlat,
    G,
    GSharp,
    AFlat,
    A,
    ASharp,
    BFlat,
    B,
    CFlat,
    BSharp
}
