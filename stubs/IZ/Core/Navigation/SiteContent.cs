// Stand-in for the maker's IZ framework (IZ.Core.Navigation), which can't be had: what a page of
// the site shows and what the sitemap lists of it.

namespace IZ.Core.Navigation;

public interface ISitemapImage
{
    string Url { get; }
}

/// <summary>An entry of the sitemap.</summary>
public interface ISitemapPage
{
    string CanonicalPath { get; }
    DateTime? LastModified { get; }
    ISitemapImage SitemapImage { get; }
}

public interface ISiteContent : ISitemapPage
{
    string Title { get; }
    string Preview { get; }
    string GetSeoTitle();
}

/// <summary>A page that has a path in the site and can be linked to.</summary>
public interface ISitePage : ISiteContent
{
    string Path { get; }
    bool IncludeInSiteMap { get; }
    DeepLink GetDeepLink(params string[] paths);
}

/// <summary>Whether a page is shown by the app itself or as embedded web content.</summary>
public enum EmbeddingBehaviour
{
    PreferNative,
}
