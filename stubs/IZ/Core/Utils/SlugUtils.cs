// Stand-in for the maker's IZ framework (IZ.Core.Utils), which can't be had: URL slugs and titles
// made from names.
using System.Text.RegularExpressions;

namespace IZ.Core.Utils;

public static class SlugUtils
{
    /// <summary>"MyAccount" gives "my-account", "Bach Minuet!" gives "bach-minuet".</summary>
    public static string Slugify(this string str) =>
        Regex.Replace(str.ToKebabCase(true) ?? "", "[^a-z0-9]+", "-").Trim('-');

    /// <summary>"my-account" gives "My Account".</summary>
    public static string ToTitleWords(this string str) =>
        string.Join(" ", str.Split(new[] { '-', '_', ' ' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(w => char.ToUpperInvariant(w[0]) + w.Substring(1)));

    /// <summary>An enum value's name in kebab case: SheetMusic gives "sheet-music".</summary>
    public static string ToKebabCase(this Enum value, bool abbrToWord = false) => value.ToString().ToKebabCase(abbrToWord);
}
