/*
 * Makes a text button that can be marked selected. Selection switches its text between the
 * selected and normal font colors from Settings and turns off the mouse-over highlight while it
 * lasts.
 */
using System.Drawing;
using SdlDotNet.Graphics;
using Darklands.Common;
using SdlDotNet.Input;

namespace Darklands.UI.Controls
{
    public class SelectableTextButton: TextButton
    {
        #region Fields
        private bool isSelected = false;

        private Color selectedColor;
        #endregion

        #region Constructors
        public SelectableTextButton(params Text[] textControls)
            : base(textControls)
        {

        }

        /// <summary>
        /// Initializes a new instance of the SelectableTextButton class.
        /// </summary>
        /// <param name="text">Text to display.</param>
        public SelectableTextButton(string text)
            : base(text)
        {
        }
        #endregion

        #region Properties
        public bool IsSelected
        {
            get { return isSelected; }
            set 
            { 
                // This goes through TextButton.Color, which also sets the color restored on mouse
                // out. So deselecting returns to the default font color, not to any custom color
                // set earlier.
                isSelected = value;
                if (isSelected)
                    Color = Settings.DefaultSelectedFontColor;
                else
                    Color = Settings.DefaultFontColor;
            }
        }
        
        public Color SelectedColor
        {
            get { return selectedColor; }
            set { selectedColor = value; }
        }
        #endregion

        #region Methods
        protected override void OnMouseOver(MouseMotionEventArgs e)
        {
            // Only the color change is skipped; Control still raises the MouseOver event. Mouse
            // out restores defaultColor, which is the selected color while the button is selected.
            if (!isSelected)
            {
                base.OnMouseOver(e);
            }
        }
        #endregion
    }
}
