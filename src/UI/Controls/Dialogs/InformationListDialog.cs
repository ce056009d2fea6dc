using SdlDotNet.Graphics;
using SdlDotNet.Input;

namespace Darklands.UI.Controls.Dialogs
{
    /// <summary>
    /// Shows a list of text lines over its background until the player clicks or presses a key.
    /// </summary>
    public class InformationListDialog : ModalControl
    {
        public TextCollection InformationList { get; set; }

        public override void Draw(Surface surface)
        {
            base.Draw(surface);

            if (this.IsVisible && this.InformationList != null)
            {
                this.InformationList.Draw(surface);
            }
        }

        protected override void OnMouseClicked(MouseButtonEventArgs e)
        {
            if (e.ButtonPressed)
            {
                this.Hide();
            }
        }

        protected override void OnKeyPressed(KeyboardEventArgs e)
        {
            if (e.Down)
            {
                this.Hide();
            }
        }
    }
}
