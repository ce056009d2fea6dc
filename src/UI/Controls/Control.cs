/*
 * Serves as the base for UI elements drawn on an SDL surface, holding position, bounds, visibility
 * and an active flag. Input code calls the internal MousedOver, MousedOut, MouseClicked and
 * KeyPressed methods. Each of these does nothing while the control is inactive. Otherwise it runs
 * the subclass's virtual hook first and then raises the matching public event. Setting Location
 * moves the Boundaries rectangle to match and keeps its size.
 */
using System;
using System.Drawing;
using SdlDotNet.Graphics;
using SdlDotNet.Input;

namespace Darklands.UI.Controls
{
    public abstract class Control
    {
        #region Fields
        /// <summary>
        /// These are protected so subclasses can write them directly. Writing isActive that way
        /// skips the OnActivated and OnDeactivated hooks.
        /// </summary>
        protected bool isActive = true;
        protected bool isVisible = true;
        /// <summary>
        /// location and boundaries.Location agree only through the Location setter; writing
        /// Boundaries directly can make them differ.
        /// </summary>
        private Point location;
        private string name;
        private Rectangle boundaries;

        public event EventHandler<MouseMotionEventArgs> MouseOver;
        public event EventHandler<MouseMotionEventArgs> MouseOut;
        public event EventHandler<MouseButtonEventArgs> Click;
        public event EventHandler<KeyboardEventArgs> KeyDown;
        #endregion

        #region Properties
        public string Name { get { return name; } set { name = value; } }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        public Point Location
        {
            get { return location; }
            set
            {
                location = value;
                OnLocationChanged(value);
            }
        }


        internal bool IsActive
        {
            get { return isActive; }
        }

        /// <summary>
        /// The current bounding area of the control (location + size).
        /// Both left and top are also stored in the Location property.
        /// </summary> 
        internal Rectangle Boundaries
        {
            get { return boundaries; }
            set { boundaries = value; }
        }

        #endregion

        #region Methods
        public abstract void Draw(Surface surface);

        public void Activate()
        {
            isActive = true;
            OnActivated();
        }

        public void Deactivate()
        {
            isActive = false;
            OnDeactivated();
        }

        internal void MousedOver(MouseMotionEventArgs e)
        {
            if (isActive)
            {
                OnMouseOver(e);
                // The hook runs before any subscriber, so subscribers see state the subclass has
                // already changed, such as a button's highlight color.
                if (MouseOver != null) MouseOver(this, e);
            }
        }

        internal void MousedOut(MouseMotionEventArgs e)
        {
            if (isActive)
            {
                OnMouseOut(e);
                if (MouseOut != null) MouseOut(this, e);
            }
        }

        internal void MouseClicked(MouseButtonEventArgs e)
        {
            if (isActive)
            {
                OnMouseClicked(e);
                if (Click != null) Click(this, e);
            }
        }

        internal void KeyPressed(KeyboardEventArgs e)
        {
            if (isActive)
            {
                OnKeyPressed(e);
                if (KeyDown != null) KeyDown(this, e);
            }
        }

        protected virtual void OnLocationChanged(Point location)
        {
            // Rectangle is a struct, so a copy is changed and written back; width and height are
            // kept. Example: bounds (0,0,80,20) moved to (100,50) become (100,50,80,20).
            Rectangle newBoundaries = this.Boundaries;
            newBoundaries.Location = location;
            this.Boundaries = newBoundaries;
        }

        protected virtual void OnMouseOver(MouseMotionEventArgs e)
        {
        }

        protected virtual void OnMouseOut(MouseMotionEventArgs e)
        {
        }

        protected virtual void OnMouseClicked(MouseButtonEventArgs e)
        {
        }

        protected virtual void OnKeyPressed(KeyboardEventArgs e)
        {
        }

        protected virtual void OnActivated()
        {
        }

        protected virtual void OnDeactivated()
        { 
        }
        #endregion
    }
}
