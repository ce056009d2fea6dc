// Stand-in for SdlDotNet (served by no registry), written for this project on Tao.Sdl:
// sprites, a surface placed on the screen with its own transparency settings.
using System.Drawing;

namespace SdlDotNet.Graphics.Sprites
{
    public class Sprite
    {
        public Surface Surface { get; set; }
        public Point Position { get; set; }
        public bool Transparent { get; set; }
        public Color TransparentColor { get; set; }
        public byte Alpha { get; set; } = 255;
        public bool AlphaBlending { get; set; }

        public int Width { get { return Surface == null ? 0 : Surface.Width; } }
        public int Height { get { return Surface == null ? 0 : Surface.Height; } }

        public Point Center
        {
            get { return new Point(Position.X + Width / 2, Position.Y + Height / 2); }
        }

        /// <summary>
        /// Hands the sprite's colour key and alpha to its surface before a blit.
        /// </summary>
        internal void ApplySettings()
        {
            if (Transparent)
            {
                Surface.TransparentColor = TransparentColor;
                Surface.Transparent = true;
            }
            if (AlphaBlending)
                Surface.SetAlpha(Alpha);
        }
    }

    public class TextSprite : Sprite
    {
        public TextSprite(string text, Font font, Color color)
            : this(text, font, color, true, Point.Empty)
        {
        }

        public TextSprite(string text, Font font, Color color, bool antiAlias, Point position)
        {
            Surface = font.Render(text, color);
            Position = position;
        }
    }
}

namespace SdlDotNet.Graphics.Primitives
{
    /// <summary>
    /// A rectangle given by its corners (both inside it) or by its corner and size.
    /// </summary>
    public struct Box
    {
        public Box(Point begin, Point end)
            : this(begin, new Size(end.X - begin.X + 1, end.Y - begin.Y + 1))
        {
        }

        public Box(Point location, Size size)
            : this()
        {
            Bounds = new Rectangle(location, size);
        }

        internal Rectangle Bounds { get; private set; }
    }
}
