using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using SdlDotNet.Graphics;
using SdlDotNet.Input;
using Darklands.Common;

namespace Darklands.Adventure
{
	/// <summary>
	/// Plays the adventure of the party's current site as a series of cards. The player clicks an
	/// option; its messages follow one click at a time, then the linked card, or a battle.
	/// </summary>
	public class AdventureSubprogram : ISubprogram
	{
		private AdventureState state = new AdventureState();
		private AdventureVideo video = new AdventureVideo();

		/// <summary>
		/// The card whose options are offered; a message shows in front of it until clicked away.
		/// </summary>
		private Card page;
		private bool showingMessage;

		public event EventHandler<SubprogramFinishedEventArgs> SubprogramFinished;

		public AdventureSubprogram()
		{
			video.state = state;
			state.video = video;
			Card.state = state;
		}

		/// <summary>
		/// Loads the adventure the current site names, Data\Adventures\&lt;name&gt;.xml, and shows
		/// its first card.
		/// </summary>
		public void NewGame()
		{
			Site site = GlobalState.Site;
			XElement adventure;
			using (FileStream file = File.OpenRead(@"Data\Adventures\" + site.adventure + ".xml"))
			{
				adventure = XElement.Load(file);
			}

			state.cardLibrary = adventure.Elements("Card").ToDictionary(c => (string)c.Attribute("name"));
			City city = site as City;
			state.variables_site = (city != null) ? city.GetCityVariables() : new Dictionary<string, string>();
			state.variables_data = site.data;
			state.variables_temp = new Dictionary<string, string>();

			ShowCard(state.LoadCard((string)adventure.Element("Card").Attribute("name")), false);
		}

		/// <summary>
		/// Each new card starts bright and dims over FADE_TIME updates; its options show once the
		/// fade is over.
		/// </summary>
		public bool Update(int ticksElapsed)
		{
			if (state.fadeInTime > 0)
				state.fadeInTime--;
			return true;
		}

		public void Draw(Surface surface)
		{
			video.Draw(surface);
		}

		public void KeyboardHandler(object sender, KeyboardEventArgs e)
		{
		}

		public void MouseButtonHandler(object sender, MouseButtonEventArgs e)
		{
			if (!e.ButtonPressed || e.Button != MouseButton.PrimaryButton)
				return;

			if (!showingMessage)
			{
				int option = OptionAt(e.Position);
				if (option < 0)
					return;
				state.card.options[option].Activate(state);
			}

			Advance();
		}

		public void MouseMotionHandler(object sender, MouseMotionEventArgs e)
		{
			state.highlightedOption = OptionAt(e.Position);
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Shows the next queued message; with none left, starts the battle, shows the linked
		/// card, or goes back from the messages to the card they came from.
		/// </summary>
		private void Advance()
		{
			if (state.messages.Count > 0)
			{
				ShowCard(state.messages.Dequeue(), true);
			}
			else if (state.enterCombat)
			{
				if (SubprogramFinished != null)
					SubprogramFinished(this, new SubprogramFinishedEventArgs(Subprograms.Combat));
			}
			else if (state.readyToAdvance)
			{
				state.readyToAdvance = false;
				ShowCard(state.nextCard, false);
			}
			else if (showingMessage)
			{
				ShowCard(page, false);
			}
		}

		private void ShowCard(Card card, bool message)
		{
			state.card = card;
			showingMessage = message;
			if (!message)
				page = card;
			state.fadeInTime = AdventureState.FADE_TIME;
			state.highlightedOption = -1;
		}

		/// <summary>
		/// The index of the enabled option under the point, or -1; options can be picked only
		/// once they are shown.
		/// </summary>
		private int OptionAt(Point point)
		{
			if (showingMessage || state.fadeInTime > 0)
				return -1;

			foreach (KeyValuePair<int, Rectangle> area in video.GetOptionAreas(state.card))
			{
				if (area.Value.Contains(point))
					return area.Key;
			}

			return -1;
		}
	}
}
