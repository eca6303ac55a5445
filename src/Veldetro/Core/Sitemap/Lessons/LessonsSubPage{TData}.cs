/*
 * Lessons sub page carrying an itemizable data object whose ItemId becomes the path component. Its
 * constructors attach it under a given parent, under a parent whose lessons page it reuses, or
 * directly beneath the lessons page.
 */
using IZ.Core.Data;

namespace Veldetro.Core.Sitemap.Lessons
{
    public abstract class LessonsSubPage<TData> : LessonsSubPage where TData : IItemizable
    {
        public TData Data;
        public override string PathComponent => Data.ItemId;
        
        protected LessonsSubPage(LessonsPage sitePage, LessonsSubPage subPage, TData data) : base(sitePage, subPage)
        {
            Data = data;
        }
        
        protected LessonsSubPage(LessonsSubPage subPage, TData data) : base(subPage.LessonsPage, subPage)
        {
            Data = data;
        }

        protected LessonsSubPage(LessonsPage sitePage, TData data) : base(sitePage)
        {
            Data = data;
        }
    }
}
