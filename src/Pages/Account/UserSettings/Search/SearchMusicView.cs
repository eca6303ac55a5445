/*
 * A view type whose InflateUI builds nothing, so it adds no elements.
 */
using Lib.Behaviours;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Pages.Account.UserSettings.Search
{
    public class SearchMusicView : TuneView
    {
        protected override void InflateUI()
        {
       
        }
    }
}
