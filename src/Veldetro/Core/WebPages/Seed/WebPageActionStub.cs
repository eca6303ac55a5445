/*
 * Seed stub for one stored WebPageAction. The constructor fixes its id from the section and the
 * url, and UpdateDataModel copies the stub's fields onto the database row.
 */
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// Seed stub for one action of a section; its id is the section's id and the url.
    /// </summary>
    public class WebPageActionStub : DataStubId<WebPageAction>
    {
        [JsonIgnore] public WebPageSectionStub Section { get; set; }
        public WebPageActionType ActionType { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Url can't change after construction; the id was built from it, so the two stay in step.
        /// </summary>
        public string Url { get; }
        public string? Preview { get; set; }
        /// <summary>
        /// The constructor doesn't set Order; it stays 0 unless the caller sets it afterwards.
        /// </summary>
        public int Order { get; set; }

        public WebPageActionStub(WebPageSectionStub section, WebPageActionType type, string title, string url, string? preview)
            : base(ModelId.CreateChildId(section.ItemId, url))
        {
            Section = section;
            ActionType = type;
            Title = title;
            Url = url;
            Preview = preview;
        }

        /// <summary>
        /// isInsert is not read, so every field is overwritten on each run, new row or old.
        /// SectionId comes from the parent stub's ItemId, tying the row to its section.
        /// </summary>
        protected override Task UpdateDataModel(IZContext context, WebPageAction dbData, bool isInsert)
        {
            dbData.SectionId = Section.ItemId;
            dbData.ActionType = ActionType;
            dbData.Title = Title;
            dbData.Url = Url;
            dbData.Preview = Preview;
            dbData.Order = Order;
            return Task.CompletedTask;
        }
    }
}
