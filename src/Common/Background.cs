/*
 * Pairs a surface and its file name with its fade and text colors.
 */
using System;
using System.Drawing;
using SdlDotNet.Graphics;

namespace Darklands.Common
{
    public class Background
    {
        public Surface surface;
        public String filename;
        public Color fadeColor;
        public Color textColor;
    }
}
