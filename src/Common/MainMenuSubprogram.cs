/*
 * Shows the main menu. Each frame it blits a background image and then a Menu holding a single
 * text button, and a click on that button raises SubprogramFinished asking for world generation.
 * Keyboard and mouse events are passed on to UI.InputManager, Update does no work, and Dispose
 * releases the menu and the background surface once.
 */
using System;
using SdlDotNet.Graphics;
using System.Drawing;
using SdlDotNet.Input;
using SdlDotNet.Graphics.Sprites;
using Darklands.WorldGeneration;
using Darklands.CharacterGeneration;
using Darklands.Adventure;
using Darklands.UI.Controls;

namespace Darklands.Common 
{
	internal class MainMenuSubprogram : ISubprogram, IUpdateable, IDisposable
	{
		public MainMenuSubprogram()
		{
			TextButton btnNewWorld = new TextButton("Create a New World");
			// The button is wired to CreateNewWorldClick, so a click asks the listener to switch
			// to world generation.
			btnNewWorld.Click += new EventHandler<MouseButtonEventArgs>(CreateNewWorldClick);

			menu.Spacing = 20;
			menu.Add(btnNewWorld);
		}

		void CombatClick(object sender, MouseButtonEventArgs e)
		{
			// The null check skips raising the event when nobody has subscribed; SubprogramManager
			// subscribes right after it constructs this screen.
			if (SubprogramFinished != null)
			{
				SubprogramFinished(this, new SubprogramFinishedEventArgs(Subprograms.Combat));
			}
		}

		void CreateNewWorldClick(object sender, MouseButtonEventArgs e)
		{
			if (SubprogramFinished != null)
			{
				SubprogramFinished(this, new SubprogramFinishedEventArgs(Subprograms.WorldGeneration));
			}
		}

		public bool Update(int ticksElapsed)
		{
			// Nothing animates here, so Update always reports true.
			return true;
		}

		private SdlDotNet.Graphics.Surface background = new SdlDotNet.Graphics.Surface(@"Data\Graphics\MainMenu.png");

		private Menu menu = new Menu(new Point(250, 200));

		public void Draw(SdlDotNet.Graphics.Surface surface)
		{
			// The background goes first so that the menu is drawn on top of it.
			surface.Blit(background);
			menu.Draw(surface);
		}

		public void KeyboardHandler(object sender, KeyboardEventArgs e)
		{
			UI.InputManager.KeyboardHandler(sender, e);
		}

		public void MouseButtonHandler(object sender, MouseButtonEventArgs e)
		{
			UI.InputManager.MouseButtonHandler(sender, e);
		}

		public void MouseMotionHandler(object sender, MouseMotionEventArgs e)
		{
			UI.InputManager.MouseMotionHandler(sender, e);
		}

		public event EventHandler<SubprogramFinishedEventArgs> SubprogramFinished;

		/// <summary>
		/// The flag makes repeated Dispose calls dispose the menu and the background surface only
		/// once.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposed) return;
			if (disposing)
			{
				menu.Dispose();
				background.Dispose();
			}
			disposed = true;
		}

		bool disposed;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
