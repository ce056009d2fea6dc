using System;
using SdlDotNet.Graphics;
using SdlDotNet.Input;

namespace Darklands.Common
{
    /// <summary>
    /// One screen of the game. Program forwards every tick and input event to the current one, and
    /// SubprogramManager replaces and disposes it when it raises SubprogramFinished.
    /// </summary>
    public interface ISubprogram : IDisposable
    {
        event EventHandler<SubprogramFinishedEventArgs> SubprogramFinished;

        bool Update(int ticksElapsed);

        void Draw(Surface surface);

        void KeyboardHandler(object sender, KeyboardEventArgs e);

        void MouseButtonHandler(object sender, MouseButtonEventArgs e);

        void MouseMotionHandler(object sender, MouseMotionEventArgs e);
    }
}
