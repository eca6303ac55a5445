namespace Audio.Unity.Video
{
    /// <summary>The app's cameras.</summary>
    public interface IVideoManager { }
}
