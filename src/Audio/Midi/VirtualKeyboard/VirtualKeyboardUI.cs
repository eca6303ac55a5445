/*
 * Wraps VirtualKeyboardController in a UI behaviour: InflateUI builds it over Root, and ShowNotes
 * awaits Activate before passing the notes through. The null checks make calls made before
 * inflation do nothing.
 */
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Audio.Midi.VirtualKeyboard
{
    public class VirtualKeyboardUI : TuneUiBehaviour
    {
        private VirtualKeyboardController _controller;

        public async UniTask ShowNotes(KeySignature key, params NotePitch[] pitches)
        {
            await Activate(true);

            _controller?.ShowNotes(key, pitches);
        }

        protected override void InflateUI()
        {
            _controller = new VirtualKeyboardController(Context, Root);
        }

        public void Hide()
        {
            _controller?.Hide();
        }
    }
}
