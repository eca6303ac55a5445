/*
 * Sub page holding a data item, attached to the given sub page's site page rather than nested
 * under that sub page.
 */
using IZ.Core.Data;

namespace Veldetro.Core.Sitemap
{
    public abstract class TuneDynamicPage<TData, TSubPage> : TuneSubPage 
        where TSubPage : TuneSubPage
        where TData : IItemizable
    {
        private TData _data;
        
        protected TuneDynamicPage(TSubPage subPage, TData data) : base(subPage.SitePage)
        {
            _data = data;
        }
    }
}
