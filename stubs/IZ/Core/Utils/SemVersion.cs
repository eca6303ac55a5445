// Stand-in for the maker's IZ framework (IZ.Core.Utils), which can't be had: a semantic version,
// MAJOR.MINOR.PATCH[-PRERELEASE][+METADATA], and the time-zone name a client reports.
using System.Text.RegularExpressions;

namespace IZ.Core.Utils;

public class SemVersion
{
    private static readonly Regex Pattern = new(@"^v?(\d+)\.(\d+)(?:\.(\d+))?(?:-([0-9A-Za-z.-]+))?(?:\+([0-9A-Za-z.-]+))?$");

    public int Major { get; init; }
    public int Minor { get; init; }
    public int Patch { get; init; }
    public string Prerelease { get; init; } = "";
    public string Metadata { get; init; } = "";

    /// <summary>A missing patch reads as 0; anything else that doesn't match throws.</summary>
    public static SemVersion Parse(string version)
    {
        var m = Pattern.Match(version?.Trim() ?? "");
        if (!m.Success) throw new FormatException($"'{version}' is not a semantic version");
        return new SemVersion
        {
            Major = int.Parse(m.Groups[1].Value),
            Minor = int.Parse(m.Groups[2].Value),
            Patch = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0,
            Prerelease = m.Groups[4].Value,
            Metadata = m.Groups[5].Value,
        };
    }

    public override string ToString() =>
        $"{Major}.{Minor}.{Patch}" + (Prerelease.Length > 0 ? "-" + Prerelease : "") + (Metadata.Length > 0 ? "+" + Metadata : "");
}

public static class DateTimeUtils
{
    /// <summary>The zone's IANA id where the system knows one, e.g. "Europe/Berlin".</summary>
    public static string GetTimeZoneString(TimeZoneInfo zone) =>
        TimeZoneInfo.TryConvertWindowsIdToIanaId(zone.Id, out var iana) ? iana : zone.Id;
}

public static class ZFile
{
    public static Task<string> ReadAllTextAsync(string path) => File.ReadAllTextAsync(path);
}
