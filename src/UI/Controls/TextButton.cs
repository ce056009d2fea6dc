/*
 * Treats one or more Text controls as a single clickable button. Its bounds are the union of the
 * texts' bounds, moving it shifts every text by the same offset, and color changes reach every
 * text. Mouse over paints the texts in MouseOverColor, and mouse out or deactivation restores the
 * color last set through Color. Each button adds itself to InputManager.Buttons when built and is
 * removed only by Dispose, so a button that is never disposed stays in that list.
 */
using System;
using System.Drawing;
using SdlDotNet.Graphics;
using SdlDotNet.Input;
using Darklands.Common;

namespace Darklands.UI.Controls
{
    public class TextButton : Control, IDisposable
    {
        #region Fields
        private bool disposed = false;

        private Text[] textControls;
        private Color color;
        private Color defaultColor;
        private Color mouseOverColor;
        private Point location;
        #endregion

        #region Constructors
        public TextButton(params Text[] textControls)
        {
            this.textControls = textControls;

            // These start from the inherited bounds, which are still the default empty rectangle
            // here. With no texts the loop never runs, and the button ends up at (0,0) with size
            // 0.
            int top = Boundaries.Top, 
                bottom = Boundaries.Bottom, 
                left = Boundaries.Left, 
                right = Boundaries.Right;

            foreach (Text text in textControls)
            {
                // The first text sets the edges and later texts only widen them, so an edge at 0
                // is kept. Example: texts spanning x 10–50 and 30–90 give left 10, right 90,
                // width 80.
                if (text == textControls[0])
                {
                    top = text.Boundaries.Top;
                    bottom = text.Boundaries.Bottom;
                    left = text.Boundaries.Left;
                    right = text.Boundaries.Right;
                }

                if (text.Boundaries.Top < top) top = text.Boundaries.Top;
                if (text.Boundaries.Bottom > bottom) bottom = text.Boundaries.Bottom;
                if (text.Boundaries.Left < left) left = text.Boundaries.Left;
                if (text.Boundaries.Right > right) right = text.Boundaries.Right;
            }

            Boundaries = new Rectangle(left, top, right - left, bottom - top);

            Color = Settings.DefaultFontColor;
            SetChildColor(Color);

            MouseOverColor = Settings.DefaultFontMouseOverColor;

            InputManager.Buttons.Add(this);
        }

        public TextButton(string text)
            : this(new Text(text))
        {
        }

        #endregion

        #region Properties
        public int Width
        {
            get { return Boundaries.Width; }
        }

        public int Height
        {
            get { return Boundaries.Height; }
        }

        /// <summary>
        /// This uses new, not override, so it hides Control.Location instead of replacing it. Code
        /// holding the button as a Control sets the base property, which moves only Boundaries and
        /// not the texts, and reads a different field.
        /// </summary>
        public new Point Location
        {
            get
            {
                return location;
            }
            set
            {
                // The offset is taken from the current bounds' corner, not the stored location, so
                // the texts keep their places relative to each other. Example: bounds at (10,40)
                // and a value of (100,50) give an offset of (90,10), so a text at (30,45) moves to
                // (120,55).
                Point offset = new Point(value.X - Boundaries.Left, value.Y - Boundaries.Top);

                Point newLocation = Boundaries.Location;
                Rectangle newBoundaries = Boundaries;
                newLocation.Offset(offset);
                newBoundaries.Location = newLocation;
                Boundaries = newBoundaries;

                foreach (Text textControl in textControls)
                {
                    Point newTextLocation = textControl.Boundaries.Location;
                    Rectangle newTextBoundaries = textControl.Boundaries;
                    newTextLocation.Offset(offset);
                    newTextBoundaries.Location = newTextLocation;
                    textControl.Boundaries = newTextBoundaries;
                    textControl.Location = newTextLocation;
                }
                location = value;
            }
        }

        public void Resize(int width, int height)
        {
            // this.Location is this class's field, which stays (0,0) until Location is set.
            // Resizing before that also moves the bounds to the origin, and the texts are never
            // moved or resized.
            this.Boundaries = new Rectangle(this.Location, new System.Drawing.Size(width, height));
        }

        public Color MouseOverColor
        {
            get { return mouseOverColor; }
            set { mouseOverColor = value; }
        }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                defaultColor = value;
                SetChildColor(value);
            }
        }


        #endregion

        #region Methods
        public void ChangeText(int textControlIndex, string text)
        {
            // The index counts the texts in construction order, and an index out of range throws.
            // Boundaries are not recomputed for the new text.
            textControls[textControlIndex].DisplayText = text;
        }

        public override void Draw(Surface surface)
        {
            foreach (Text textControl in textControls)
            {
                textControl.Draw(surface);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void OnMouseOver(MouseMotionEventArgs e)
        {
            defaultColor = this.Color;
            SetChildColor(MouseOverColor);
        }

        protected override void OnMouseOut(MouseMotionEventArgs e)
        {
            SetChildColor(defaultColor);
        }


        protected override void OnDeactivated()
        {
            // The highlight has to be dropped here because MousedOut skips inactive controls, so
            // no mouse-out would remove it later.
            SetChildColor(defaultColor);
        }

        private void SetChildColor(Color color)
        {
            foreach (Text textControl in textControls)
            {
                textControl.Color = color;
            }
        }
        private void Dispose(bool disposing)
        {
            // A second Dispose returns here, so Buttons.Remove runs at most once.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // Remove button from InputManager
                InputManager.Buttons.Remove(this);
            }

            disposed = true;
        }
        #endregion
    }
}
