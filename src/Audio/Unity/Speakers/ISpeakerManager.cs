namespace Audio.Unity.Speakers
{
    /// <summary>The app's audio outputs.</summary>
    public interface ISpeakerManager { }
}
