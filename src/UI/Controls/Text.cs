using SdlDotNet.Graphics;
using System.Drawing;
using SdlDotNet.Graphics.Sprites;
using SdlDotNet.Core;
using Darklands.Common;

namespace Darklands.UI.Controls
{
    /// <summary>
    /// Single line of text, optionally outlined by copies of itself rendered in the glow color.
    /// </summary>
    public class Text : Control
    {
        #region Private Instance Fields

        string displayText;

        TextSprite buttonText;

        Color color;

        #endregion

        #region Private Instance Fields

        private Surface fontShadow;

        private Color glowColor;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the a new Text.
        /// </summary>
        public Text()
        {
            // The font is set first because the Color and GlowColor setters render with it.
            this.Font = new SdlDotNet.Graphics.Font(Settings.DefaultFont, Settings.DefaultFontSize);
            this.ShowDropShadow = true;
            this.Color = Settings.DefaultFontColor;
            this.GlowColor = Settings.DefaultFontGlowColor;
        }

        /// <summary>
        /// Initializes a new Text.
        /// </summary>
        /// <param name="text">Text to display</param>
        public Text(string text): this()
        {
            this.DisplayText = text;
        }

        #endregion

        #region Public Instance Properties

        bool showDropShadow;

        public bool ShowDropShadow
        {
            get { return this.showDropShadow; }
            set { this.showDropShadow = value; }
        }

        /// <summary>
        /// The color that will be used around the text if DropShadow is true.
        /// </summary>
        public Color GlowColor
        {
            get { return this.glowColor; }
            set 
            {
                this.glowColor = value;
                // The shadow surface is re-rendered here, so it always matches the current glow
                // color.
                this.fontShadow = this.Font.Render(this.DisplayText, value);
            }
        }

        /// <summary>
        /// Specifies the text that this button displays.
        /// </summary>
        public string DisplayText
        {
            get 
            {
                if (this.displayText == null)
                {
                    // A null text reads as empty, so rendering and measuring never see null.
                    this.displayText = string.Empty;
                }

                return this.displayText; 
            }
            set 
            { 
                
                // Set the text
                this.displayText = value;
                
                // Render the fontShadow
                this.fontShadow = this.Font.Render(this.DisplayText, this.GlowColor);

                // Render the buttonText
                this.buttonText = new TextSprite(this.DisplayText, this.Font, this.Color);

                // Update the text boundaries
                this.Boundaries = new Rectangle(this.Boundaries.Location, this.Font.SizeText(this.DisplayText));
            }
        }

        SdlDotNet.Graphics.Font font;

        /// <summary>
        /// Specifies the font with which this button displays its text.
        /// </summary>
        public SdlDotNet.Graphics.Font Font
        {
            get { return this.font; }
            set { this.font = value; }
        }

        public int Width
        {
            get { return this.Boundaries.Width; }
        }

        public int Height
        {
            get { return this.Boundaries.Height; }
        }

        /// <summary>
        /// the color of the button text.
        /// </summary>
        public Color Color
        {
            get { return this.color; }
            set 
            { 
                this.color = value;

                // Before any text is set there is nothing to render; DisplayText builds the sprite
                // with this color later.
                if (this.displayText != null)
                {
                    this.buttonText = new TextSprite(this.displayText, this.Font, value);
                }
            }
        }

        #endregion

        #region Public Instance Methods

        #region Draw method

        /// <summary>
        /// Draws the button.
        /// </summary>
        /// <param name="surface">Surface onto which to draw the button.</param>
        public override void Draw(Surface surface)
        {
            // Draw text if required
            if (this.ShowDropShadow)
            {
                // Four diagonal copies offset by one pixel form the outline; the main text is
                // drawn last so it sits on top.
                surface.Blit(this.fontShadow, new Point(this.Location.X + 1, this.Location.Y + 1));
                surface.Blit(this.fontShadow, new Point(this.Location.X - 1, this.Location.Y - 1));
                surface.Blit(this.fontShadow, new Point(this.Location.X + 1, this.Location.Y - 1));
                surface.Blit(this.fontShadow, new Point(this.Location.X - 1, this.Location.Y + 1));
            }
            
            surface.Blit(this.buttonText, this.Location);
        }

        #endregion

        #endregion
    }
}
