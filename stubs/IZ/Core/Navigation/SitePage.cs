// Stand-in for the maker's IZ framework (IZ.Core.Navigation), which can't be had: a top-level page
// of the site. Its path may hold ":name" parameters, which match any part of a link.
using IZ.Core.Auth;
using IZ.Core.Contexts;

namespace IZ.Core.Navigation;

public abstract class SitePage : LogicBase, ISitePage
{
    public string Path { get; }
    public string Title { get; }
    public string Description { get; }
    public string Author { get; }
    public List<string> Keywords { get; }
    /// <summary>Paths below this page that it answers for.</summary>
    public List<string> SubPaths { get; } = new();

    public virtual string CanonicalPath => Path;
    public virtual string Preview => Description;
    public virtual string GetSeoTitle() => Title;
    public virtual ISitemapImage SitemapImage => null;
    public virtual DateTime? LastModified => null;
    public virtual bool IncludeInSiteMap => true;
    public virtual List<ISitePage> SubContent => new();
    /// <summary>The lowest role that may open the page; anyone, unless a page says otherwise.</summary>
    public virtual ZUserRole MinimumRoleRequired => ZUserRole.Visitor;

    protected SitePage(IZContext context, string path, string title, string desc = null, string author = null, params string[] keywords)
        : base(context)
    {
        Path = path.Trim('/');
        Title = title;
        Description = desc;
        Author = author;
        Keywords = keywords?.ToList() ?? new List<string>();
    }

    public abstract DeepLink GetDeepLink(params string[] paths);

    /// <summary>The content under this page that the parts after its path name.</summary>
    public virtual ISitePage GetContent(params string[] components) => null;

    protected void WithSubPaths(params string[] paths) => SubPaths.AddRange(paths.Where(p => !SubPaths.Contains(p)));

    /// <summary>True when the link's first parts match this page's path; ":name" parts match any
    /// part, or none at the end.</summary>
    public bool MatchesParts(string[] parts)
    {
        var own = Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        for (var i = 0; i < own.Length; i++)
        {
            if (own[i].StartsWith(':')) continue;
            if (i >= parts.Length || !string.Equals(own[i], parts[i], StringComparison.OrdinalIgnoreCase)) return false;
        }
        return own.Length > 0;
    }

    public override string ToString() => $"<{GetType().Name} /{Path}>";
}
