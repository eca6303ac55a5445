#nullable enable

using IZ.Core.Contexts;
using UnityEngine;
using UnityEngine.UIElements;

namespace Lib.UI
{
  /// <summary>
  /// Helpers for UI Toolkit elements: showing and hiding, class switches, and screen density.
  /// </summary>
  public static class VisualElements
  {
    /// <summary>
    /// UI Toolkit lays out in points of 1/96 inch; the screen reports pixels.
    /// </summary>
    private const float PointsDpi = 96f;

    public static void SetDisplayVisible(this VisualElement el, bool visible = true)
    {
      el.style.display = visible ? DisplayStyle.Flex : DisplayStyle.None;
    }

    public static void SetDisplayHidden(this VisualElement el, bool hidden = true) => el.SetDisplayVisible(!hidden);

    /// <summary>
    /// Adds activeClass when active, otherwise inactiveClass (if given), removing the other.
    /// </summary>
    public static void SetActiveClass(this VisualElement el, bool active, string activeClass, string? inactiveClass = null)
    {
      el.EnableInClassList(activeClass, active);
      if (inactiveClass != null) el.EnableInClassList(inactiveClass, !active);
    }

    public static void RemoveAllChildren(this VisualElement el) => el.Clear();

    public static float PixelsToPoints(float pixels) => Screen.dpi > 0 ? pixels * PointsDpi / Screen.dpi : pixels;

    /// <summary>
    /// Marks the element "dpi-high" on screens denser than twice the point density, else "dpi-normal".
    /// </summary>
    public static void SetDpiClass(this VisualElement el)
    {
      el.SetActiveClass(Screen.dpi >= PointsDpi * 2, "dpi-high", "dpi-normal");
    }

    /// <summary>
    /// Finds the first element of the type with the name and class given; a miss is logged and
    /// gives null.
    /// </summary>
    public static TE? TuneQuery<TE>(this VisualElement el, IZContext context, string? name = null, string? className = null)
      where TE : VisualElement
    {
      var found = el.Q<TE>(name, className);
      if (found == null)
      {
        ZContexts.Warning(context.Log, "[UI] no {type} named {name} (class {class}) in {root}", typeof(TE).Name, name, className, el);
      }
      return found;
    }
  }
}
