// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: where the app keeps
// its temporary and lasting files and reads its assets.
using IZ.Core.Assets;

namespace IZ.Core.Contexts;

public class ApplicationStorage
{
    private string _tmpDir = Path.Combine(Path.GetTempPath(), "tune");

    /// <summary>Created on first use, so callers can write into it straight away.</summary>
    public string TmpDir
    {
        get => Directory.CreateDirectory(_tmpDir).FullName;
        set => _tmpDir = value;
    }

    private string _dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tune");

    /// <summary>Where files kept between runs go (such as preferences); created on first use.</summary>
    public string DataDir
    {
        get => Directory.CreateDirectory(_dataDir).FullName;
        set => _dataDir = value;
    }

    public BaseAssetProvider Assets { get; init; } = new();
}
