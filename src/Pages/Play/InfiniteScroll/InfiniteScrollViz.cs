/*
 * A play visualization that turns engraving calls into pooled Unity renderers. Containers become
 * MusicRenderer objects, nested under MusicContainer or their parent container. Glyphs, lines,
 * paths and text are spawned inside the MusicRenderer given as opts.Container and pooled by shape
 * id. Every engrave method returns null when TuneUnity is not running. The shape methods log any
 * exception and return null instead of throwing. Pools are emptied when each attempt begins.
 */
using System;
using Components.Debugging;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Lib;
using Lib.Behaviours;
using Lib.Options;
using Pages.Play.Engraving;
using Pages.Settings;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using UnityEngine;
using Zenject;

namespace Pages.Play.InfiniteScroll
{
    //=====[ InfiniteScrollViz ]=====\\

    #region Class

    public class InfiniteScrollViz : PlayVisualization, IPoolablePrefab
    {
        //--[ InfiniteScrollViz :: Vars ]--\\

        #region Vars

        public  InfiniteScrollContainer MusicContainer;

        public SpriteRenderer           BackgroundRenderer;

        protected InfiniteScrollUI Ui { get; private set; }

        /// <summary>
        /// The offset is zero whenever the grader, the attempt or its staff is missing.
        /// </summary>
        protected override ZPoint ContentOffset =>
            new(0,

                //--[ Offset down to give room for where music is ]--\\
                Grader?.CurrentAttempt?.Options.Staff != null ? 800 : 0
            );

        #endregion

        //--[ InfiniteScrollViz :: Methods ]--\\

        #region Methods

        [Inject]
        public void Constructor([Inject] InfiniteScrollUI ui)
        {
            Ui = ui;
        }

        protected override void UpdateUI()
        {
            base.UpdateUI();
        }

        /// <summary>
        /// Base setup runs first; then every pooled object under MusicContainer is freed, so a new
        /// attempt starts without shapes from the previous one.
        /// </summary>
        public override async ZTask OnAttemptBeginning(Grader grader, GradedAttempt attempt)
        {
            //--------------/ Variables /------------------------------------\\
            await base.OnAttemptBeginning(grader, attempt);

            //--------------/ Do /-------------------------------------------\\
            MusicContainer.FreeAllPools();
        }

        /// <summary>
        /// A container with no parent is a root: it spawns on MusicContainer and becomes Root.
        /// Nested containers spawn inside their parent MusicRenderer. The uuid is the pool key.
        /// </summary>
        public override IEngravedContainer EngraveContainer(
            EngravingStyle style,
            string uuid,
            ZPoint pos,
            ZSize size,
            IConstrainedBeatSpan range,
            IEngravedContainer existing,
            IEngravedContainer parentContainer,
            GradedObject grade)
        {
            //--------------/ Variables /------------------------------------\\
            if (!TuneUnity.Singleton.IsRunning) return null;
            var isRoot = parentContainer == null;

            //--------------/ Do /-------------------------------------------\\
            return (isRoot ? (MonoBehaviour)MusicContainer : parentContainer as MusicRenderer)
                .SpawnPooledObject<MusicRenderer>(uuid, mr =>
                    {
                        mr.Style = style;
                        mr.Grade = grade;
                        mr.BeatRange = range;
                        if (isRoot) Root = mr;

                        var rect = mr.GetRectTransform();
                        // The rect is placed by its lower-left corner at pos and sized to the
                        // given size.
                        rect.PositionLowerLeft(new Vector3(pos.X, pos.Y, 0));
                        rect.SetRectSize(new(size.Width, size.Height));
                    }
                );
        }

        /// <summary>
        /// Timing markers are pooled under the note's shape id plus "-grade", so their key is
        /// separate from the note glyph's in the same container. Tied-over notes get no marker.
        /// </summary>
        private void EngraveTiming(EngraverOptions opts, GradedNote note)
        {
            //-- Don't bother for tied notes
            if (note.ExpectedNote.Flags.IsTiedToPriorNote()) return;

            ((MusicRenderer)opts.Container)
                .SpawnPooledObject<NoteTimingRenderer>(opts.ShapeId + "-grade")
                .Engrave(Grader, opts, note);
        }

        public override IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName)
        {
            //--------------/ Variables /------------------------------------\\
            if (!TuneUnity.Singleton.IsRunning) return null;

            //--------------/ Do /-------------------------------------------\\
            try
            {
                //-- If no wait-for-me, then display if the note was on time
                if (!Grader.CurrentAttempt.Options.WaitForMe &&
                    opts.Style == EngravingStyle.Note &&
                    opts.Grade is GradedNote gradedNote &&
                    gradedNote.NotesHit > 0)
                {
                    // A timing marker appears only when wait-for-me is off, and only for note
                    // glyphs whose grade has at least one hit.
                    EngraveTiming(opts, gradedNote);
                }

                // A GlyphRenderer already in opts.Engraved is reused; otherwise one is spawned
                // from the container's pool under the shape id. A container that is not a
                // MusicRenderer throws here and is logged below.
                return (opts.Engraved as GlyphRenderer ?? ((MusicRenderer)opts.Container).SpawnPooledObject<GlyphRenderer>(opts.ShapeId))
                    .Engrave(opts, glyphName);
            }
            catch (Exception ex)
            {
                ZContexts.Error(Log, ex, "[VIZ] Glyph {glyphName} {@opts}", glyphName, opts);
            }
            return null;
        }

        public override IEngravedLine EngraveLine(EngraverOptions opts)
        {
            if (!TuneUnity.Singleton.IsRunning) return null;
            try
            {
                // Same spawn-and-engrave pattern as glyphs, but with no reuse of opts.Engraved.
                return ((MusicRenderer)opts.Container).SpawnPooledObject<EngravedLineRenderer>(opts.ShapeId).Engrave(opts);
            }
            catch (Exception ex)
            {
                ZContexts.Error(Log, ex, "[VIZ] Line -> {@opts}", opts);
            }
            return null;
        }

        public override IEngravedPath EngravePath(EngraverOptions opts, ZPath path)
        {
            if (!TuneUnity.Singleton.IsRunning) return null;
            try
            {
                // The path is rasterized afresh on every call, even when the pooled instance is
                // reused.
                return ((MusicRenderer)opts.Container).SpawnPooledObject<EngravedPathRenderer>(opts.ShapeId)
                    .Engrave(opts, path);
            }
            catch (Exception ex)
            {
                ZContexts.Error(Log, ex, "[PATH] Line -> {@opts}", opts);
            }
            return null;
        }

        public override IEngravedText EngraveText(EngraverOptions opts, string text)
        {
            if (!TuneUnity.Singleton.IsRunning) return null;
            try
            {
                return ((MusicRenderer)opts.Container).SpawnPooledObject<EngravedTextRenderer>(opts.ShapeId).Engrave(opts, text);
            }
            catch (Exception ex)
            {
                ZContexts.Error(Log, ex, "[VIZ] Text {text} -> {@opts}", text, opts);
            }
            return null;
        }

        #endregion
    }

    #endregion
}
