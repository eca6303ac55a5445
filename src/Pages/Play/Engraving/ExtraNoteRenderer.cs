/*
 * A quarter-note glyph that pops up at a position and fades away. AppearAt engraves and places the
 * glyph, then starts Disappear. Disappear keeps the glyph for one second, then deactivates it and
 * returns it to its pool. Meanwhile Update fades its alpha over the last half of that second.
 */
using System;
using Cysharp.Threading.Tasks;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using UnityEngine;

namespace Pages.Play.Engraving
{
    //=====[ ExtraNoteRenderer ]=====\\

    #region Class

    public class ExtraNoteRenderer : GlyphRenderer
    {
        //--[ ExtraNoteRenderer :: Fields ]--\\

        #region Fields

        float _appearing;

        #endregion

        //--[ ExtraNoteRenderer :: Methods :: Unity Callbacks ]--\\

        #region Unity callbacks

        public void AppearAt(RectTransform parent, Vector2 pos)
        {
            //-- Engrave note shape
            Engrave(new EngraverOptions()
            {
                LocalPosition = new ZPoint(0, pos.y),
                Style = EngravingStyle.ExtraNote,
                Size = new ZSize(100, 75)
            }, GlyphName.NoteQuarter);

            //-- Set position on screen
            var rect = this.GetRectTransform();
            rect.SetParent(parent);
            // The added 50 and 37.5 are half of the 100 by 75 size engraved above.
            rect.anchoredPosition = new Vector2(pos.x + 50, pos.y + 37.5f);

            // The object is activated before the countdown starts because Update only runs while
            // the object is active.
            gameObject.SetActive(true);
            Disappear().Forget();
        }
        
        void Update()
        {
            if (_appearing > 0f)
            {
                _appearing -= Time.deltaTime;
                // Alpha is the time left doubled: 1 with 0.5 s left, 0.5 with 0.25 s left, and 0
                // at the end.
                if (_appearing < 0.5f)
                {
                    var cResult = SpriteRenderer.color;
                    cResult.a = Math.Max(_appearing * 2, 0f);
                    SpriteRenderer.color = cResult;
                }
            }
        }

        async UniTask Disappear()
        {
            _appearing = 1f;
            // The delay is read right after _appearing is set, so it is always 1000 ms.
            await UniTask.Delay((int)(_appearing * 1000));
            gameObject.SetActive(false);
            this.FreePooledObject();
        }

        #endregion
    }

    #endregion
}
