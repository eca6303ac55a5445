using System;

namespace Veldetro.Flags
{
    [Flags]
    public enum WebPageSectionFlags : uint
    {
        None = 0,
        /// <summary>The section presents a video; its slug is "watch-" and the video id.</summary>
        Video = 1,
    }
}
