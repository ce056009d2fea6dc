/*
 * Loads bitmaps into SDL surfaces scaled for display, breaks text into lines that fit a pixel
 * width, and keeps a shared table of effect images. LoadScaledSurface wraps a bitmap and hands it
 * to ResizeSurface, which can first convert it to the screen's pixel format before scaling.
 * ConvertSurface reads Video.Screen, so the video mode must be set before it or LoadFX runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SdlDotNet.Graphics;
using System.Drawing;
using System.Resources;

namespace Darklands.Common
{
    public static class DLVideo
    {
        public const int SURFACE_X = 640;
        public const int SURFACE_Y = 400;
        /// <summary>
        /// Scale used by the two-argument ResizeSurface, so each side doubles: 320x200 becomes
        /// 640x400.
        /// </summary>
        public const int SCALE_FACTOR = 2;

        #region Resource loading

        public static Surface LoadScaledSurface(Bitmap bitmap, bool convert)
        {
            return ResizeSurface(new Surface(bitmap), convert);
        }

        public static Surface ResizeSurface(Surface old, bool convert)
        {
            return ResizeSurface(old, SCALE_FACTOR, convert);
        }

        public static Surface ResizeSurface(Surface old, double scale, bool convert)
        {
            // The converted copy is only a step towards the scaled one, so it is let go at once.
            if (convert)
                using (Surface converted = ConvertSurface(old))
                    return converted.CreateScaledSurface(scale, false);
            else
                return old.CreateScaledSurface(scale, false);
        }

        public static Surface ConvertSurface(Surface old)
        {
            // Returns a new surface in the current screen's pixel format and leaves the old one as
            // it was.
            return old.Convert(Video.Screen, true, true);
        }
        #endregion

        #region Helper methods
        public static List<String> WordWrap(String input, int maxWidth, SdlDotNet.Graphics.Font font)
        {
            // Break the text into chunks along newline characters
            var returnList = new List<String>();
            var lines = input.Trim().Split(new char[]{'\n'}, StringSplitOptions.RemoveEmptyEntries);

            // Joins every trimmed line with single spaces, so newlines do not force breaks: "a\n
            // b" becomes "a b".
            var processed = lines.Aggregate("", (start, next) => start + " " + next.Trim(), final => final.Trim());
            // An empty input still yields one word, the empty string, so the result holds one
            // empty line.
            var words = processed.Trim().Split(new char[] { ' ' });

            var queue = new Queue<String>();
            foreach (String word in words)
                queue.Enqueue(word);

            while (queue.Count > 0)
            {
                // The first word is taken without measuring, so a word wider than maxWidth still
                // becomes a line of its own and the loop always moves on.
                String line = queue.Dequeue();

                // Add words to the line while they will fit
                while (queue.Count > 0)
                {
                    var nextLine = line + " " + queue.Peek();
                    // Measures the candidate line in pixels with the given font.
                    var size = font.SizeText(nextLine);
                    var width = size.Width;

                    // If the line is too long, break and add what we have to list
                    if (width > maxWidth)
                    {
                        // The peeked word stays queued and starts the next line.
                        break;
                    }

                    line = nextLine;
                    queue.Dequeue();
                }

                returnList.Add(line);
            }

            return returnList;
        }
        #endregion

        #region Custom Resources
        /// <summary>
        /// Shared by all callers and filled by LoadFX under the keys used there.
        /// </summary>
        public static Dictionary<String, Surface> fx = new Dictionary<String, Surface>();

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so a second call fails unless fx is cleared
        /// first.
        /// </summary>
        public static void LoadFX()
        {
            var fxManager = new ResourceManager("Darklands.Common.Graphics.FX.FX", typeof(CommonResources).Assembly);

            fx.Add("StatBlockLight", ConvertSurface(new Surface((Bitmap)fxManager.GetObject("statblockNew"))));
            fx.Add("hand_combat_paused", ConvertSurface(new Surface((Bitmap)fxManager.GetObject("hand_combat_paused"))));
            fx.Add("hand_combat_unpaused", ConvertSurface(new Surface((Bitmap)fxManager.GetObject("hand_combat_unpaused"))));
            fx.Add("hand_adventure", ConvertSurface(new Surface((Bitmap)fxManager.GetObject("hand_adventure"))));

            // Magenta pixels become see-through on the three hand images, while the stat block
            // image keeps all its pixels.
            fx["hand_combat_paused"].TransparentColor = Color.Magenta;
            fx["hand_combat_unpaused"].TransparentColor = Color.Magenta;
            fx["hand_adventure"].TransparentColor = Color.Magenta;

            fx["hand_combat_paused"].Transparent = true;
            fx["hand_combat_unpaused"].Transparent = true;
            fx["hand_adventure"].Transparent = true;
        }
        #endregion
    }
}
