using UnityEngine;
using UnityEngine.UIElements;

namespace Components.Theme {
/// <summary>
/// Scene-wide templates that controllers clone for repeated parts (song cards, web page sections).
/// </summary>
public class ComponentTheme : MonoBehaviour {
	public VisualTreeAsset SongCardTemplate;
	public VisualTreeAsset WebPageSectionTemplate;
}
}
