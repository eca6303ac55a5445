namespace Veldetro.Core.Sitemap
{
    /// <summary>
    /// The site's top-level sections; a page's path starts with its category in kebab case.
    /// </summary>
    public enum TuneSiteCategory
    {
        Unknown,
        Home,
        Auth,
        Account,
        CreateMusic,
        Exercises,
        Lessons,
        SheetMusic,
        Jam,
        Install,
        Help,
        About,
        Contact,
        Admin,
    }
}
