using System;

namespace Lib.Behaviours;

/// <summary>
/// A piece of UI that can be shown, hidden and rendered from its data.
/// </summary>
public interface ITuneUi
{
  bool IsVisible { get; set; }
  void RenderData();
}

/// <summary>
/// A tab of a tab screen, bound to the sub-page it shows.
/// </summary>
public interface ITabController : ITuneUi
{
  int TabIndex { get; }
  Type SubPageType { get; }
}
