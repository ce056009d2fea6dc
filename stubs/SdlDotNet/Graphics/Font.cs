// Stand-in for SdlDotNet (served by no registry), written for this project on Tao.Sdl:
// a TrueType font through SDL_ttf.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using SdlDotNet.Core;
using Tao.Sdl;

namespace SdlDotNet.Graphics
{
    public class Font : BaseSdlResource
    {
        /// <summary>
        /// Each font file is read once, through .NET, and kept in native memory that SDL_ttf reads
        /// from for the life of the process.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<IntPtr, int>> files = new Dictionary<string, KeyValuePair<IntPtr, int>>();

        public Font(string fileName, int pointSize)
        {
            if (SdlTtf.TTF_WasInit() == 0)
                SdlTtf.TTF_Init();
            KeyValuePair<IntPtr, int> file = Read(fileName);
            Handle = SdlTtf.TTF_OpenFontRW(Sdl.SDL_RWFromMem(file.Key, file.Value), 1, pointSize);
            if (Handle == IntPtr.Zero)
                throw SdlException.Generate();
            Events.ReleaseQueued();
        }

        public bool Bold
        {
            set { SdlTtf.TTF_SetFontStyle(Handle, value ? SdlTtf.TTF_STYLE_BOLD : SdlTtf.TTF_STYLE_NORMAL); }
        }

        public Size SizeText(string text)
        {
            int width, height;
            SdlTtf.TTF_SizeUNICODE(Handle, text, out width, out height);
            return new Size(width, height);
        }

        /// <summary>
        /// Renders anti-aliased text on a transparent background; empty text gives a transparent
        /// surface one pixel wide and one line high.
        /// </summary>
        public Surface Render(string text, Color color)
        {
            if (string.IsNullOrEmpty(text))
                return new Surface(Sdl.SDL_CreateRGBSurface(Sdl.SDL_SWSURFACE, 1, SdlTtf.TTF_FontHeight(Handle), 32, 0xFF0000, 0xFF00, 0xFF, 0xFF000000), true);
            return new Surface(SdlTtf.TTF_RenderUTF8_Blended(Handle, text, new Sdl.SDL_Color(color.R, color.G, color.B)), true);
        }

        protected override void CloseHandle()
        {
            IntPtr handle = Handle;
            if (handle != IntPtr.Zero)
                Events.QueueRelease(() => SdlTtf.TTF_CloseFont(handle));
        }

        private static KeyValuePair<IntPtr, int> Read(string fileName)
        {
            string key = fileName.ToLowerInvariant();
            KeyValuePair<IntPtr, int> file;
            if (!files.TryGetValue(key, out file))
            {
                byte[] data = File.ReadAllBytes(fileName);
                file = new KeyValuePair<IntPtr, int>(Marshal.AllocHGlobal(data.Length), data.Length);
                Marshal.Copy(data, 0, file.Key, data.Length);
                files[key] = file;
            }
            return file;
        }
    }
}
