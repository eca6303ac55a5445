/*
 * Turns one engraved stroke into a straight LineRenderer segment. The segment runs from the
 * options' local position to that position plus the size. Its width, colour and draw order come
 * from the style, grade and scale. Engrave may be called again on a reused pooled instance.
 */
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Lib;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using UnityEngine;

namespace Pages.Play.Engraving
{
    //=====[ EngravedLineRenderer ]=====\\

    #region Class

    [RequireComponent(typeof(LineRenderer))]
    public class EngravedLineRenderer : TuneBehaviour, IPoolablePrefab, IEngravedLine
    {
        //--[ EngravedLineRenderer :: Fields ]--\\

        #region Fields

        private LineRenderer _lineRenderer;

        #endregion

        //--[ EngravedLineRenderer :: Methods ]--\\

        #region Methods

        public EngravedLineRenderer Engrave(EngraverOptions opts)
        {
            // The LineRenderer is looked up on the first call and kept for later calls.
            if (_lineRenderer == null) _lineRenderer = GetComponent<LineRenderer>();
            ZColor color = EngravingStyles.ToZColor(opts.Style, opts.Grade);

            //-- Apply params to line renderer
            _lineRenderer.SetPosition(0, new Vector3(
                opts.LocalPosition.X,
                opts.LocalPosition.Y,
                0)
            );
            // The size acts as an offset from the start: position (10, 20) with size (50, 0) gives
            // a horizontal stroke from (10, 20) to (60, 20).
            _lineRenderer.SetPosition(1, new Vector3(
                opts.LocalPosition.X + opts.Size.Width,
                opts.LocalPosition.Y + opts.Size.Height,
                0)
            );
            _lineRenderer.widthMultiplier = EngravingStyles.ToLineThickness(opts.Style) * opts.Scale;
            _lineRenderer.endColor = _lineRenderer.startColor = color.ToUnityColor();

            // Draw order is the style's numeric value, so styles with higher values draw over
            // lower ones.
            _lineRenderer.sortingOrder = (int)opts.Style;
            return this;
        }

        #endregion
    }

    #endregion
}
