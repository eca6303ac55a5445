using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    public class WebPageQuery : ZQueryBase
    {
        public WebPageQuery(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// A published page by its path, with its sections; an unknown or unpublished path fails.
        /// </summary>
        public IZResult<WebPageContent> GetWebPage(string id) => Result(nameof(GetWebPage), set =>
            DataModelLoader.QueryForId<WebPageContent>(Context, id).FetchDefaultWebPageContent().FilterIsPublished().LoadRequiredDataModelAsync(), id);
    }
}
