/*
 * The list controller for synth tester rows. It creates one SynthTesterItemController per row and
 * gives the rows a way to refresh the list after they change an item's order.
 */
using System;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Logs;
using Lib.Behaviours;
using Veldetro.Core.Synths;
using UnityEngine.UIElements;

namespace Pages.Admin
{
    public class SynthTesterListController : ListController<InstrumentSynthesizer, SynthTesterItemController>
    {
        public SynthTesterListController(IZContext context, ListView list, Action<InstrumentSynthesizer> callback,
            params InstrumentSynthesizer[] items) : base(context, list, callback, items)
        {
        }

        protected override SynthTesterItemController CreateController(VisualElement container)
        {
            return new SynthTesterItemController(this, container);
        }

        public void OnDataChanged()
        {
            // Items with a negative PublicOrder are dropped and the rest are sorted ascending by
            // order before the list re-renders; List.Sort is not stable, so items with equal
            // orders may swap places.
            var items = Items.Where(i => i.PublicOrder >= 0).ToList();
            items.Sort((a,b) => a.PublicOrder.CompareTo(b.PublicOrder));
            Items = items;
            RenderData();
        }
        
    }
}
