/*
 * One row of an admin synth tester list, showing a synthesizer's item id with delete, play and
 * promote buttons. Delete and promote both go through SetOrder. SetOrder changes PublicOrder
 * locally, has the owning SynthTesterListController re-filter and re-sort, and sends a
 * SynthMutation request without waiting for it. Play builds a temporary synth and steps through a
 * fixed set of test notes.
 */
using System.Collections.Generic;
using Audio.Synths;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Lib.Behaviours;
using Veldetro.Core.Synths;
using UnityEngine.UIElements;
using IZ.Core.Logs;
using Button = UnityEngine.UIElements.Button;

namespace Pages.Admin
{
    public class SynthTesterItemController : ListItemController<InstrumentSynthesizer>
    {
        private readonly Label _itemId;
        private readonly Button _deleteButton;
        private readonly Button _playButton;
        private readonly Button _promoteButton;
        private readonly SynthTesterListController _controller;

        /// <summary>
        /// Seven values spanning 0 to 127, mostly 24 apart; PlayNotes plays them in this order.
        /// </summary>
        private List<int> TestNotes = new()
        {
            0,
            24,
            48,
            72,
            96,
            120,
            127
        };
            
        public SynthTesterItemController(SynthTesterListController list, 
            VisualElement root) : base(list.Context, root)
        {
            _controller = list;
            _itemId = Q<Label>("itemId");
            _deleteButton = Q<Button>("delete");
            _playButton = Q<Button>("play");
            _promoteButton = Q<Button>("promote");

            _deleteButton.clicked += OnPressedDelete;
            _playButton.clicked += OnPressedPlay;
            _promoteButton.clicked += OnPressedPromote;
            
        }

        private void SetOrder(short order)
        {
            Item.PublicOrder = order;
            _controller.OnDataChanged();
            Context
                .BeginRequest<SynthMutation>()
                .SetSynthOrder(Item.Id, order)
                .Execute()
                .Forget();
        }

        private void OnPressedDelete()
        {
            // An order of -1 makes OnDataChanged drop this item from the list, since only orders
            // of 0 or more are kept.
            SetOrder(-1);
        }

        private void OnPressedPromote()
        {
            // Example: order 3 becomes 4, so after the ascending re-sort the item moves behind
            // entries still ordered 3.
            short order = (short)(Item.PublicOrder + 1);
            SetOrder(order);
        }

        private void OnPressedPlay()
        {
            PlayNotes().Forget();
        }

        private async UniTask PlayNotes()
        {
            var synth = await Synthesizer.CreateSynth(this.Tune, "test", Item);
            foreach (var note in TestNotes)
            {
                _itemId.text = $"{Item.ItemId}:: {note}";
                synth.PressNote(note, 0, 127);
                // Each note is held 250 ms before it is released, so the seven notes take about
                // 1.75 seconds, while the label shows the note being played.
                await UniTask.Delay(250);
                synth.ReleaseNote(note, 0);
                
            }

            _itemId.text = Item.ItemId;
            synth.Dispose();
        }

        public override void RenderData()
        {
            base.RenderData();
            _itemId.text = Item.ItemId;
        }

        public override void Dispose()
        {
            base.Dispose();
            _deleteButton.clicked -= OnPressedDelete;
            _playButton.clicked -= OnPressedPlay;
            _promoteButton.clicked -= OnPressedPromote;
        }
    }
}
