/*
 * Renders the adventure screen for the card in state and reports where its choices can be clicked.
 * Draw layers the faded background, one stat block per hero slot, the card text with its
 * illuminated first letter and the option lines, then the pointer, each covering the one before.
 * GetOptionAreas repeats the layout of DrawText without drawing, giving rectangles keyed by option
 * index, so the two must wrap and count lines alike. The state field must be set before Draw is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SdlDotNet;
using SdlDotNet.Core;
using SdlDotNet.Input;
using SdlDotNet.Graphics.Sprites;
using System.Drawing;
using Darklands.Common;

namespace Darklands.Adventure
{
	class AdventureVideo
	{
		public AdventureState state;

		public SdlDotNet.Graphics.Font font;
		private SdlDotNet.Graphics.Font statFont;

		private Sprite backgroundSprite;
		private Color fadeColor, textColor;

		/// <summary>
		/// Layout in screen pixels: text starts at TEXT_X, TEXT_Y and wraps at MAX_TEXT_WIDTH; each
		/// wrapped line takes LINE_HEIGHT, each '~' spacer SPACER_HEIGHT, and the first line shifts
		/// right by ILLUMINATED_TEXT_OFFSET to leave room for the capital.
		/// </summary>
		public int ILLUMINATED_X = 144;
		public int ILLUMINATED_Y = 18;
		public int ILLUMINATED_TEXT_OFFSET = 42;
		public int TEXT_X = 144;
		public int TEXT_Y = 42;
		public int LINE_HEIGHT = 20;
		public int SPACER_HEIGHT = 8;
		private int MAX_TEXT_WIDTH = 440;

		public AdventureVideo()
		{
			Mouse.ShowCursor = false;

			font = new SdlDotNet.Graphics.Font("Graphics\\Arial.ttf",16);
			statFont = new SdlDotNet.Graphics.Font("Graphics\\Arial.ttf", 16);
			statFont.Bold = true;
			
			backgroundSprite = new Sprite();

			fadeColor = Color.Black;
			textColor = Color.White;
			
			ClearBackground();
		}

		private void ClearBackground()
		{
			SdlDotNet.Graphics.Surface background = new SdlDotNet.Graphics.Surface(DLVideo.SURFACE_X, DLVideo.SURFACE_Y);

			background.Fill(Color.Black);

			backgroundSprite.Surface = background;
		}

		/// <summary>
		/// Gives a rectangle for each visible, enabled option, keyed by its index in card.options;
		/// hidden options take no lines, and disabled ones take lines but get no area. A null card
		/// yields an empty map.
		/// </summary>
		public Dictionary<int, Rectangle> GetOptionAreas(Card card)
		{
			Dictionary<int, Rectangle> areas = new Dictionary<int, Rectangle>();

			if (card == null)
				return areas;

			// spacers is never incremented here, so body text adds no spacer height; blank wrapped
			// lines are not counted, as DrawText skips them. The two must stay in step or clicks miss
			// the drawn choices.
			int lines = 0, spacers = 0;
			List<string> wtext;

			foreach (string text in card.text)
			{
				wtext = DLVideo.WordWrap(text, MAX_TEXT_WIDTH, font);
				lines += wtext.Count(line => line.Trim().Length != 0);
			}

			int optionsStart = TEXT_Y + lines * LINE_HEIGHT + spacers * SPACER_HEIGHT;

			int displayed = 0;
			int passedSpacers = 0;
			
			for (int index = 0; index < card.options.Count; index++)
			{
				Option option = card.options[index];
				wtext = DLVideo.WordWrap(option.text, MAX_TEXT_WIDTH, font);

				// Spacers count before the visibility check, so a hidden option's spacers still
				// push later ones down, as in DrawText. Example: 3 body lines, a first option of 2
				// lines, a second with one spacer: its top is 42 + 60 + 40 + 8 = 150.
				passedSpacers += option.spacers;
				if (!option.visible)
					continue;

				if (option.enabled)
				{
					// The height covers every wrapped line; DrawText adds its "..." after
					// wrapping, so both count the same lines.
					areas.Add(index, new Rectangle(
						TEXT_X,
						optionsStart + displayed * LINE_HEIGHT + passedSpacers * SPACER_HEIGHT,
						MAX_TEXT_WIDTH,
						wtext.Count * LINE_HEIGHT));
				}

				displayed += wtext.Count;
			}

			return areas;
		}

		public void Draw(SdlDotNet.Graphics.Surface surface)
		{
			DrawBackground(state.card, surface);
			DrawStatBlocks(surface);
			DrawText(state.card, surface);
			DrawMousePointer(surface);
		}

		/// <summary>
		/// A card without a background keeps the sprite and colours left by the last card that had
		/// one.
		/// </summary>
		public void DrawBackground (Card card, SdlDotNet.Graphics.Surface surface)
		{
			if (card.background != null && CommonResources.background[card.background] != null)
			{
				fadeColor = CommonResources.background[card.background].fadeColor;
				textColor = CommonResources.background[card.background].textColor;

				backgroundSprite.Surface = CommonResources.background[card.background].surface;
			}

			// Alpha rises with fadeInTime: 0 gives 64, 15 gives 64 + 191 * 15 / 30 = 159, 30 gives
			// 255.
			backgroundSprite.Alpha = (byte)(AdventureState.FADE_MIN + 
				(((AdventureState.FADE_MAX - AdventureState.FADE_MIN) * state.fadeInTime) / AdventureState.FADE_TIME));
			backgroundSprite.AlphaBlending = true;

			// Filling with fadeColor first means the translucent sprite is blended over that
			// colour.
			surface.Fill(fadeColor);
			surface.Blit(backgroundSprite);
		}

		public void DrawText (Card card, SdlDotNet.Graphics.Surface surface)
		{
			Color color_normal = textColor;
			Color color_disabled = Color.FromArgb(170, 170, 170);
			Color color_highlight = Color.FromArgb(85, 85, 253);

			int lines = 0, spacers = 0;

			List<string> wtext;
			string text;

			foreach (string paragraph in card.text)
			{
				wtext = DLVideo.WordWrap(paragraph, MAX_TEXT_WIDTH, font);

				foreach (string line in wtext)
				{
					string btext = line.Trim();

					// Blank wrapped lines are skipped and not counted, matching GetOptionAreas.
					if (btext.Length == 0)
						continue;

					// The first drawn line loses its first character whether or not an illuminated
					// image exists for it.
					if (lines == 0)
					{
						//Set aside the initial capital for an illuminated capital:
						char letter = btext[0];

						if (CommonResources.illuminated.ContainsKey(letter))
						{
							surface.Blit(CommonResources.illuminated[letter],
								new Point(ILLUMINATED_X, ILLUMINATED_Y));
						}

						btext = btext.Substring(1);
					}

					TextSprite sprite = new TextSprite(btext, font, color_normal, true,
						new Point(TEXT_X + ((lines == 0) ? (ILLUMINATED_TEXT_OFFSET) : 0), TEXT_Y + LINE_HEIGHT * lines + SPACER_HEIGHT * spacers));

					surface.Blit(sprite);

					lines++;
				}
			}

			// Options appear only once fadeInTime is 0.
			if (state.fadeInTime == 0)
			{
				int optionsStart = TEXT_Y + lines * LINE_HEIGHT + spacers * SPACER_HEIGHT;

				int displayed = 0;
				int displayedSpacers = 0;

				for (int index = 0; index < card.options.Count; index++)
				{
					Option option = card.options[index];

					displayedSpacers += option.spacers;

					if (!option.visible)
						continue;

					Color use;

					// Highlight wins over disabled colouring.
					if (state.highlightedOption == index)
						use = color_highlight;
					else if (!option.enabled)
						use = color_disabled;
					else
						use = color_normal;

					List<string> otext = DLVideo.WordWrap(option.text, MAX_TEXT_WIDTH, font);

					for (int lineIndex = 0; lineIndex < otext.Count; lineIndex++)
					{
						text = otext[lineIndex];

						// The first wrapped line gets a "..." prefix; later lines start one "..."
						// width further right, aligned with the text after it.
						int begin = TEXT_X;
						text = lineIndex == 0 ? "..." + text : text;
						begin += lineIndex == 0 ? 0 : font.SizeText("...").Width;

						TextSprite sprite = new TextSprite(text, font, use, true,
							new Point(begin, optionsStart + LINE_HEIGHT * displayed + SPACER_HEIGHT * displayedSpacers));

						surface.Blit(sprite);
						displayed++;
					}
				}
			}
		}

		public void DrawMousePointer(SdlDotNet.Graphics.Surface surface)
		{
			// Once focus is seen the flag stays false, so the pointer is then drawn only while the
			// window has focus; before that it is drawn regardless.
			if (Mouse.HasMouseFocus)
				GlobalState.neverSeenMouseFocus = false;

			if (Mouse.HasMouseFocus || GlobalState.neverSeenMouseFocus)
			{
				Point offset = new Point(0, -2);
				Point position = Mouse.MousePosition;
				surface.Blit(DLVideo.fx["hand_adventure"],
					new Point(position.X + offset.X, position.Y + offset.Y));
			}
		}

		public void DrawStatBlocks(SdlDotNet.Graphics.Surface surface)
		{
			for (int index = 0; index < GlobalState.MAX_HEROES; index++)
				DrawStatBlock(surface, GlobalState.heroes[index], index);
		}
		
		public void DrawStatBlock
				(SdlDotNet.Graphics.Surface surface, Character character, int position)
		{
			int BOX_BASE_HEIGHT = 80;

			// Each slot is a box 80 pixels tall, stacked from the top; an empty slot shows only
			// the box.
			int yOffset = position * BOX_BASE_HEIGHT;

			surface.Blit(DLVideo.fx["StatBlockLight"], new Point(0, yOffset));

			if (character == null)
				return;

			//eyeball these.
			int STATS_X = 44;
			int STATS_Y = 26 + yOffset;
			int STATS_BAR_WIDTH = 4;
			int STATS_BAR_HEIGHT = 30;
			int STATS_OFFSET = 26;
			int MODIFIERS_X = 46;
			int MODIFIERS_Y = 58 + yOffset;
			int NAME_X = 10;
			int NAME_Y = 4 + yOffset;
			
			Color color_fill = Color.FromArgb(85, 85, 255);
			Color color_endurance = Color.FromArgb(0, 170, 0);
			Color color_gold = Color.FromArgb(255, 255, 85);
			Color color_light = Color.FromArgb(192, 192, 192);

			// The leader's name and numbers are drawn in gold.
			Color textColor = (position == GlobalState.leader) ? color_gold : Color.White;

			TextSprite nameSprite = new TextSprite(character.NickName, statFont, textColor);
			surface.Blit(nameSprite, new Point(NAME_X, NAME_Y));
			// Each text sprite is made anew on every call, so its surface is disposed right after
			// blitting.
			nameSprite.Surface.Dispose();

			//draw numbers
			int stat = character.CurrentStats[Stat.Strength];
			TextSprite statSprite = new TextSprite(stat.ToString(), statFont, textColor);
			// Numbers are centred on MODIFIERS_X plus 0, 1 or 2 STATS_OFFSET by subtracting half
			// the sprite width.
			surface.Blit(statSprite, new Point(MODIFIERS_X - statSprite.Width / 2, MODIFIERS_Y));
			statSprite.Surface.Dispose();

			stat = character.CurrentStats[Stat.Endurance];
			TextSprite enduranceSprite = new TextSprite(stat.ToString(), statFont, textColor);
			surface.Blit(enduranceSprite, new Point(MODIFIERS_X - enduranceSprite.Width / 2 + STATS_OFFSET, MODIFIERS_Y));
			enduranceSprite.Surface.Dispose();

			stat = character.CurrentStats[Stat.DivineFavor];
			TextSprite divfavSprite = new TextSprite(stat.ToString(), statFont, textColor);
			surface.Blit(divfavSprite, new Point(MODIFIERS_X - divfavSprite.Width / 2 + 2 * STATS_OFFSET, MODIFIERS_Y));
			divfavSprite.Surface.Dispose();

			//draw bars
			double ratio = (double)character.CurrentStats[Stat.Strength] / character.MaximumStats[Stat.Strength];
			int filled = (int)(STATS_BAR_HEIGHT * (1.0 - ratio));

			for (int x = 0; x < STATS_BAR_WIDTH; x++)
				for (int y = 0; y < STATS_BAR_HEIGHT; y++)
					surface.Draw(new Point(STATS_X + x, STATS_Y + y), (y < filled) ? Color.White : color_fill);

			// The endurance and divine favour bars repeat this one and two STATS_OFFSET to the
			// right, in green and gold.
			ratio = (double)character.CurrentStats[Stat.Endurance] / character.MaximumStats[Stat.Endurance];
			filled = (int)(STATS_BAR_HEIGHT * (1.0 - ratio));

			for (int x = 0; x < STATS_BAR_WIDTH; x++)
				for (int y = 0; y < STATS_BAR_HEIGHT; y++)
					surface.Draw(new Point(STATS_X + STATS_OFFSET + x, STATS_Y + y), (y < filled) ? Color.White : color_endurance);

			ratio = (double)character.CurrentStats[Stat.DivineFavor] / character.MaximumStats[Stat.DivineFavor];
			filled = (int)(STATS_BAR_HEIGHT * (1.0 - ratio));

			for (int x = 0; x < STATS_BAR_WIDTH; x++)
				for (int y = 0; y < STATS_BAR_HEIGHT; y++)
					surface.Draw(new Point(STATS_X + 2 * STATS_OFFSET + x, STATS_Y + y), (y < filled) ? Color.White : color_gold);
		}
	}
}
