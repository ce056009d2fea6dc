/*
 * Starts the game: it installs a crash logger, writes the Data folders if they are empty, opens
 * the window, and loads the cursors and the starting state. It then runs the SDL event loop at 60
 * frames a second. SubprogramManager owns the active screen, and Program keeps its own reference
 * in subProgram, refreshed through CurrentSubprogramChanged. Every tick and every keyboard or
 * mouse event is forwarded to that screen. Each tick updates the screen and draws it into an
 * offscreen surface, draws the custom cursor over it, then copies the result to the window.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using Tao.Sdl;
using SdlDotNet.Graphics;
using Darklands.Common;

namespace Darklands
{
	internal class Program
	{
		[STAThread]
		public static void Main()
		{
			// The handler is registered before WriteDataToDisk and the constructor run, so
			// exceptions thrown while loading data or graphics are logged as well.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			WriteDataToDisk();
			Program p = new Program();
			p.Go();
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				FileInfo errorLogFile = CreateLogFile();
				Exception ex = (Exception)e.ExceptionObject;
				// CreateText overwrites the file, so Error.log holds only the last unhandled
				// exception.
				using (StreamWriter writer = errorLogFile.CreateText())
				{
					writer.WriteLine(ex.ToString());
				}
			}
			finally
			{
				// This sits in finally so the application is asked to quit even when writing the
				// log throws.
				SdlDotNet.Core.Events.QuitApplication();
			}
		}

		private static FileInfo CreateLogFile()
		{
			FileInfo retVal = new FileInfo("Error.log");

			if (!retVal.Exists)
			{
				// Create returns an open stream; disposing it at once releases the file.
				retVal.Create().Dispose();
			}

			return retVal;
		}

		private SdlDotNet.Graphics.Surface surface, screen, mouseCursor, pausedMouseCursor;
		/// <summary>
		/// Stays true until the window first has mouse focus, so the cursor is drawn at startup
		/// before focus arrives.
		/// </summary>
		private bool neverSeenMouseFocus = true;

		Common.ISubprogram subProgram;

		SubprogramManager manager;

		public Program()
		{
			mouseCursor = new SdlDotNet.Graphics.Surface(@"Graphics\FX\hand_combat_unpaused.png");
			mouseCursor.TransparentColor = System.Drawing.Color.Magenta;
			mouseCursor.Transparent = true;

			pausedMouseCursor = new SdlDotNet.Graphics.Surface(@"Graphics\FX\hand_combat_paused.png");
			pausedMouseCursor.TransparentColor = System.Drawing.Color.Magenta;
			pausedMouseCursor.Transparent = true;

			screen = SdlDotNet.Graphics.Video.SetVideoMode(DLVideo.SURFACE_X, DLVideo.SURFACE_Y);
			surface = new SdlDotNet.Graphics.Surface(DLVideo.SURFACE_X, DLVideo.SURFACE_Y);
			SdlDotNet.Graphics.Video.WindowCaption = "Darklands Remake";

			manager = new SubprogramManager();
			manager.CurrentSubprogramChanged += manager_CurrentSubprogramChanged;

			Common.DLVideo.LoadFX();
			StartGame();
			// The manager sets its first screen inside its own constructor, before the handler
			// above is attached, so that first value has to be read here.
			subProgram = manager.CurrentSubprogram;
		}

		void manager_CurrentSubprogramChanged(object sender, EventArgs e)
		{
			subProgram = manager.CurrentSubprogram;
		}

		public void Go()
		{
			// Held keys start repeating after 400 ms and then repeat every 50 ms.
			SdlDotNet.Input.Keyboard.EnableKeyRepeat(400, 50);
			// The system pointer is hidden because DrawMouseCursor draws its own image each frame.
			SdlDotNet.Input.Mouse.ShowCursor = false;

			SdlDotNet.Core.Events.Quit += new EventHandler<SdlDotNet.Core.QuitEventArgs>(Quit);
			SdlDotNet.Core.Events.Tick += new EventHandler<SdlDotNet.Core.TickEventArgs>(Tick);
			SdlDotNet.Core.Events.KeyboardDown += new EventHandler<SdlDotNet.Input.KeyboardEventArgs>(KeyboardHandler);
			SdlDotNet.Core.Events.KeyboardUp += new EventHandler<SdlDotNet.Input.KeyboardEventArgs>(KeyboardHandler);
			SdlDotNet.Core.Events.MouseButtonDown += new EventHandler<SdlDotNet.Input.MouseButtonEventArgs>(MouseButtonHandler);
			SdlDotNet.Core.Events.MouseButtonUp += new EventHandler<SdlDotNet.Input.MouseButtonEventArgs>(MouseButtonHandler);
			SdlDotNet.Core.Events.MouseMotion += new EventHandler<SdlDotNet.Input.MouseMotionEventArgs>(MouseMotionHandler);

			SdlDotNet.Core.Events.Fps = 60;
			// Run blocks, raising Tick and the input events until Quit calls QuitApplication.
			SdlDotNet.Core.Events.Run();
		}

		void MouseMotionHandler(object sender, SdlDotNet.Input.MouseMotionEventArgs e)
		{
			subProgram.MouseMotionHandler(sender, e);
		}

		void KeyboardHandler(object sender, SdlDotNet.Input.KeyboardEventArgs e)
		{
			subProgram.KeyboardHandler(sender, e);
		}

		void MouseButtonHandler(object sender, SdlDotNet.Input.MouseButtonEventArgs e)
		{
			subProgram.MouseButtonHandler(sender, e);
		}

		void Tick(object sender, SdlDotNet.Core.TickEventArgs e)
		{
			subProgram.Update(e.TicksElapsed);
			// Order matters: the screen draws first, the cursor is drawn over it, and only then is
			// the finished frame copied to the window and shown.
			subProgram.Draw(surface);
			DrawMouseCursor(surface);

			screen.Blit(surface);
			screen.Update();
		}

		private void DrawMouseCursor(Surface surface)
		{
			if (SdlDotNet.Input.Mouse.HasMouseFocus)
				neverSeenMouseFocus = false;
			if (SdlDotNet.Input.Mouse.HasMouseFocus || neverSeenMouseFocus)
			{
				// The image is drawn two pixels above the mouse position: a mouse at (100, 50)
				// blits the cursor at (100, 48).
				Point hotSpot = new Point(0, -2);
				Point pos = SdlDotNet.Input.Mouse.MousePosition;
				// The paused cursor appears only while a combat screen reports IsPaused; every
				// other screen gets the normal one.
				if (subProgram is Combat.CombatSubprogram && (subProgram as Combat.CombatSubprogram).IsPaused)
				{
					surface.Blit(pausedMouseCursor, new Point(pos.X + hotSpot.X, pos.Y + hotSpot.Y));
				}
				else
				{
					surface.Blit(mouseCursor, new Point(pos.X + hotSpot.X, pos.Y + hotSpot.Y));
				}
			}
		}

		void Quit(object sender, SdlDotNet.Core.QuitEventArgs e)
		{
			SdlDotNet.Core.Events.QuitApplication();
		}

		private void StartGame()
		{
            GlobalState.world = new World();

            CommonResources.LoadCommonResources();

			GlobalState.heroes = new List<Common.Character>();
			// Fills MAX_HEROES slots with null, then puts new characters in the first four slots,
			// which needs MAX_HEROES to be at least 4.
			for (int i = 0; i < GlobalState.MAX_HEROES; ++i)
				GlobalState.heroes.Add(null);

			GlobalState.heroes[0] = new Common.Character();
			GlobalState.heroes[1] = new Common.Character();
			GlobalState.heroes[2] = new Common.Character();
			GlobalState.heroes[3] = new Common.Character();

			GlobalState.time = 12 * DLCommon.HOUR;

            OriginalSaveLoader.Load("Save\\DKSAVE0.SAV");
		}

        private static void WriteDataToDisk()
        {
            // Each of the four folders is created if missing and filled only while it has no
            // files, so existing data is never regenerated; emptying a folder makes the next start
            // write it again.
            DirectoryInfo occupations = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data\\Occupations"));
            DirectoryInfo weapons = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data\\Weapons"));
            DirectoryInfo armor = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data\\Armor"));
            DirectoryInfo saints = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data\\Saints"));

            // Create directory structure.
            if (!occupations.Exists)
            {
                occupations.Create();
            }

            if (occupations.GetFiles().Length < 1)
            {
                // Write out available occupations.
                FieldInfo[] occupationFields = typeof(CharacterGeneration.Occupations).GetFields();

                foreach (FieldInfo occupation in occupationFields)
                {
                    CharacterGeneration.OccupationManager.WriteOccupationDataToFile(occupation.Name);
                }
            }

            if (!weapons.Exists)
            {
                weapons.Create();
            }

            if (weapons.GetFiles().Length < 1)
            {
                // Write out weapons from text document
                Common.WeaponTableParser.Parse(new FileInfo(@"Data\darklandsWeapons.txt"));
            }

            if (!armor.Exists)
            {
                armor.Create();
            }

            if (armor.GetFiles().Length < 1)
            {
                Common.ArmorTableParser.Parse(new FileInfo(@"Data\darklandsArmor.txt"));
            }

            if (!saints.Exists)
            {
                saints.Create();
            }

            if (saints.GetFiles().Length < 1)
            {
                Common.Religion.SaintsListParser.Parse(new FileInfo(@"Religion\Data\darklandsSaints.txt"));
            }
        }


	}
}
