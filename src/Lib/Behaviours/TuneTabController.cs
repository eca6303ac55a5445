/*
 * UI controller that records the index of its tab, which is -1 when none is given.
 */
#nullable enable
using IZ.Core.Contexts;
using UnityEngine.UIElements;

namespace Lib.Behaviours;

public class TuneTabController : TuneUiController
{
  public int TabIndex { get; set; }
  
  public TuneTabController(IZContext context, VisualElement root, int tabIndex = -1)
    : base(context, root)
  {
    TabIndex = tabIndex;
  }
}
