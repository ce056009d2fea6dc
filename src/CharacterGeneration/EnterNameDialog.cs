/*
 * Modal dialog that collects a typed name, drawing a heading with the text entered so far beneath
 * it. Key-down events append letters and spaces, and Backspace removes the last character. Return
 * or Escape raises NameEntered and then hides the dialog, so a handler can read EnteredName before
 * the dialog closes. Each time the dialog is shown the text is cleared, so one instance can be
 * reused.
 */
using System;
using SdlDotNet.Graphics;
using SdlDotNet.Input;
using System.Drawing;
using Darklands.UI.Controls;

namespace Darklands.CharacterGeneration
{
    class EnterNameDialog : ModalControl
    {
        private Text heading;
        private Text enteredText;

        /// <summary>
        /// The heading is fixed at (200,170) and the input line at (200,190), 20 pixels below it,
        /// both in black with a goldenrod glow.
        /// </summary>
        public EnterNameDialog(string heading)
            : base()
        {
            this.heading = new Text()
            {
                DisplayText = heading,
                Location = new Point(200, 170),
                Color = System.Drawing.Color.Black,
                GlowColor = System.Drawing.Color.DarkGoldenrod
            };

            this.enteredText = new Text()
            {
                Location = new Point(200, 190),
                Color = System.Drawing.Color.Black,
                GlowColor = System.Drawing.Color.DarkGoldenrod
            };
        }

        /// <summary>
        /// Returns the displayed text itself, so it is empty until keys are typed after the dialog
        /// is shown.
        /// </summary>
        public string EnteredName
        {
            get
            {
                return this.enteredText.DisplayText;
            }
        }

        public event EventHandler NameEntered;

        /// <summary>
        /// Key releases are ignored and only presses change the text.
        /// </summary>
        protected override void OnKeyPressed(KeyboardEventArgs e)
        {
            if (e.Down)
            {
                if (e.Key.Equals(Key.Backspace))
                {
                    // Backspace on an empty entry does nothing instead of failing on Remove(-1).
                    if (this.enteredText.DisplayText.Length > 0)
                    {
                        this.enteredText.DisplayText = this.enteredText.DisplayText.Remove(this.enteredText.DisplayText.Length - 1);
                    }
                }
                else
                {
                    // Escape behaves exactly like Return: both raise NameEntered and hide the
                    // dialog, so this event alone cannot tell a confirmation from a cancel.
                    // Execution then continues into the character test below.
                    if (e.Key.Equals(Key.Return) || e.Key.Equals(Key.Escape))
                    {
                        if (this.NameEntered != null)
                        {
                            this.NameEntered(this, EventArgs.Empty);
                        }

                        this.Hide();
                    }

                    /* Crappy way to map keyboard scancode to U.S. QWERTY hardware key. I assume all Darklands users are using QWERTY */
                    string key = e.KeyboardCharacter;

                    // Only keys whose scancode is 16–25, 30–38 or 44–50, plus Space, are appended.
                    // Every other key, including Return and Escape, is dropped.
                    if (((e.Scancode >= 16) && (e.Scancode <= 25)) ||
                       ((e.Scancode >= 30) && (e.Scancode <= 38)) ||
                       ((e.Scancode >= 44) && (e.Scancode <= 50)) || e.Key.Equals(Key.Space))
                    {
                        if (e.Key.Equals(Key.Space))
                        {
                            key = " ";
                        }

                        // Either Shift key upper-cases the character. Other modifiers are not
                        // checked here, so without Shift, KeyboardCharacter is appended as it
                        // comes.
                        if ((e.Mod & ModifierKeys.LeftShift) == ModifierKeys.LeftShift ||
                           (e.Mod & ModifierKeys.RightShift) == ModifierKeys.RightShift)
                        {
                            this.enteredText.DisplayText += key.ToUpper();
                        }
                        else
                        {
                            this.enteredText.DisplayText += key;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The base control draws first, so the heading and the entered text are painted over its
        /// background, and only while the dialog is visible.
        /// </summary>
        public override void Draw(Surface surface)
        {
            base.Draw(surface);

            if (this.IsVisible)
            {
                this.heading.Draw(surface);
                this.enteredText.Draw(surface);
            }
        }

        /// <summary>
        /// Clears the previous entry on every show, so EnteredName never carries over from an
        /// earlier use.
        /// </summary>
        protected override void OnShown()
        {
            this.enteredText.DisplayText = String.Empty;
        }
    }
}
