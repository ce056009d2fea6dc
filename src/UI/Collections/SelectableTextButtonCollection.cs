/*
 * Lays out a vertical menu of selectable text buttons and tracks which one is selected, moving the
 * selection on arrow keys and clicks. Add places each button below the last, using Spacing, the
 * button's height and any extra gaps from SpacingExceptions, and hooks its Click to ButtonClicked.
 * Remove and Clear unhook buttons and fix up layout and selection. Setting SelectedIndex to a
 * value makes this collection InputManager's selected section, which is how keyboard input reaches
 * KeyPressed. KeyDown subscribers hear key presses while a button is selected, and
 * MenuButtonClicked subscribers hear clicks on the already selected button.
 */
using System;
using System.Collections.Generic;

using Darklands.UI.Controls;
using SdlDotNet.Core;
using System.Drawing;
using SdlDotNet.Graphics;
using SdlDotNet.Input;
using System.Linq;

namespace Darklands.UI.Collections
{
    public class SelectableTextButtonCollection : Control, IList<SelectableTextButton>, IDisposable
    {
        #region Private Instance Fields

        /// <summary>
        /// List order is both the index SelectedIndex refers to and the top-to-bottom order in
        /// which Add places buttons.
        /// </summary>
        private List<SelectableTextButton> buttonList = new List<SelectableTextButton>();
        /// <summary>
        /// Running total of the SpacingExceptions gaps met so far by Add; it is added to every
        /// later position and reset to zero by Clear.
        /// </summary>
        private int accumulatedSpacing = 0;

        /// <summary>
        /// topLeft is the menu origin; nextTopLeft is where the next added button goes, moved
        /// forward by Add and back by Remove and Clear.
        /// </summary>
        private Point topLeft, nextTopLeft;
        /// <summary>
        /// Null means nothing is selected; otherwise an index into buttonList whose button has
        /// IsSelected set.
        /// </summary>
        private int? selectedIndex;
        private EventHandler<KeyboardEventArgs> onKeyDown;
        private EventHandler<MouseButtonEventArgs> onMenuClick;

        private bool disposed;

        #endregion

        #region Constructors

        public SelectableTextButtonCollection(Point topLeft)
        {
            this.Spacing = 3;
            this.topLeft = topLeft;
            this.nextTopLeft = topLeft;
            this.SpacingExceptions = new Dictionary<int, int>();
        }

        public SelectableTextButtonCollection(int x, int y)
            : this(new Point(x, y))
        {
        }

        #endregion

        #region Public Instance Properties

        Dictionary<int, int> spacingExceptions;

        /// <summary>
        /// Maps a button index to extra vertical pixels inserted after the button at that index.
        /// </summary>
        public Dictionary<int, int> SpacingExceptions
        {
            get { return this.spacingExceptions; }
            set { this.spacingExceptions = value; }
        }

        int spacing;

        public int Spacing
        {
            get { return this.spacing; }
            set { this.spacing = value; }
        }

        /// <summary>
        /// Gets the SelectableTextButton with buttonName.
        /// </summary>
        /// <param name="buttonName">Name of the Button to look for/</param>
        /// <returns>The TExtButton with buttonName, null if not found.</returns>
        public SelectableTextButton this[string buttonName]
        {
            get { return this.buttonList.SingleOrDefault(b => b.Name == buttonName); }
        }


        #endregion

        #region Public Instance Methods

        #region Draw method

        /// <summary>
        /// Draws the buttons.
        /// </summary>
        /// <param name="surface">Surface onto which to draw the buttons.</param>
        public override void Draw(Surface surface)
        {
            foreach (SelectableTextButton button in this)
            {
                button.Draw(surface);
            }
        }

        #endregion

        #region OnActivated method

        protected override void OnActivated()
        {
            foreach (SelectableTextButton button in this)
            {
                button.Activate();
            }
        }

        #endregion

        #region OnDeactivated method

        protected override void OnDeactivated()
        {
            foreach (SelectableTextButton button in this)
            {
                button.Deactivate();
            }
        }

        #endregion

