/*
 * Specializes the horizontal sections controller so every item is rendered by a
 * CardItemController; it adds no behaviour of its own.
 */
using IZ.Core.Contexts;
using IZ.Core.Logs;
using Lib.Behaviours;
using UnityEngine.UIElements;
using ZCore.Data;

namespace Components.CardGrid {
public class CardGridController<T> : HorizontalSectionsController<T, CardItemController<T>>
    where T : ICardItem {
    public CardGridController(IZContext context, ScrollView root, IDataControllerFactory<T, CardItemController<T>> creator) : base(
        context, root, creator) { }
}
}
