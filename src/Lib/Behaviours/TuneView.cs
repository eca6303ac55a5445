namespace Lib.Behaviours;

/// <summary>
/// A UI document view that is not a screen of its own.
/// </summary>
public abstract class TuneView : TuneUiBehaviour
{
}
