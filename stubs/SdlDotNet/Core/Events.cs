// Stand-in for SdlDotNet (served by no registry), written for this project on Tao.Sdl:
// the SDL 1.2 event loop and the event arguments the game reads.
using System;
using System.Collections.Concurrent;
using System.Drawing;
using SdlDotNet.Input;
using Tao.Sdl;

namespace SdlDotNet.Core
{
    public static class Events
    {
        private static bool quitRequested;

        /// <summary>
        /// Native handles whose owners were finalized; SDL is single-threaded, so they are freed on
        /// the thread that runs the loop or makes the next resource.
        /// </summary>
        private static readonly ConcurrentQueue<Action> releases = new ConcurrentQueue<Action>();

        public static event EventHandler<QuitEventArgs> Quit;
        public static event EventHandler<TickEventArgs> Tick;
        public static event EventHandler<KeyboardEventArgs> KeyboardDown;
        public static event EventHandler<KeyboardEventArgs> KeyboardUp;
        public static event EventHandler<MouseButtonEventArgs> MouseButtonDown;
        public static event EventHandler<MouseButtonEventArgs> MouseButtonUp;
        public static event EventHandler<MouseMotionEventArgs> MouseMotion;

        public static int Fps { get; set; } = 60;

        public static void QuitApplication()
        {
            quitRequested = true;
        }

        /// <summary>
        /// Delivers SDL's events and raises Tick with the milliseconds since the last Tick, at most
        /// Fps times a second, until QuitApplication is called.
        /// </summary>
        public static void Run()
        {
            quitRequested = false;
            int lastTick = Sdl.SDL_GetTicks();
            while (!quitRequested)
            {
                Sdl.SDL_Event e;
                while (!quitRequested && Sdl.SDL_PollEvent(out e) != 0)
                    Dispatch(e);
                ReleaseQueued();

                int now = Sdl.SDL_GetTicks();
                if (!quitRequested && now - lastTick >= 1000 / Math.Max(Fps, 1))
                {
                    Tick?.Invoke(null, new TickEventArgs(now - lastTick));
                    lastTick = now;
                }
                else
                {
                    Sdl.SDL_Delay(1);
                }
            }
        }

        private static void Dispatch(Sdl.SDL_Event e)
        {
            switch (e.type)
            {
                case Sdl.SDL_QUIT:
                    Quit?.Invoke(null, new QuitEventArgs());
                    break;
                case Sdl.SDL_KEYDOWN:
                case Sdl.SDL_KEYUP:
                    bool down = e.type == Sdl.SDL_KEYDOWN;
                    var key = new KeyboardEventArgs((Key)e.key.keysym.sym, (ModifierKeys)e.key.keysym.mod, down);
                    (down ? KeyboardDown : KeyboardUp)?.Invoke(null, key);
                    break;
                case Sdl.SDL_MOUSEBUTTONDOWN:
                case Sdl.SDL_MOUSEBUTTONUP:
                    bool pressed = e.type == Sdl.SDL_MOUSEBUTTONDOWN;
                    var button = new MouseButtonEventArgs((MouseButton)e.button.button, pressed, new Point(e.button.x, e.button.y));
                    (pressed ? MouseButtonDown : MouseButtonUp)?.Invoke(null, button);
                    break;
                case Sdl.SDL_MOUSEMOTION:
                    MouseMotion?.Invoke(null, new MouseMotionEventArgs(MouseMotionEventArgs.ButtonOf(e.motion.state), new Point(e.motion.x, e.motion.y)));
                    break;
            }
        }

        internal static void QueueRelease(Action release)
        {
            releases.Enqueue(release);
        }

        internal static void ReleaseQueued()
        {
            Action release;
            while (releases.TryDequeue(out release))
                release();
        }
    }

    public class QuitEventArgs : EventArgs
    {
    }

    public class TickEventArgs : EventArgs
    {
        public TickEventArgs(int ticksElapsed)
        {
            TicksElapsed = ticksElapsed;
        }

        /// <summary>
        /// Milliseconds since the previous Tick.
        /// </summary>
        public int TicksElapsed { get; private set; }
    }
}
