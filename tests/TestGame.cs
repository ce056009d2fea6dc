using System;
using System.Drawing;
using System.Reflection;
using Darklands.Common;
using SdlDotNet.Input;
using Xunit;

// SDL and the game's screens keep global state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Darklands.Tests
{
    /// <summary>
    /// Runs the program's own start-up once, in the test output folder that the build laid out,
    /// with SDL's dummy video driver: the data tables under Data\, the window, the interface
    /// pictures, backgrounds, capitals, cities and the saved party.
    /// </summary>
    internal static class TestGame
    {
        public static readonly ISubprogram FirstSubprogram;
        public static readonly string[] SavedHeroes;

        static TestGame()
        {
            Environment.SetEnvironmentVariable("SDL_VIDEODRIVER", "dummy");
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            typeof(Program).GetMethod("WriteDataToDisk", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Program program = new Program();
            FirstSubprogram = (ISubprogram)typeof(Program).GetField("subProgram", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program);
            SavedHeroes = GlobalState.heroes.ConvertAll(h => h == null ? null : h.NickName).ToArray();
            // Its button would otherwise take clicks meant for the screens under test.
            FirstSubprogram.Dispose();
        }

        public static void Start()
        {
        }

        /// <summary>
        /// A private field of a screen, such as its state, which the tests read and arrange.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static MouseButtonEventArgs Click(int x, int y, MouseButton button = MouseButton.PrimaryButton)
        {
            return new MouseButtonEventArgs(button, true, new Point(x, y));
        }

        public static MouseMotionEventArgs Move(int x, int y)
        {
            return new MouseMotionEventArgs(MouseButton.None, new Point(x, y));
        }

        public static KeyboardEventArgs Press(Key key, ModifierKeys mod = ModifierKeys.None)
        {
            return new KeyboardEventArgs(key, mod, true);
        }
    }
}
