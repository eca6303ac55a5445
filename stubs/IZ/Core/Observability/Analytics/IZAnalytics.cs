// Stand-in for the maker's IZ framework (IZ.Core.Observability.Analytics), which can't be had: the
// events a client reports about its user.
using IZ.Core.Utils;

namespace IZ.Core.Observability.Analytics;

public interface IZAnalytics
{
    ZTask LoginBegin(string method);
    ZTask LoginEnd(string method);
    ZTask SignUp(string method);
    /// <summary>The user did something (clicked, typed, played).</summary>
    ZTask UserEngagement();
    ZTask PageView(string path, string title);
    ZTask Exception(string description, bool fatal);
    ZTask SelectContent(string contentType, string itemId);
    ZTask EarnPoints(ulong points, int level);
    ZTask ScreenView(string screenName, string screenClass);
    ZTask Search(string term);
}
