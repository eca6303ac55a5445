/*
 * Draws an engraved vector path by filling its contours on the CPU into a new texture, which a
 * SpriteRenderer then shows. Engrave sizes and tints the SpriteRenderer, swaps in a freshly
 * rasterized sprite and centres the RectTransform. Rasterize makes a transparent texture the size
 * of the path bounds and passes each contour to RasterizePolygon, which fills it in white row by
 * row. The white fill takes the style colour from the sprite renderer's tint.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Lib;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Songs.Scores;
using UnityEngine;
using Color = UnityEngine.Color;

namespace Pages.Play.Engraving
{
    //=====[ EngravedPathRenderer ]=====\\

    #region Class

    [RequireComponent(typeof(SpriteRenderer))]
    public class EngravedPathRenderer : TuneBehaviour, IEngravedPath
    {
        //--[ EngravedPathRenderer :: Fields ]--\\

        #region Fields

        private SpriteRenderer _spriteRenderer;
        /// <summary>
        /// Sprite from the last Engrave call, kept so that it and its texture can be destroyed when
        /// the instance is engraved again.
        /// </summary>
        private Sprite _rasterizedSprite;

        #endregion

        //--[ EngravedPathRenderer :: Methods ]--\\

        #region Methods

        public EngravedPathRenderer Engrave(EngraverOptions opts, ZPath path)
        {
            if (_spriteRenderer == null) _spriteRenderer = GetComponent<SpriteRenderer>();

            //-- Size
            var size = new Vector2(opts.Size.Width, opts.Size.Height);

            //-- Apply params to sprite renderer
            _spriteRenderer.sortingOrder = (int)opts.Style;
            _spriteRenderer.size = size;
            // Every call builds a new texture, so the previous sprite and texture are destroyed
            // first; otherwise each reuse of the instance would leave them behind.
            if (_rasterizedSprite != null)
            {
                Destroy(_rasterizedSprite.texture);
                Destroy(_rasterizedSprite);
            }
            _rasterizedSprite = Rasterize(path);
            _spriteRenderer.sprite = _rasterizedSprite;
            _spriteRenderer.color = EngravingStyles.ToZColor(opts.Style, opts.Grade).ToUnityColor();

            var rect = (RectTransform)transform;
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.SetRectSize(size);
            rect.localPosition = new Vector3(0, 0);

            //-- HACK -- These are in point (like font size 720pt) vs pixels (which graph is built in)
            rect.localScale = new Vector3(100f, 100f, 1);
            return this;
        }
        
        private static Sprite Rasterize(ZPath path)
        {
            // The texture size is the bounds rounded up, so bounds of 10.2 by 3.5 give an 11 by 4
            // texture.
            int width = Mathf.CeilToInt(path.Bounds.Width);
            int height = Mathf.CeilToInt(path.Bounds.Height);

            var texture = new Texture2D(width, height, TextureFormat.RGBA32, false)
            {
                filterMode = FilterMode.Point
            };

            var pixels = new Color32[width * height];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = new Color32(0, 0, 0, 0);

            texture.SetPixels32(pixels);

            // Each contour is filled separately into the same texture, and fills only add white
            // pixels. An inner contour is therefore painted over, not cut out.
            foreach (var contour in path.GetContours())
            {
                RasterizePolygon(contour, texture, path.Bounds);
            }

            // Apply uploads the pixel writes; before it, none of them show in the sprite.
            texture.Apply();

            return Sprite.Create(
                texture,
                new Rect(0, 0, texture.width, texture.height),
                new Vector2(0f, 0f)
            );
        }
        
        /// <summary>
        /// Even-odd scanline fill. For each pixel row it finds where the polygon's edges cross that
        /// row, sorts the crossing x values and fills between each pair. Points are shifted by the
        /// bounds origin so the bounds' lower-left corner lands on pixel (0, 0).
        /// </summary>
        private static void RasterizePolygon(IEnumerable<ZPoint> points, Texture2D tex, ZRect bounds)
        {
            List<Vector2> poly = new List<Vector2>();
            foreach (var p in points)
            {
                // Convert to texture space
                poly.Add(new Vector2(p.X - bounds.X, p.Y - bounds.Y));
            }

            int texWidth = tex.width;
            int texHeight = tex.height;

            for (int y = 0; y < texHeight; y++)
            {
                List<int> intersections = new List<int>();

                int count = poly.Count;
                // j trails i by one and starts at the last point, so the pair (j, i) covers every
                // edge, including the closing edge from the last point to the first.
                for (int i = 0, j = count - 1; i < count; j = i++)
                {
                    float yi = poly[i].y;
                    float yj = poly[j].y;

                    // An edge counts only when one end is strictly below the row and the other is
                    // at or above it. A vertex shared by two edges is then counted once, and
                    // horizontal edges never count, which keeps the division below from being by
                    // zero.
                    if ((yi < y && yj >= y) || (yj < y && yi >= y))
                    {
                        float xi = poly[i].x;
                        float xj = poly[j].x;
                        // Interpolates x along the edge at height y: an edge from (2, 0) to (6, 4)
                        // crosses row 1 at 2 + 1/4 * 4 = 3.
                        int x = Mathf.RoundToInt(xi + (y - yi) / (yj - yi) * (xj - xi));
                        intersections.Add(x);
                    }
                }

                intersections.Sort();

                // Crossings pair up as enter and leave. For a square from (0, 0) to (4, 4), row 2
                // crosses at 0 and 4, so columns 0 through 4 (clamped to the texture width) are
                // filled. An unpaired last crossing is skipped.
                for (int i = 0; i < intersections.Count; i += 2)
                {
                    if (i + 1 >= intersections.Count) break;

                    int start = Mathf.Clamp(intersections[i], 0, texWidth - 1);
                    int end = Mathf.Clamp(intersections[i + 1], 0, texWidth - 1);

                    for (int x = start; x <= end; x++)
                    {
                        tex.SetPixel(x, y, Color.white);
                    }
                }
            }
        }

        #endregion
    }

    #endregion
}
