// Stand-in for TextMesh Pro's text component and font asset (TMPro.TMP_Text/TMP_FontAsset), which can't
// be had here: plain data, nothing is laid out or drawn. TMP_Text is concrete so a scene can hold one.
using UnityEngine;

namespace TMPro;

public class TMP_Text : MonoBehaviour
{
    public string text { get; set; }
    public Color color { get; set; } = Color.white;
    public TMP_FontAsset font { get; set; }
    public float fontSize { get; set; } = 36;
}

public class TMP_FontAsset : UnityEngine.Object { }
