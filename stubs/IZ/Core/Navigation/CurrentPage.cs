// Stand-in for the maker's IZ framework (IZ.Core.Navigation), which can't be had: the page a client
// shows now, with the link that led to it.
using IZ.Core.Contexts;

namespace IZ.Core.Navigation;

public abstract class CurrentPage<P, L, S> : LogicBase where P : SitePage where L : DeepLink<P> where S : Sitemap<P, L>
{
    public string Path { get; }
    public S Sitemap { get; }
    public L DeepLink { get; }
    /// <summary>The sitemap's page for the link, or null for a path it doesn't know.</summary>
    public P Page => DeepLink?.Page;

    protected CurrentPage(IZContext context, string path, S sitemap, L deepLink) : base(context)
    {
        Path = path;
        Sitemap = sitemap;
        DeepLink = deepLink;
    }

    public override string ToString() => $"<{GetType().Name} /{Path} {Page}>";
}
