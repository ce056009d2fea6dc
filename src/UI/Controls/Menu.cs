using System;
using System.Collections.Generic;

using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Sprites;
using SdlDotNet.Core;
using System.Drawing;
using Darklands.Common;
using Darklands.UI.Collections;

namespace Darklands.UI.Controls
{
    /// <summary>
    /// Text buttons stacked vertically from a top-left corner, spaced by Spacing.
    /// </summary>
    public class Menu: TextButtonCollection, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new Menu.
        /// </summary>
        /// <param name="topLeft">Top left corner of the Menu</param>
        public Menu(Point topLeft)
        {
            this.Spacing = 3;
            this.topLeft = topLeft;
            this.nextTopLeft = topLeft;
        }

        /// <summary>
        /// Initializes a new Menu
        /// </summary>
        /// <param name="x">x coordinate of the top left corner of the Menu</param>
        /// <param name="y">y coordinate of the top left corner of the Menu</param>
        public Menu(int x, int y)
            : this(new Point(x, y))
        {
        }

        #endregion

        #region Public Instance Properties

        Point topLeft, nextTopLeft;

        /// <summary>
        /// Specifies hte amount of space between the buttons.
        /// </summary>
        public int Spacing { get; set; }

        #endregion

        #region Public Instance Methods

        #region Add method

        /// <summary>
        /// Adds a button to the menu list.
        /// </summary>
        /// <param name="button">Button to be added to the menu list.</param>
        public new void Add(TextButton button)
        {
            Rectangle boundary = button.Boundaries;
            Size size = boundary.Size;

            button.Location = nextTopLeft;
            // The next slot is derived from this button's height. Example: Y 50, height 16,
            // spacing 3, second add gives 50 + 19 × 2 = 88.
            nextTopLeft = new Point(this.topLeft.X, this.topLeft.Y + ((size.Height + this.Spacing) * (this.Count + 1)));

            // Calls to base.Add skip this layout; only this Add positions the button.
            base.Add(button);
        }

        #endregion

        #region AddRange method

        /// <summary>
        /// Adds each value in buttons to this Menu.
        /// </summary>
        /// <param name="buttons">Collection of buttons to be added.</param>
        public new void AddRange(IEnumerable<TextButton> buttons)
        {
            foreach (TextButton button in buttons)
            {
                this.Add(button);
            }
        }

        #endregion

        #endregion
    }
}
