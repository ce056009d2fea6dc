// Stand-in for SdlDotNet (served by no registry), written for this project on Tao.Sdl:
// the SDL 1.2 window.
using Tao.Sdl;

namespace SdlDotNet.Graphics
{
    public static class Video
    {
        /// <summary>
        /// The window's surface, set by SetVideoMode.
        /// </summary>
        public static Surface Screen { get; private set; }

        public static Surface SetVideoMode(int width, int height)
        {
            if (Sdl.SDL_WasInit(Sdl.SDL_INIT_VIDEO) == 0)
                Sdl.SDL_Init(Sdl.SDL_INIT_VIDEO);
            Screen = new Surface(Sdl.SDL_SetVideoMode(width, height, 0, Sdl.SDL_SWSURFACE), false);
            return Screen;
        }

        public static string WindowCaption
        {
            set { Sdl.SDL_WM_SetCaption(value, value); }
        }
    }
}
