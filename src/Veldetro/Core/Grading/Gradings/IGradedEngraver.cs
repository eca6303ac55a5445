using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings;

/// <summary>
/// What shows a grading session: it draws the shapes the score engraver hands it (in containers,
/// each shape colored by its grade) and hears how the session, its attempts and grades go.
/// </summary>
public interface IGradedEngraver : IDisposable
{
    ZTask OnSessionBegan(Grader grader);
    ZTask OnSessionEnded(Grader grader);
    ZTask OnAttemptBeginning(Grader grader, GradedAttempt attempt);
    void OnAttemptFinished(Grader grader, GradedAttempt attempt);
    ZTask OnGoalComplete(Grader grader, GradedAttempt attempt);
    /// <summary>A grade changed, by a note played or released (fromNote) or by time passing.</summary>
    void OnGradeUpdated(Grader grader, IncrementalGrade grade, bool fromNote);
    /// <summary>True when it takes the press or release itself (as a prompt's button), so it isn't graded.</summary>
    bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes);
    /// <summary>Shows a note played that wasn't asked for, where the score engraver placed it.</summary>
    void EngraveExtraNote(ZPoint position);

    IEngravedContainer EngraveContainer(EngravingStyle style, string uuid, ZPoint pos, ZSize size, IConstrainedBeatSpan range,
        IEngravedContainer existing, IEngravedContainer parentContainer, GradedObject grade);
    IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName);
    IEngravedLine EngraveLine(EngraverOptions opts);
    IEngravedPath EngravePath(EngraverOptions opts, ZPath path);
    IEngravedText EngraveText(EngraverOptions opts, string text);
}
