// Stand-in for the maker's IZ framework (IZ.Core.Navigation), which can't be had: a link into the
// app, "path/parts#hash", resolved against the sitemap the context's services hold.
using IZ.Core.Contexts;
using Microsoft.Extensions.DependencyInjection;

namespace IZ.Core.Navigation;

public abstract class DeepLink
{
    public IZContext Context { get; }
    /// <summary>The path without slashes at either end and without the hash.</summary>
    public string Path { get; }
    public string[] Parts { get; }
    /// <summary>What follows '#', or null.</summary>
    public string Hash { get; }
    /// <summary>False for text that is no relative link (a full URL, spaces…).</summary>
    public bool IsValid { get; }

    protected DeepLink(IZContext context, string path)
    {
        Context = context;
        var hashAt = path.IndexOf('#');
        Hash = hashAt < 0 ? null : path[(hashAt + 1)..];
        Path = (hashAt < 0 ? path : path[..hashAt]).Trim('/');
        Parts = Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        IsValid = Uri.IsWellFormedUriString(path.Replace("#", "%23"), UriKind.Relative) && !path.Contains("//");
    }

    protected Sitemap Sitemap => Context?.Services?.GetService<Sitemap>();

    public string ToDeepLinkUrl() => Hash == null ? Path : $"{Path}#{Hash}";

    public override bool Equals(object obj) => obj is DeepLink other && other.GetType() == GetType() && other.ToDeepLinkUrl() == ToDeepLinkUrl();
    public override int GetHashCode() => ToDeepLinkUrl().GetHashCode();
    public override string ToString() => $"/{ToDeepLinkUrl()}";
}

/// <summary>A deep link whose page is a P of the sitemap.</summary>
public abstract class DeepLink<P> : DeepLink where P : SitePage
{
    private P _page;

    protected DeepLink(IZContext context, string path) : base(context, path) { }

    /// <summary>The page the path leads to, or null when no page answers it.</summary>
    public P Page => _page ??= Sitemap?.FindPage(Parts) as P;
}
