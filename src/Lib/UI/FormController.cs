/*
 * Turns single-line text fields and a submit button into a keyboard-driven form. Clicking the
 * button or pressing Enter in the last field calls the submit action, and Enter in an earlier
 * field moves focus to the next one. Dispose removes the click and key handlers the constructor
 * added.
 */
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UIElements;

namespace Lib.UI
{
    public class FormController : LogicBase
    {
        private readonly Action _onSubmit;

        public readonly Button SubmitButton;
        private readonly List<TextField> _textFields;

        /// <summary>
        /// Only the submit button's own enabledSelf is toggled; the text fields stay editable
        /// either way.
        /// </summary>
        public bool IsEnabled
        {
            get => SubmitButton.enabledSelf;
            set => SubmitButton.enabledSelf = value;
        }

        public FormController(IZContext context, Button submitButton, Action onSubmit, params TextField[] textFields) : base(context)
        {
            SubmitButton = submitButton;
            _onSubmit = onSubmit;
            SubmitButton.clicked += _onSubmit;

            _textFields = textFields.ToList();
            for (var i = 0; i < _textFields.Count; i++)
            {
                // Single-line mode keeps Return from inserting a newline, leaving it free to act
                // as the next or submit key.
                _textFields[i].multiline = false;
                // Registered for the trickle-down phase; Dispose must unregister with the same
                // phase and method for the removal to match.
                _textFields[i].RegisterCallback<KeyDownEvent>(OnTextFieldKeyPress, TrickleDown.TrickleDown);
            }
        }

        private void OnTextFieldKeyPress(KeyDownEvent evt)
        {
            if (evt.currentTarget is not TextField textField)
            {
                return;
            }
            // Position in the list decides the action, and fields not passed to the constructor
            // are ignored. With three fields, Enter in field 0 focuses field 1, and Enter in field
            // 2 submits.
            var index = _textFields.IndexOf(textField);
            if (index < 0)
            {
                return;
            }

            // enter (and numpad enter) jump to the next field, and submit on the last field
            if (evt.keyCode == UnityEngine.KeyCode.Return || evt.keyCode == UnityEngine.KeyCode.KeypadEnter)
            {
                if (index >= _textFields.Count - 1)
                {
                    _onSubmit.Invoke();
                }
                else
                {
                    _textFields[index + 1].Focus();
                }
            }
        }

        public override void Dispose()
        {
            SubmitButton.clicked -= _onSubmit;
            for (var i = 0; i < _textFields.Count; i++)
            {
                _textFields[i].UnregisterCallback<KeyDownEvent>(OnTextFieldKeyPress, TrickleDown.TrickleDown);
            }
            base.Dispose();
        }
    }

    public static class TextFields
    {
        /// <summary>
        /// Runs onEnter on Return or keypad Enter, registered without trickle-down. By default it
        /// stops propagation so ancestors don't also handle the key.
        /// </summary>
        public static void RegisterEnterAction(this TextField textField, Action onEnter, bool stopPropagation = true)
        {
            textField.RegisterCallback<KeyDownEvent>(evt =>
            {
                if (evt.keyCode == UnityEngine.KeyCode.Return || evt.keyCode == UnityEngine.KeyCode.KeypadEnter)
                {
                    onEnter.Invoke();
                    if (stopPropagation)
                    {
                        evt.StopPropagation();
                    }
                }
            });
        }
    }
}
