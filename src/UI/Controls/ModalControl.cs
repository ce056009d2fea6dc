/*
 * Draws one background surface and, while shown, registers itself as InputManager's modal control.
 * Show and Hide set that registration and the visibility together, then call the OnShown or
 * OnHidden hook.
 */
using Darklands.UI;
using SdlDotNet.Graphics;

namespace Darklands.UI.Controls
{
    public abstract class ModalControl: Control
    {
        private Surface background;

        public Surface Background
        {
            get { return background; }
            set 
            { 
                background = value;
                // The surface's rectangle replaces Boundaries outright, so any position Location
                // gave them earlier is replaced too.
                Boundaries = background.Rectangle;
            }
        }

        public override void Draw(SdlDotNet.Graphics.Surface surface)
        {
            if (base.isVisible)
            {
                surface.Blit(Background, Location);
            }
        }

        public void Show()
        {
            InputManager.ModalControl = this;
            isVisible = true;
            OnShown();
        }

        public void Hide()
        {
            // This clears the modal slot even if another control has taken it since.
            InputManager.ModalControl = null;
            isVisible = false;
            OnHidden();
        }

        protected virtual void OnShown()
        {
        }

        protected virtual void OnHidden()
        {
        }
    }
}
