/*
 * Draws a fade band. A LineRenderer's gradient runs between opaque and clear across a rectangle,
 * and a block sprite lies along the band's axis. Engrave picks the direction from the style.
 * SetLeftRight then stretches, rotates and places the line and block, and SetColor makes the
 * gradient white with the alphas for that direction.
 */
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Lib;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Notation;
using UnityEngine;
using Zenject;
using Color = UnityEngine.Color;

namespace Pages.Play.Engraving
{
    //=====[ FadeRenderer ]=====\\

    #region Class

    [RequireComponent(typeof(LineRenderer))]
    public class FadeRenderer : TuneBehaviour
    {
        //--[ FadeRenderer :: Fields ]--\\

        #region Fields

        LineRenderer _lineRenderer;

        [SerializeField]
        private SpriteRenderer _blockImage;
        
        #endregion

        //--[ FadeRenderer :: Properties ]--\\

        #region Properties

        public LineRenderer LineRenderer => _lineRenderer == null ? (_lineRenderer = GetComponent<LineRenderer>()) : _lineRenderer;

        #endregion
        
        //--[ FadeRenderer :: Methods ]--\\

        #region Methods
        
        void SetLeftRight(ZSize size, ZPoint pos, bool fadeIn, float blockSize = 10000)
        {
            // The line runs along local y, and the transform is turned 270° for fade-in or 90° for
            // fade-out. Width and height therefore swap: the line's width is the band height, its
            // length is the band width, and the rect size is given as (height, width).
            LineRenderer.startWidth = size.Height;
            LineRenderer.SetPosition(1, new Vector3(0, size.Width, 0));
            RectTransform.SetRectSize(new Vector2(size.Height, size.Width));
            RectTransform.rotation = Quaternion.Euler(0, 0, fadeIn ? 270 : 90);
            // With pos (100, 0) and size (40, 20), a fade-in starts at (100, 10) and a fade-out at
            // (140, 10), both at mid-height.
            RectTransform.localPosition = new Vector3(pos.X + (fadeIn ? 0 : size.Width), pos.Y + size.Height / 2f, 0);

            var blockRect = (RectTransform)_blockImage.transform;
            _blockImage.size = new Vector2(size.Height, blockSize);
            // The block's centre is offset by half its length along negative local y, so the block
            // stretches blockSize units from its parent's local origin in that direction.
            blockRect.localPosition = new Vector3(0, -(blockSize / 2), 0);
        }
        
        void SetColor(Color c, bool fadeIn)
        {
            var gradient = LineRenderer.colorGradient;
            var colorKeys = gradient.colorKeys;
            var alphaKeys = gradient.alphaKeys;
            
            // The gradient needs at least two colour keys and two alpha keys. Both colour keys get
            // the same colour, so only alpha changes along the line.
            ref GradientColorKey color1 = ref colorKeys[0];
            ref GradientColorKey color2 = ref colorKeys[1];
            color1.color = color2.color = c;
            
            ref GradientAlphaKey alpha1 = ref alphaKeys[0];
            // Fade-in runs from opaque to clear and fade-out from clear to opaque. The key arrays
            // and the gradient are copies, so they are assigned back.
            alpha1.alpha = fadeIn ? 1 : 0;

            ref GradientAlphaKey alpha2 = ref alphaKeys[1];
            alpha2.alpha = fadeIn ? 0 : 1;
            gradient.colorKeys = colorKeys;
            gradient.alphaKeys = alphaKeys;
            LineRenderer.colorGradient = gradient;
        }

        public void Engrave(EngraverOptions opts)
        {
            // Any style other than FadeIn is drawn as a fade-out.
            var fadeIn = opts.Style == EngravingStyle.FadeIn;
            SetLeftRight(opts.Size, opts.LocalPosition, fadeIn);
            SetColor(Color.white, fadeIn);
        }

        #endregion
    }

    #endregion
}
