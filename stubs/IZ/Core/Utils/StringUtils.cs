// Stand-in for the maker's IZ framework (IZ.Core.Utils), which can't be had: the string helpers
// the project calls.
using System.Globalization;
using System.Text;

namespace IZ.Core.Utils;

public static class StringUtils
{
    /// <summary>"ScorePartwise" gives "score-partwise". With abbrToWord a run of capitals is one
    /// word ("XMLFile" gives "xml-file"); without it each capital starts a word.</summary>
    public static string ToKebabCase(this string str, bool abbrToWord = false)
    {
        if (string.IsNullOrEmpty(str)) return str;
        var sb = new StringBuilder();
        for (var i = 0; i < str.Length; i++)
        {
            var c = str[i];
            if (c == '_' || c == ' ' || c == '-')
            {
                if (sb.Length > 0 && sb[^1] != '-') sb.Append('-');
                continue;
            }
            if (char.IsUpper(c) && i > 0 && sb.Length > 0 && sb[^1] != '-')
            {
                var prev = str[i - 1];
                var nextLower = i + 1 < str.Length && char.IsLower(str[i + 1]);
                if (!abbrToWord || !char.IsUpper(prev) || nextLower) sb.Append('-');
            }
            sb.Append(char.ToLowerInvariant(c));
        }
        return sb.ToString();
    }

    /// <summary>Words split on '_' and spaces, each capitalised, then joined: "double_sharp" gives
    /// "DoubleSharp", "major" gives "Major".</summary>
    public static string ToTitleCase(this string str)
    {
        if (string.IsNullOrEmpty(str)) return str;
        var words = str.Split(new[] { '_', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        return string.Concat(words.Select(w => char.ToUpperInvariant(w[0]) + w.Substring(1)));
    }

    /// <summary>"SimplifiedBass" gives "simplified_bass".</summary>
    public static string ToSnakeCase(this string str) => str.ToKebabCase().Replace('-', '_');

    public static string GetAbsolutePath(this string path) => Path.GetFullPath(path);

    public static bool IsNumeric(string str) =>
        !string.IsNullOrWhiteSpace(str) && double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out _);

    /// <summary>A name as words: "PreChorus" or "pre_chorus" gives "Pre Chorus".</summary>
    public static string ToProperTitle(this object value) =>
        string.Join(" ", (value?.ToString() ?? "").ToKebabCase().Split('-', StringSplitOptions.RemoveEmptyEntries)
            .Select(w => char.ToUpperInvariant(w[0]) + w.Substring(1)));
}
