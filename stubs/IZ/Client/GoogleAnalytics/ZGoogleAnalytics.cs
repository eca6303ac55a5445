// Stand-in for the maker's IZ framework (IZ.Client.GoogleAnalytics), which can't be had: the
// analytics service is not rebuilt, so each event is written as a log line.
using IZ.Core.Contexts;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;

namespace IZ.Client.GoogleAnalytics;

public class ZGoogleAnalytics : LogicBase, IZAnalytics
{
    public ZGoogleAnalytics(IZContext context) : base(context) { }

    private ZTask Event(string name, string method)
    {
        ZContexts.Information(Log, "[GA] {event} method={method}", name, method);
        return ZTask.CompletedTask;
    }

    public ZTask LoginBegin(string method) => Event("login_begin", method);
    public ZTask LoginEnd(string method) => Event("login", method);
    public ZTask SignUp(string method) => Event("sign_up", method);
    public ZTask UserEngagement() => Event("user_engagement", null);

    public ZTask PageView(string path, string title)
    {
        ZContexts.Information(Log, "[GA] page_view /{path} ({title})", path, title);
        return ZTask.CompletedTask;
    }

    public ZTask Exception(string description, bool fatal)
    {
        ZContexts.Information(Log, "[GA] exception fatal={fatal}: {description}", fatal, description);
        return ZTask.CompletedTask;
    }
    public ZTask SelectContent(string contentType, string itemId) => Event("select_content", $"{contentType}:{itemId}");
    public ZTask EarnPoints(ulong points, int level) => Event("earn_virtual_currency", $"{points} at level {level}");
    public ZTask ScreenView(string screenName, string screenClass) => Event("screen_view", $"{screenName} ({screenClass})");
    public ZTask Search(string term) => Event("search", term);
}
