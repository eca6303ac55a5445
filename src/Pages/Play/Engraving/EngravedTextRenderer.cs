/*
 * Shows an engraved text item through a TextMeshPro component. Engrave sets the string, places and
 * sizes the RectTransform from the options and tints the text from the style and grade. It also
 * loads the font asset by name from Resources on every call.
 */
using IZ.Core.Utils;
using Lib;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using UnityEngine;

namespace Pages.Play.Engraving
{
    //=====[ EngravedTextRenderer ]=====\\

    #region Class

    public class EngravedTextRenderer : TuneBehaviour, IEngravedText
    {
        //--[ EngravedTextRenderer :: Fields ]--\\

        #region Fields

        public TMPro.TMP_Text text;

        #endregion

        //--[ EngravedTextRenderer :: Methods ]--\\

        #region Methods

        TMPro.TMP_FontAsset GetFontAsset(string fontName)
        {
            return Resources.Load<TMPro.TMP_FontAsset>("themes/music/default/fonts/" + fontName);
        }

        public EngravedTextRenderer Engrave(EngraverOptions opts, string txt)
        {
            text.text = txt;
            var rect = (RectTransform)transform;
            rect.localPosition = new Vector3(opts.LocalPosition.X, opts.LocalPosition.Y, 0);
            // Scale is reset to 1 because the instance may be reused.
            rect.localScale = new Vector3(1, 1, 1);
            rect.SetRectSize(new Vector2(opts.Size.Width, opts.Size.Height));

            text.color = EngravingStyles.ToZColor(opts.Style, opts.Grade).ToUnityColor();

            // The font name must match an asset under themes/music/default/fonts in a Resources
            // folder.
            text.font = GetFontAsset(opts.FontMetrics.FontName);
            text.fontSize = ConvertFontSize(opts.FontSize, text.font, opts.FontMetrics.UnitsPerEm);
            return this;
        }

        /// <summary>
        /// Scales the given size by a fixed factor of 7, so a size of 10 becomes 70.
        /// </summary>
        static float ConvertFontSize(float myFontSize, TMPro.TMP_FontAsset tmpFont, int unitsPerEmFromTtf)
        {
            return myFontSize * 7;
        }

        #endregion
    }

    #endregion
}
