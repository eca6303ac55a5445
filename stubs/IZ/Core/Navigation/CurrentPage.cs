// Stand-in for the maker's IZ framework (IZ.Core.Navigation), which can't be had: the page a client
// shows now, with the link that led to it and the content it shows; a page view goes to analytics.
using IZ.Core.Contexts;
using IZ.Core.Observability.Analytics;

namespace IZ.Core.Navigation;

public abstract class CurrentPage<P, L, S> : LogicBase where P : SitePage where L : DeepLink<P> where S : Sitemap<P, L>
{
    public string Path { get; }
    public S Sitemap { get; }
    public L DeepLink { get; }
    /// <summary>The sitemap's page for the link, or null for a path it doesn't know.</summary>
    public P Page => DeepLink?.Page;
    /// <summary>What the page shows beyond the page itself (a sub-page, a loaded web page), if anything.</summary>
    public ISitemapPage Content { get; private set; }

    protected CurrentPage(IZContext context, string path, S sitemap, L deepLink) : base(context)
    {
        Path = path;
        Sitemap = sitemap;
        DeepLink = deepLink;
    }

    public void SetContent(ISitemapPage content) => Content = content;

    public void SendPageView() => ZContexts.GetService<IZAnalytics>(Context)?.PageView(Path, (Content as ISiteContent)?.Title ?? Page?.Title);

    public override string ToString() => $"<{GetType().Name} /{Path} {Page}>";
}
