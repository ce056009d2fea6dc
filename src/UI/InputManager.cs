/*
 * Routes SDL mouse and keyboard events to the UI. Keys go to the selected section of selectable
 * buttons, and mouse moves and presses go to the registered text button under the pointer. While a
 * modal control is set, it takes all key and click input instead. The hovered button is remembered
 * so moused-over and moused-out notices are sent only when the hovered button changes.
 */
using System;
using System.Collections.Generic;
using Darklands.UI.Collections;
using Darklands.UI.Controls;
using SdlDotNet.Input;
using System.Drawing;
using System.Linq;

namespace Darklands.UI
{
    public static class InputManager
    {
        #region Private Static Fields

        private static TextButtonCollection buttons;
        private static TextButton currentlyHoveredButton = null;

        private static SelectableTextButtonCollection selectedSection;
        
        #endregion

        #region Public Static Properties

        public static SelectableTextButtonCollection SelectedSection
        {
            get { return InputManager.selectedSection; }
            // Switching sections clears the old section's selection first, so only the newest
            // section keeps a highlighted button. The equality check matters: without it,
            // re-setting the same section would null the index that its SelectedIndex setter has
            // just stored.
            set 
            {
                if (InputManager.selectedSection != value)
                {
                    if (InputManager.selectedSection != null)
                    {
                        InputManager.selectedSection.SelectedIndex = null;
                    }

                    InputManager.selectedSection = value;
                }
            }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Example: moving from button A to B sends A MousedOut, then B MousedOver. Moving within B
        /// sends nothing. Moving to empty space sends B MousedOut and forgets it.
        /// </summary>
        public static void MouseMotionHandler(object sender, MouseMotionEventArgs e)
        {
            TextButton button = InputManager.GetButtonAtPoint(e.Position);

            if (button != null)
            {
                if (InputManager.currentlyHoveredButton != button)
                {
                    if (InputManager.currentlyHoveredButton != null)
                    {
                        InputManager.currentlyHoveredButton.MousedOut(e);
                    }

                    button.MousedOver(e);
                }

                InputManager.currentlyHoveredButton = button;
            }
            else if(InputManager.currentlyHoveredButton != null)
            {
                InputManager.currentlyHoveredButton.MousedOut(e);
                InputManager.currentlyHoveredButton = null;
            }
        }

        public static void KeyboardHandler(object sender, KeyboardEventArgs e)
        {
            // While a modal control is set, keys never reach the selected section.
            if (ModalControl == null)
            {
                if (SelectedSection != null)
                {
                    SelectedSection.KeyPressed(e);
                }
            }
            else
            {
                ModalControl.KeyPressed(e);
            }
        }

        public static void MouseButtonHandler(object sender, MouseButtonEventArgs e)
        {
            if (ModalControl == null)
            {
                // Only presses are forwarded; releases are dropped here.
                if (e.ButtonPressed)
                {
                    TextButton button = InputManager.GetButtonAtPoint(e.Position);

                    if (button != null)
                    {
                        button.MouseClicked(e);
                    }
                }
            }
            else
            {
                ModalControl.MouseClicked(e);
            }
        }

        #endregion

        #region Private Static Properties

        private static ModalControl modalControl;

        internal static ModalControl ModalControl
        {
            private get { return modalControl; }
            set { modalControl = value; }
        }

        /// <summary>
        /// Created on first access, so buttons can be registered before any event arrives.
        /// </summary>
        internal static TextButtonCollection Buttons
        {
            get 
            {
                if (InputManager.buttons == null)
                {
                    InputManager.buttons = new TextButtonCollection();
                }

                return InputManager.buttons; 
            }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Returns null while a modal control is set, so hovering ends and clicks hit no button.
        /// Only visible, active buttons count. More than one hit throws, so registered buttons must
        /// not overlap where both are visible and active.
        /// </summary>
        private static TextButton GetButtonAtPoint(Point point)
        {
            List<TextButton> buttonsAtPoint = new List<TextButton>();

            if (ModalControl == null)
            {
                buttonsAtPoint = InputManager.buttons.Where(b => b.Boundaries.Contains(point) && b.IsVisible && b.IsActive).ToList();
            }

            if (buttonsAtPoint.Count > 1)
            {
                throw new Exception("Error determining which button the mouse is over.  Please make sure no buttons are overlapping.");
            }

            return buttonsAtPoint.SingleOrDefault();
        }

        #endregion
    }
}
