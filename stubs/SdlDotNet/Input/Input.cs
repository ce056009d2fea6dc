// Stand-in for SdlDotNet (served by no registry), written for this project on Tao.Sdl:
// keys, mouse buttons and the input event arguments the game reads.
using System;
using System.Drawing;
using Tao.Sdl;

namespace SdlDotNet.Input
{
    /// <summary>
    /// SDL 1.2 key symbols; keys the game does not name still arrive as their numeric value.
    /// </summary>
    public enum Key
    {
        Backspace = 8, Return = 13, Escape = 27, Space = 32, Plus = 43, Minus = 45,
        One = 49, Two = 50, Three = 51, Four = 52, Five = 53,
        LessThan = 60, Equals = 61, GreaterThan = 62, Underscore = 95,
        A = 97, B = 98, F = 102, H = 104, P = 112, V = 118, W = 119,
        KeypadMinus = 269, KeypadPlus = 270,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }

    [Flags]
    public enum ModifierKeys
    {
        None = 0,
        LeftShift = Sdl.KMOD_LSHIFT,
        RightShift = Sdl.KMOD_RSHIFT
    }

    public enum MouseButton
    {
        None = 0,
        PrimaryButton = Sdl.SDL_BUTTON_LEFT,
        SecondaryButton = Sdl.SDL_BUTTON_RIGHT
    }

    public class KeyboardEventArgs : EventArgs
    {
        /// <summary>
        /// The letter keys in the order of their rows on a US QWERTY keyboard, whose hardware
        /// scancodes start at 16, 30 and 44.
        /// </summary>
        private static readonly string[] qwertyRows = { "qwertyuiop", "asdfghjkl", "zxcvbnm" };
        private static readonly int[] rowScancodes = { 16, 30, 44 };

        public KeyboardEventArgs(Key key, ModifierKeys mod, bool down)
        {
            Key = key;
            Mod = mod;
            Down = down;
        }

        public Key Key { get; private set; }
        public ModifierKeys Mod { get; private set; }
        public bool Down { get; private set; }

        /// <summary>
        /// The unshifted character the key types, or empty for keys that type none.
        /// </summary>
        public string KeyboardCharacter
        {
            get { return (int)Key >= 32 && (int)Key < 127 ? ((char)Key).ToString() : string.Empty; }
        }

        /// <summary>
        /// The key's US QWERTY hardware scancode (Space is 57); 0 for keys outside the letter rows.
        /// </summary>
        public int Scancode
        {
            get
            {
                if (Key == Key.Space)
                    return 57;
                for (int row = 0; row < qwertyRows.Length; row++)
                {
                    int column = qwertyRows[row].IndexOf(KeyboardCharacter, StringComparison.Ordinal);
                    if (KeyboardCharacter.Length == 1 && column >= 0)
                        return rowScancodes[row] + column;
                }
                return 0;
            }
        }
    }

    public class MouseButtonEventArgs : EventArgs
    {
        public MouseButtonEventArgs(MouseButton button, bool pressed, Point position)
        {
            Button = button;
            ButtonPressed = pressed;
            Position = position;
        }

        public MouseButton Button { get; private set; }
        public bool ButtonPressed { get; private set; }
        public Point Position { get; private set; }
        public int X { get { return Position.X; } }
        public int Y { get { return Position.Y; } }
    }

    public class MouseMotionEventArgs : EventArgs
    {
        public MouseMotionEventArgs(MouseButton button, Point position)
        {
            Button = button;
            Position = position;
        }

        /// <summary>
        /// The button held during the motion, or None.
        /// </summary>
        public MouseButton Button { get; private set; }
        public bool ButtonPressed { get { return Button != MouseButton.None; } }
        public Point Position { get; private set; }

        internal static MouseButton ButtonOf(byte state)
        {
            if ((state & 1) != 0) return MouseButton.PrimaryButton;
            if ((state & 4) != 0) return MouseButton.SecondaryButton;
            return MouseButton.None;
        }
    }

    public static class Mouse
    {
        public static bool ShowCursor
        {
            set { Sdl.SDL_ShowCursor(value ? Sdl.SDL_ENABLE : Sdl.SDL_DISABLE); }
        }

        public static bool HasMouseFocus
        {
            get { return (Sdl.SDL_GetAppState() & Sdl.SDL_APPMOUSEFOCUS) != 0; }
        }

        public static Point MousePosition
        {
            get
            {
                int x, y;
                Sdl.SDL_GetMouseState(out x, out y);
                return new Point(x, y);
            }
        }
    }

    public static class Keyboard
    {
        /// <summary>
        /// Held keys repeat after delay milliseconds, then every rate milliseconds.
        /// </summary>
        public static void EnableKeyRepeat(int delay, int rate)
        {
            Sdl.SDL_EnableKeyRepeat(delay, rate);
        }
    }
}
