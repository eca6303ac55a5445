/*
 * Sheet music sub page carrying an itemizable data object whose ItemId is the path component, or
 * null when there is no data; it nests under another sub page or directly under the section page.
 */
using IZ.Core.Data;

namespace Veldetro.Core.Sitemap.SheetMusic
{
    public abstract class SheetMusicSubPage<TData> : SheetMusicSubPage where TData : IItemizable
    {
        public TData Data;
        public override string PathComponent => Data?.ItemId;
        
        protected SheetMusicSubPage(SheetMusicSubPage subPage, TData data) : base(subPage.SitePage, subPage)
        {
            Data = data;
        }

        protected SheetMusicSubPage(SheetMusicPage page, TData data) : base(page)
        {
            Data = data;
        }
    }
}
