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

    public ApplicationStorage() { }

    /// <summary>As a client lays it out: its data folder, asset provider and temporary folder (a cache
    /// folder, when given, takes the temporary files instead); a null folder keeps the default.</summary>
    public ApplicationStorage(string appName, string dataDir, BaseAssetProvider assets, string tmpDir, string cacheDir)
    {
        if (dataDir != null) _dataDir = dataDir;
        _tmpDir = cacheDir ?? tmpDir ?? Path.Combine(Path.GetTempPath(), appName);
        Assets = assets ?? new BaseAssetProvider();
    }
}
