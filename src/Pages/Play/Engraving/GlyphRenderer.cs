/*
 * Unity components that draw engraved music. GlyphRenderer fits, colours and places a sheet-music
 * sprite in a rect, and caches sprites by glyph name in a static dictionary shared by all
 * instances. MusicRenderer is a pooled container that passes HideForNewBeatRange on to its active
 * pooled MusicRenderer objects. NoteTimingRenderer draws a line from a note's attack offset and
 * stretches its end each beat until the played note is released.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Lib;
using Lib.Behaviours;
using Lib.Utils;
using Lib.UX.Attributes;
using Pages.Play.Attempt;
using TMPro;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Time;
using UnityEngine;

namespace Pages.Play.Engraving {
    [RequireComponent(typeof(SpriteRenderer))]
    public class GlyphRenderer : TuneBehaviour, IEngravedGlyph {
        protected SpriteRenderer SpriteRenderer;
        private static readonly Dictionary<GlyphName, Sprite> Sprites = new();

        /// <summary>
        /// Only found sprites are cached, so a missing glyph is looked up and warned about on every
        /// call.
        /// </summary>
        private static Sprite GetGlyph(IZContext context, GlyphName name) {
            if (Sprites.TryGetValue(name, out Sprite sprite)) return sprite;
            string primaryName = $"{name}";
            sprite = TuneUnity.Singleton.Assets.SheetMusicSprites.GetSprite(primaryName);
            if (sprite == null) {
                ZContexts.Warning(context.Log, "[GLYPH] [SheetMusic] missing {name}", name);
            } else {
                Sprites[name] = sprite;
            }

            return sprite;
        }

        public GlyphRenderer Engrave(EngraverOptions opts, GlyphName glyphName) {
            if (SpriteRenderer == null) SpriteRenderer = GetComponent<SpriteRenderer>();
            Sprite sprite = GetGlyph(Context, glyphName);
            ZContexts.Verbose(Log, "GLYPH {glyph} {grade}", opts.ShapeId, opts.Grade?.NotesHit);

            ZSize size = opts.Size;
            // The smaller ratio keeps the aspect ratio: a 2×1 target with a 4×1 sprite gives
            // min(0.5, 1) = 0.5.
            float scale = Mathf.Min(size.Width / sprite.bounds.size.x, size.Height / sprite.bounds.size.y);
            Vector2 actualSize = new(size.Width, size.Height);
            SpriteRenderer.size = actualSize;
            SpriteRenderer.sprite = sprite;
            ZColor color = EngravingStyles.ToZColor(opts.Style, opts.Grade);
            SpriteRenderer.color = color.ToUnityColor();
            RectTransform rect = (RectTransform) transform;
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.SetRectSize(actualSize);
            // With the pivot centred, half the size is added so that opts.LocalPosition marks the
            // rect's corner rather than its centre.
            rect.localPosition = new Vector3(opts.LocalPosition.X + actualSize.x / 2f, opts.LocalPosition.Y + actualSize.y / 2f,
                0);
            rect.localScale = new Vector3(scale, scale, 1);
            // Styles layer by their numeric enum value.
            SpriteRenderer.sortingOrder = (int) opts.Style;
            return this;
        }

    }
    public class MusicRenderer : TuneBehaviour, IPoolablePrefab, IEngravedContainer {
        [PooledPrefab] public MusicRenderer containerPrefab;
        [PooledPrefab] public GlyphRenderer glyphPrefab;
        [PooledPrefab] public EngravedLineRenderer linePrefab;
        [PooledPrefab] public NoteTimingRenderer timingPrefab;

        [PooledPrefab] public EngravedPathRenderer pathPrefab;
        [PooledPrefab] public EngravedTextRenderer textPrefab;
        [PooledPrefab] public ExtraNoteRenderer extraNotePrefab;
        [PooledPrefab] public FadeRenderer fadePrefab;

        public EngravingStyle Style { get; set; }
        public GradedObject Grade { get; set; }
        public IConstrainedBeatSpan BeatRange { get; set; }

        public void HideForNewBeatRange(Veldetro.Core.Time.BeatRange range) {
            // Recurses into active pooled MusicRenderer objects so nested containers get the new
            // range too.
            foreach (var obj in this.GetActivePooledObjects<MusicRenderer>()) obj.HideForNewBeatRange(range);
        }
    }

    public class NoteTimingRenderer : TuneBehaviour, IEngravedLine {
        private ZPoint _leftPos = new ZPoint(0, 0);
        private LineRenderer _lineRenderer;
        private Grader _grader;
        private GradedNote _note;
        private EngraverOptions _noteOpts;
        /// <summary>
        /// Starts at -1 so the first Update at any beat of 0 or more redraws the line.
        /// </summary>
        private long _lastBeat = -1;
        private bool _isNoteReleased;

        public override void EnterPool() {
            _grader = null;
            _note = null;
            _note = null;
            _leftPos = new ZPoint(0, 0);
            _isNoteReleased = false;
        }

        private void UpdateEndBeat(long curBeat) {
            if (_isNoteReleased || _note == null || _lineRenderer == null || _noteOpts == null) return;
            // The end x is the beats elapsed since the expected note times MilliBeatScale; e.g.
            // note at 1000, current 1250, scale 0.01 gives 2.5.
            float x = (curBeat - _note.ExpectedNote.BeatNumber) * _noteOpts.MilliBeatScale;
            _lineRenderer.SetPosition(1, new Vector3(x, _leftPos.Y, 0));
            // Once the played note has an end time, this draw is the last and the line stays
            // fixed.
            if (_note?.PlayedNote?.TimeEnd != null) _isNoteReleased = true;
        }

        // Update is called once per frame
        void Update() {
            if (_grader?.CurrentAttempt == null) return;
            long curBeat = _grader.CurrentAttempt.Timer.CurrentBeat;
            // Redraws only when the current beat changes, not every frame.
            if (!_isNoteReleased && _lastBeat != curBeat) {
                UpdateEndBeat(curBeat);
                _lastBeat = curBeat;
            }
        }

        public NoteTimingRenderer Engrave(Grader grader, EngraverOptions noteOpts, GradedNote note) {
            if (_lineRenderer == null) _lineRenderer = GetComponent<LineRenderer>();
            // The start x is half the note width minus the timing attack, converted to beats with
            // the tempo at the note's beat and scaled by MilliBeatScale; y is the note's vertical
            // centre.
            _leftPos = new ZPoint(noteOpts.Size.Width / 2 -
                grader.ScorePart.GetTempoAtBeatNumber(note.ExpectedNote.BeatNumber).GetBeatNumber(note.TimingAttack) *
                noteOpts.MilliBeatScale, noteOpts.LocalPosition.Y + noteOpts.Size.Height / 2);
            var style = EngravingStyle.NoteTiming;
            _lineRenderer.SetPosition(0, new Vector3(_leftPos.X, _leftPos.Y, 0));
            _lineRenderer.widthMultiplier = style.ToLineThickness() * noteOpts.Scale;
            _lineRenderer.numCapVertices = 4;
            Color color = EngravingStyles.ToZColor(style, note).ToUnityColor();
            _lineRenderer.endColor = _lineRenderer.startColor = color;
            _lineRenderer.sortingOrder = (int) style;
            _grader = grader;
            _note = note;
            _noteOpts = noteOpts;
            // Draws the end right away, using beat 0 when there is no current attempt.
            UpdateEndBeat(_grader.CurrentAttempt?.Timer.CurrentBeat ?? 0);
            return this;
        }
    }

    /// <summary>
    /// Holds only the title, subtitle and body text references; it has no behaviour of its own.
    /// </summary>
    public class PreRollRenderer : TuneBehaviour
    {
        public TMP_Text title;
        public TMP_Text subtitle;
        public TMP_Text body;
    }
}
