// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: one install of the
// client app, which sessions are opened from, with what the client reports of its device.
using IZ.Core.Contexts;
using IZ.Core.Utils;

namespace IZ.Core.Auth;

public class Installation
{
    public IZContext Context { get; set; }
    public string ClientId { get; set; }
    public int SessionNumber { get; set; }
    public DeviceType DeviceType { get; set; }
    public string TimeZone { get; set; }
    public string Language { get; set; }
    public string Name { get; set; }
    public string Os { get; set; }
    public string OsFamily { get; set; }
    public string Model { get; set; }
    public string Processor { get; set; }
    public int ProcessorCount { get; set; }
    public int Memory { get; set; }
    public string GraphicsName { get; set; }
    public string GraphicsType { get; set; }
    public int GraphicsMemory { get; set; }
    public int ScreenWidth { get; set; }
    public int ScreenHeight { get; set; }
    public short ScreenDpi { get; set; }
    public SemVersion SemVer { get; set; }
}

public enum DeviceType { Unknown, Desktop, Mobile }
