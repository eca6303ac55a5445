/*
 * Deep link into the site that exposes the target page's category and reads actions from the hash:
 * a trailing ! requests a launch, and a play- or watch- prefix carries an item id.
 */
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using IZ.Core.Utils;

// ReSharper disable once CheckNamespace
namespace Veldetro.Core.Sitemap
{
    public class TuneDeepLink : DeepLink<TuneSitePage>
    {
        public TuneSiteCategory Category => Page?.Category ?? TuneSiteCategory.Unknown;
        public bool ShouldLaunch => Hash?.EndsWith("!") ?? false;

        public string PlayableId
        {
            get
            {
                if (!(Hash?.StartsWith("play-") ?? false))
                {
                    return null;
                }

                // The prefix is cut and every trailing ! trimmed, so a hash of play-abc! yields
                // abc.
                return Hash.Substring("play-".Length).TrimEnd("!".ToCharArray());
            }
        }

        public string WatchableId
        {
            get
            {
                if (!(Hash?.StartsWith("watch-") ?? false))
                {
                    return null;
                }

                return Hash.Substring("watch-".Length).TrimEnd("!".ToCharArray());
            }
        }

        public TuneDeepLink(IZContext context, string path) : base(context, path)
        {
        }

        /// <summary>
        /// Null or invalid paths give null rather than an unusable link, so callers must check the
        /// result.
        /// </summary>
        public static TuneDeepLink FromPath(IZContext context, string path)
        {
            if (path == null)
            {
                return null;
            }

            var ret = new TuneDeepLink(context, path);

            return ret.IsValid ? ret : null;
        }

        /// <summary>
        /// The parts are joined with slashes after the kebab-cased category; with no parts the path
        /// ends in a slash.
        /// </summary>
        public static TuneDeepLink FromCategory(IZContext context, TuneSiteCategory category, params string[] parts)
        {
            return FromPath(
                context,
                $"{category.ToKebabCase(true)}/{string.Join("/", parts)}"
            );
        }
    }
}
