// Stand-in for the maker's IZ framework (IZ.Core.Navigation), which can't be had: the tree of the
// site's pages, which deep links are resolved against; its pages belong to the app's context.
using IZ.Core.Contexts;

namespace IZ.Core.Navigation;

public abstract class Sitemap
{
    public ZApp App { get; }
    public IZContext Context => App;

    protected Sitemap(ZApp app) { App = app; }

    public abstract IEnumerable<SitePage> AllPages { get; }

    /// <summary>The page whose path starts the parts; no parts lead to the first page.</summary>
    public SitePage FindPage(string[] parts) =>
        parts.Length == 0 ? AllPages.FirstOrDefault() : AllPages.FirstOrDefault(p => p.MatchesParts(parts));

    /// <summary>The entries that the site's sitemap lists.</summary>
    public abstract Task<List<ISitemapPage>> GetSitemapPages(IZContext context);
}

public abstract class Sitemap<P, L> : Sitemap where P : SitePage where L : DeepLink<P>
{
    public List<P> Pages { get; } = new();
    public override IEnumerable<SitePage> AllPages => Pages;

    protected Sitemap(ZApp app) : base(app) { }

    protected void AddPages(params P[] pages) => Pages.AddRange(pages);

    public T GetPage<T>() where T : P => Pages.OfType<T>().FirstOrDefault()
        ?? throw new KeyNotFoundException(typeof(T).Name);
}
