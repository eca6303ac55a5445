using System;
using IZ.Core.Contexts;
using IZ.Client.Queries;
using Veldetro.Core.Sitemap;

namespace Veldetro.Core.Api
{
    /// <summary>
    /// Why the server refused a request; the client shows the reason's warning and may open a page.
    /// </summary>
    public enum TuneErrorReason
    {
        WrongPassword,
        UsernameTaken,
    }

    public static class TuneErrorReasons
    {
        /// <summary>
        /// Title and text of the warning shown for the reason, or null for none.
        /// </summary>
        public static Tuple<string, string> GetWarning(TuneErrorReason reason, IZContext context) => reason switch
        {
            TuneErrorReason.WrongPassword => Tuple.Create("Login failed", "The username or password is not right."),
            TuneErrorReason.UsernameTaken => Tuple.Create("Already signed up", "That username or email already has an account; log in instead."),
            _ => null,
        };

        /// <summary>
        /// The page to open for the reason, or null to stay.
        /// </summary>
        public static TuneDeepLink GetDeepLink(TuneErrorReason reason, IZContext context) => reason switch
        {
            TuneErrorReason.UsernameTaken => TuneDeepLink.FromCategory(context, TuneSiteCategory.Auth, "login"),
            _ => null,
        };

        /// <summary>
        /// A refusal from the server, as the client reads it: one error with the reason and its warning text.
        /// </summary>
        public static GraphException Refusal(IZContext context, TuneErrorReason reason) =>
            new(context, null, new[] { new GraphError { Message = GetWarning(reason, context)?.Item2 ?? reason.ToString(), Extensions = new GraphErrorExtensions { Reason = reason.ToString() } } });
    }
}
