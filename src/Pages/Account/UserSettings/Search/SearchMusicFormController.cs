/*
 * Runs a score search from a text field and reports it through the onSearching callback. A click
 * starts BeginSearch, which first calls the callback with null to signal that a search began. For
 * non-blank text it then records an analytics search, queries piano scores through SongsQuery, and
 * calls the callback again with the result list, which Results also exposes.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using UnityEngine;
using UnityEngine.UIElements;
using Debug = System.Diagnostics.Debug;

namespace Pages.Account.UserSettings.Search
{
    public class SearchMusicFormController : TuneUiController
    {
        private readonly Button _searchBtn;
        private readonly TextField _searchField;

        private readonly Action<List<Score>?> _searching;
        private List<Score>? _results;

        public SearchMusicFormController(IZContext context, VisualElement root, Action<List<Score>?> onSearching ) 
            : base(context, root)
        {
            _searchBtn = Q<Button>("searchBtn");
            _searchBtn.RegisterCallback<ClickEvent>((e) => {
                BeginSearch().Forget();
            }, TrickleDown.NoTrickleDown);
            _searchField = Q<TextField>("searchField");
            _searching = onSearching;
        }

        public List<Score>? Results => _results;

        private async UniTask BeginSearch()
        {
            _results = new List<Score>();
            _searching(null);

            // Blank or whitespace text sets Results to null and returns with no second callback,
            // so listeners only see the initial null.
            if (string.IsNullOrWhiteSpace(_searchField.text))
            {
                _results = null;
                return;
            }
            
            Context.Analytics?.Search(_searchField.text);
             _results = await Context
                .BeginRequest<SongsQuery>()
                .SearchScores(_searchField.text, InstrumentType.Piano)
                .Execute();
            
            _searching(_results);
        }

        public override void RenderData()
        {
        }
    }
}
