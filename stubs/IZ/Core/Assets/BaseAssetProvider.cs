// Stand-in for the maker's IZ framework (IZ.Core.Assets), which can't be had: where the app's
// assets are: the asset folder the seeds read (Assets beside the program) and the bundled
// resources (the Resources folder beside it).
using Serilog;

namespace IZ.Core.Assets;

public class BaseAssetProvider
{
    public virtual string Name => "Files";
    public virtual ILogger Log => ZEnv.Log;
    public string AssetDirectory { get; init; } = Path.Combine(AppContext.BaseDirectory, "Assets");

    /// <summary>The named resource's bytes, or null when there is none.</summary>
    public virtual byte[] GetResourceContents(string name)
    {
        var fp = Path.Combine(AppContext.BaseDirectory, "Resources", name);
        return File.Exists(fp) ? File.ReadAllBytes(fp) : null;
    }

    protected virtual async Task<byte[]> GetUrl(string url)
    {
        using var http = new HttpClient();
        return await http.GetByteArrayAsync(url);
    }
}