        public int? SelectedIndex
        {
            get { return this.selectedIndex; }
            // The old button is deselected before the new index is stored, so a change through
            // this setter leaves at most one button here marked selected. Making this
            // InputManager's selected section also clears the selection of whichever section held
            // it before.
            set
            {
                if (this.selectedIndex != null)
                {
                    this[(int)this.selectedIndex].IsSelected = false;
                }

                this.selectedIndex = value;

                if (value != null)
                {
                    InputManager.SelectedSection = this;
                    this[(int)this.selectedIndex].IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Call only while SelectedIndex is set; casting a null index to int throws
        /// InvalidOperationException.
        /// </summary>
        public SelectableTextButton GetSelectedButton()
        {
            return this[(int)this.SelectedIndex];
        }

        #region Keyboard Functions

        /// <summary>
        /// Reached from InputManager.KeyboardHandler when this is the selected section. Key
        /// releases are ignored. On a press the selection moves first, so a KeyDown subscriber
        /// receives the newly selected button as sender.
        /// </summary>
        internal new void KeyPressed(KeyboardEventArgs e)
        {
            // Only react while this section is active.
            if (this.isActive)
            {
                if (e.Down)
                {
                    // Move the selection.
                    this.OnKeyPressed(e);

                    // Call the backup handler
                    if (onKeyDown != null && selectedIndex != null)
                    {
                        onKeyDown(this[(int)this.SelectedIndex], e);
                    }
                }
            }
        }

        public new event EventHandler<KeyboardEventArgs> KeyDown
        {
            add { onKeyDown += value; }
            remove { onKeyDown -= value; }
        }

        /// <summary>
        /// Arrow keys wrap: with three buttons, Down from index 2 goes to 0 and Up from index 0
        /// goes to 2. With no selection, Down picks the first button and Up the last, because
        /// comparisons with a null index are false and fall into the else branches.
        /// </summary>
        protected override void OnKeyPressed(KeyboardEventArgs e)
        {
            switch (e.Key)
            {
                case Key.DownArrow:
                    if (selectedIndex < this.Count - 1 && selectedIndex != null)
                    {
                        this.SelectedIndex = this.SelectedIndex + 1;
                    }
                    else
                    {
                        this.SelectedIndex = 0;
                    }

                    break;

                case Key.UpArrow:
                    if (selectedIndex > 0 && selectedIndex != null)
                    {
                        this.SelectedIndex = this.SelectedIndex - 1;
                    }
                    else
                    {
                        this.SelectedIndex = this.Count - 1;
                    }

                    break;
            }
        }

        #endregion

        #region MouseClicked method

        public event EventHandler<MouseButtonEventArgs> MenuButtonClicked
        {
            add { this.onMenuClick += value; }
            remove { this.onMenuClick -= value; }
        }

        /// <summary>
        /// Clicking an unselected button only selects it; only a click on the selected button
        /// raises MenuButtonClicked. The button is found by Name, so with duplicate names the first
        /// match's index is used.
        /// </summary>
        private void ButtonClicked(object sender, MouseButtonEventArgs e)
        {
            SelectableTextButton button = (SelectableTextButton)sender;
            int index = this.buttonList.FindIndex(b => b.Name == button.Name);
            
            // If this button has focus
            if (index == this.SelectedIndex)
            {
                // Call the backup handler
                if (this.onMenuClick != null)
                {
                    this.onMenuClick(button, e);
                }
            }
            else
            {
                this.SelectedIndex = index;
            }
        }

        #endregion

        #region IList<SelectableTextButton> Members

        /// <summary>
        /// Positions are measured from the origin, using this button's height for every row.
        /// Example: origin (10, 20), height 12, Spacing 3, exceptions {1: 10}. The first button
        /// goes at y 20 and next becomes 20 + 15*1 = 35. The second goes at y 35; index 1 is an
        /// exception, so accumulated becomes 10 and next becomes 20 + 15*2 + 10 = 60.
        /// </summary>
        public void Add(SelectableTextButton button)
        {
            Rectangle boundary = button.Boundaries;
            Size size = boundary.Size;

            button.Location = this.nextTopLeft;
            
            // Exceptions are checked against the index of this button. For example, with entry
            // {2: 10}, adding the third button moves every later button 10 pixels down.
            if (this.SpacingExceptions.Keys.Contains(this.Count))
            {
                this.accumulatedSpacing += this.SpacingExceptions[this.Count];
            }

            this.nextTopLeft = new Point(this.topLeft.X, this.topLeft.Y + ((size.Height + this.Spacing) * (this.Count + 1)) + this.accumulatedSpacing);

            // This hook is what lets ButtonClicked track selection; Remove, Clear and the indexer
            // setter unhook it again.
            button.Click += new EventHandler<MouseButtonEventArgs>(this.ButtonClicked);
            this.buttonList.Add(button);
        }

        public int IndexOf(SelectableTextButton item)
        {
            return this.buttonList.IndexOf(item);
        }

        /// <summary>
        /// Insert hooks the click handler but leaves Location and nextTopLeft as they are, so the
        /// inserted button keeps its current position.
        /// </summary>
        public void Insert(int index, SelectableTextButton item)
        {
            item.Click += new EventHandler<MouseButtonEventArgs>(this.ButtonClicked);
            this.buttonList.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            this.Remove(this.buttonList[index]);
        }

        public SelectableTextButton this[int index]
        {
            get
            {
                return this.buttonList[index];
            }
            // The replaced button is unhooked and disposed. The new button takes the old slot's
            // index but keeps its own Location.
            set
            {
                if (this.buttonList[index] != null)
                {
                    this.buttonList[index].Click -= new EventHandler<MouseButtonEventArgs>(this.ButtonClicked);
                    this.buttonList[index].Dispose();
                }

                this.buttonList[index] = value;
                value.Click += new EventHandler<MouseButtonEventArgs>(this.ButtonClicked);
            }
        }

        #endregion

        #region ICollection<SelectableTextButton> Members

        public void Clear()
        {
            foreach (SelectableTextButton button in this.buttonList)
            {
                button.Click -= new EventHandler<MouseButtonEventArgs>(this.ButtonClicked);
                button.Dispose();
            }
            
            this.buttonList.Clear();
            // The next buttons start a fresh menu from the top.
            this.selectedIndex = null;
            this.nextTopLeft = this.topLeft;
            this.accumulatedSpacing = 0;
        }

        public bool Contains(SelectableTextButton item)
        {
            return this.buttonList.Contains(item);
        }

        public void CopyTo(SelectableTextButton[] array, int arrayIndex)
        {
            this.buttonList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.buttonList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(SelectableTextButton item)
        {
            // Make sure if we're using selectedIndex that it doesn't point past the count
            if (this.SelectedIndex != null && item.Equals(this.GetSelectedButton()))
            {
                // Clearing through the property also turns off the removed button's IsSelected.
                this.SelectedIndex = null;
            }

            // Move this element's indeces around to fill in a hole if it's present; the menu's
            // origin stays, and the last slot freed is where the next button goes.
            Point hole = item.Location;
            this.nextTopLeft = hole;
            // Taken before the list changes, so the selection can be shifted after the removal.
            int removedIndex = this.buttonList.IndexOf(item);

            // Each button after the removed one moves into the slot above it. With buttons at y
            // 20, 35 and 50 and the first removed, the second moves to 20, the third to 35, and
            // nextTopLeft ends at 50, the freed last slot.
            foreach(SelectableTextButton button in this)
            {
                int thisButtonIndex = this.buttonList.IndexOf(button);
                int otherButtonIndex = this.buttonList.IndexOf(item);

                if(thisButtonIndex > otherButtonIndex)
                {
                    this.nextTopLeft = button.Location;
                    button.Location = hole;
                    hole = this.nextTopLeft;
                }   
            }

            item.Click -= new EventHandler<MouseButtonEventArgs>(this.ButtonClicked);
            bool didRemove = this.buttonList.Remove(item);
            // A selection after the removed button moves up with its button.
            if (didRemove && this.selectedIndex > removedIndex)
            {
                this.selectedIndex--;
            }

            return didRemove;
        }

        #endregion

        #region IEnumerable<SelectableTextButton> Members

        public IEnumerator<SelectableTextButton> GetEnumerator()
        {
            return this.buttonList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.buttonList.GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The disposed flag makes repeated calls do nothing; the buttons are disposed, then Clear
        /// empties the list and resets layout and selection.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                foreach (SelectableTextButton button in this)
                {
                    button.Dispose();
                }
                this.Clear();
            }
            this.disposed = true;
        }

        /// <summary>
        /// Releases all resources used by this SelectableTextButtonCollection.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #endregion
    }
}
