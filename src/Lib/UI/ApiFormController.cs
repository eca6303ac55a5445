/*
 * Wires a form's submit button and text fields to the parent controller's SubmitForm. The button
 * is disabled while a submission runs, and exceptions go to the parent's OnApiException.
 */
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using System;
using Veldetro.Core.Api.Results;
using UnityEngine.UIElements;

namespace Lib.UI
{
    public class ApiFormController : TuneUiController
    {
        public readonly TuneUiController Parent;
        public readonly FormController Form;
        public readonly Button SubmitButton;

        public ApiFormController(TuneUiController parent, params TextField[] textFields) : base(parent.Context, parent.Root)
        {
            Parent = parent;
            SubmitButton = this.Q<Button>("submit");

            // The click and Enter handlers take a plain Action, so the async submit is started and
            // released with Forget.
            void pressSubmit() => OnPressedSubmit().Forget();

            Form = new FormController(parent.Context, SubmitButton, pressSubmit, textFields);
        }

        private async Cysharp.Threading.Tasks.UniTask OnPressedSubmit()
        {
            // Stays true if SubmitForm throws, so the finally block re-enables the button after an
            // error; otherwise the parent's returned bool decides.
            var reEnable = true;
            try
            {
                Form.IsEnabled = false;
                reEnable = await Parent.SubmitForm(this);
            }
            catch (Exception e)
            {
                Parent.OnApiException(e);
            }
            finally
            {
                Form.IsEnabled = reEnable;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            Form.Dispose();
        }
    }
}
