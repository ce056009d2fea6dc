/*
 * Runs the character-creation screen as a subprogram: it keeps one shared CharacterGenerationState
 * that the video object draws from and every button handler edits. Control moves through the
 * phases NewCharacter, Childhood, ChildhoodConfiguration, OccupationSelection and
 * OccupationConfiguration. Each move goes through ChangePhase, which sets the info bar, the
 * visible menu and which of the shared stat and skill blocks takes input. Hovering a childhood or
 * occupation button previews it on the displayed character, and clicking it commits that preview.
 * The flow ends by raising SubprogramFinished, either with the finished character saved to XML or
 * with null when the player leaves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Darklands.UI.Controls;
using Darklands.Common;
using Darklands.Common.Data;
using SdlDotNet.Graphics;
using Darklands.UI;
using SdlDotNet.Input;
using Darklands.UI.Collections;
using System.Drawing;
using Darklands.CharacterGeneration.Collections;
using Darklands.CharacterGeneration.DataModel;
using Darklands.Common.Alchemy;
using Darklands.Common.Religion;
using Darklands.Common.Equipment;

namespace Darklands.CharacterGeneration
{
	public class CharacterGenerationSubprogram : ISubprogram
	{
		public event EventHandler<SubprogramFinishedEventArgs> SubprogramFinished;
		private CharacterGenerationVideo video;
		private OccupationCharacter character;
		/// <summary>
		/// Builds every fresh character, both at startup and whenever gender is changed or the
		/// character is killed.
		/// </summary>
		private CharacterFactory factory = new CharacterFactory();
		private CharacterGenerationState state = new CharacterGenerationState();
		/// <summary>
		/// Holds one button group per phase, filled once by InitializeButtons and looked up again
		/// by GetButtonsForPhase.
		/// </summary>
		private Dictionary<CharacterGenerationPhase, TextButtonCollection> buttons;
		private OccupationCollection occupations;

		public CharacterGenerationSubprogram()
		{
			// The first character is male, which matches the initial "Make him a woman" label that
			// ChangeGender toggles.
			this.character = this.factory.GenerateNewCharacter(Genders.Male);
			this.state.DisplayCharacter = this.character;
			this.buttons = new Dictionary<CharacterGenerationPhase, TextButtonCollection>();
			// Occupations are loaded only when the list is empty, so building this screen again
			// reuses what is already in memory.
			if (OccupationManager.OccupationList.Count < 1)
			{
				OccupationManager.LoadOccupationsFromDisk();
			}
			// The order here matters: the shared UI controls must exist before InitializeButtons
			// subscribes to them, and the occupation collection must be filled before the
			// occupation menu is built from it. The video must exist before ChangePhase assigns
			// its buttons.
			UI.InitializeButtons();
			this.occupations = this.InitializeOccupationCollection();
			this.InitializeButtons();
			this.video = new CharacterGenerationVideo(this.state);
			this.ChangePhase(CharacterGenerationPhase.NewCharacter);
		}

		#region ISubprogram Members

		public bool Update(int ticksElapsed)
		{
			// Does no per-tick work and always reports true; all changes happen in the input
			// handlers.
			return true;
		}

		public void Draw(Surface surface)
		{
			this.video.Draw(surface);
		}

		public void KeyboardHandler(object sender, KeyboardEventArgs e)
		{
			InputManager.KeyboardHandler(sender, e);
		}

		public void MouseButtonHandler(object sender, MouseButtonEventArgs e)
		{
			InputManager.MouseButtonHandler(sender, e);
		}

		public void MouseMotionHandler(object sender, MouseMotionEventArgs e)
		{
			InputManager.MouseMotionHandler(sender, e);
		}

		#endregion

		private void SkillKeyPressed(object sender, KeyboardEventArgs e)
		{
			// No key appears in both arrays, so a press runs at most one of the two branches. Any
			// key outside both arrays is ignored.
			Key[] plusCharacters = { Key.Equals, Key.GreaterThan, Key.RightArrow, Key.Plus, Key.KeypadPlus };
			Key[] minusCharacters = { Key.Underscore, Key.LessThan, Key.LeftArrow, Key.Minus, Key.KeypadMinus };
			if (plusCharacters.Contains(e.Key))
			{
				this.IncreaseSkill(sender);
			}
			if (minusCharacters.Contains(e.Key))
			{
				this.DecreaseSkill(sender);
			}
		}

		private void SkillClicked(object sender, MouseButtonEventArgs e)
		{
			// The left button raises the skill and the right button lowers it; other buttons do
			// nothing.
			if (e.Button == MouseButton.PrimaryButton)
			{
				this.IncreaseSkill(sender);
			}
			else if (e.Button == MouseButton.SecondaryButton)
			{
				this.DecreaseSkill(sender);
			}
		}

		private void StatKeyPressed(object sender, KeyboardEventArgs e)
		{
			Key[] plusCharacters = { Key.Equals, Key.GreaterThan, Key.RightArrow, Key.Plus, Key.KeypadPlus };
			Key[] minusCharacters = { Key.Underscore, Key.LessThan, Key.LeftArrow, Key.Minus, Key.KeypadMinus };
			if (plusCharacters.Contains(e.Key))
			{
				this.IncreaseStat(sender);
			}
			if (minusCharacters.Contains(e.Key))
			{
				this.DecreaseStat(sender);
			}
		}

		private void StatClicked(object sender, MouseButtonEventArgs e)
		{
			if (e.Button == MouseButton.PrimaryButton)
			{
				this.IncreaseStat(sender);
			}
			else if (e.Button == MouseButton.SecondaryButton)
			{
				this.DecreaseStat(sender);
			}
		}

		private void IncreaseSkill(object sender)
		{
			// The sender must be a TextButton whose Name is exactly a Skill member name. Otherwise
			// the cast or Enum.Parse throws.
			TextButton button = (TextButton)sender;
			Skill skill = (Skill)Enum.Parse(typeof(Skill), button.Name);
			this.state.DisplayCharacter.IncreaseSkill(skill);
		}

		private void DecreaseSkill(object sender)
		{
			TextButton button = (TextButton)sender;
			Skill skill = (Skill)Enum.Parse(typeof(Skill), button.Name);
			this.state.DisplayCharacter.DecreaseSkill(skill);
		}

		private void DecreaseStat(object sender)
		{
			TextButton textButton = (TextButton)sender;
			// Parses the stat from the button's Name the same way as the skill handlers, so block
			// button names must match Stat member names.
			Stat stat = (Stat)Enum.Parse(typeof(Stat), textButton.Name);
			this.state.DisplayCharacter.DecreaseStat(stat);
		}

		private void IncreaseStat(object sender)
		{
			TextButton textButton = (TextButton)sender;
			Stat stat = (Stat)Enum.Parse(typeof(Stat), textButton.Name);
			this.state.DisplayCharacter.IncreaseStat(stat);
		}

		private OccupationCollection InitializeOccupationCollection()
		{
			OccupationCollection occupations = new OccupationCollection();
			// The menu order follows the enumeration order of the manager's Values.
			foreach (Occupation occupation in OccupationManager.OccupationList.Values)
			{
				occupations.Add(occupation);
			}
			return occupations;
		}

		private void ChangeGender(object sender, MouseButtonEventArgs e)
		{
			// Each toggle replaces the displayed character with a newly generated one, so any name
			// or nickname already chosen is lost. The button text names the next toggle, not the
			// current gender.
			if (this.state.DisplayCharacter.Character.Gender.Equals(Genders.Female))
			{
				((TextButton)sender).ChangeText(0, "Make him a woman");
				this.state.DisplayCharacter = this.factory.GenerateNewCharacter(Genders.Male);
			}
			else
			{
				((TextButton)sender).ChangeText(0, "Make her a man");
				this.state.DisplayCharacter = this.factory.GenerateNewCharacter(Genders.Female);
			}
		}

		private void ChangePhase(CharacterGenerationPhase phase)
		{
			this.PopulateInfoBar(phase);
			// Takes a snapshot of the displayed character. PreviewChildhood builds each preview
			// from this snapshot rather than from the last preview, and GetButtonsForPhase
			// validates occupations against it, so it must be set before the buttons are fetched.
			this.character = this.state.DisplayCharacter;
			this.state.CurrentPhase = phase;
			this.video.DisplayedButtons = this.GetButtonsForPhase(phase);
			this.video.State = this.state;
			// Only one block takes input at a time: stats only while configuring childhood, and
			// skills only while configuring an occupation.
			if (phase.Equals(CharacterGenerationPhase.ChildhoodConfiguration))
			{
				UI.btnStatBlock.Activate();
			}
			else
			{
				UI.btnStatBlock.Deactivate();
			}

			if (phase.Equals(CharacterGenerationPhase.OccupationConfiguration))
			{
				UI.btnSkillBlock.Activate();
			}
			else
			{
				UI.btnSkillBlock.Deactivate();
			}
		}

		private void PopulateInfoBar(CharacterGenerationPhase phase)
		{
			// The bar is cleared first, so a phase without a case below shows an empty info bar.
			UI.lstInfoBar.Clear();
			switch (phase)
			{
				case CharacterGenerationPhase.NewCharacter:
					UI.lstInfoBar.Add(this.GenerateInfobarText("Select character name and gender,"));
					UI.lstInfoBar.Add(this.GenerateInfobarText("then start childhood."));
					break;
				case CharacterGenerationPhase.Childhood:
					UI.lstInfoBar.Add(this.GenerateInfobarText("Select family background."));
					break;
				case CharacterGenerationPhase.ChildhoodConfiguration:
					UI.lstInfoBar.Add(this.GenerateInfobarText("Use EPs to improve attributes"));
					UI.lstInfoBar.Add(this.GenerateInfobarText("Use arrow keys and + or - to change."));
					break;
				case CharacterGenerationPhase.OccupationSelection:
					UI.lstInfoBar.Add(this.GenerateInfobarText("Select an occupation."));
					break;
				case CharacterGenerationPhase.OccupationConfiguration:
					UI.lstInfoBar.Add(this.GenerateInfobarText("Use EPs to improve skills"));
					UI.lstInfoBar.Add(this.GenerateInfobarText("Use arrow keys and + or - to change."));
					break;
			}
		}

		private Text GenerateInfobarText(string text)
		{
			return new Text
			{
				DisplayText = text,
				GlowColor = Color.DarkGoldenrod,
				Color = Color.Black
			};
		}

		private void PreviewOccupation(object sender, MouseMotionEventArgs e)
		{
			string occupationName = ((TextButton)sender).Name;
			// Whichever occupation was hovered last becomes CurrentOccupation, and
			// OccupationSelected relies on this. An unknown name gives null, and two occupations
			// with the same name make SingleOrDefault throw.
			this.state.DisplayCharacter.CurrentOccupation = this.occupations.SingleOrDefault(o => o.Name == occupationName);
		}

		private void InitializeButtons()
		{
			// Buttons are found later by their Name. KillCharacter looks up "ChangeGender",
			// childhood buttons use the enum's ToString so Enum.Parse can map them back, and
			// occupation buttons use the occupation name as the index into this.occupations.
			// Dictionary.Add throws on a repeated phase, so this runs only once per instance.
			Point buttonCoords = new Point(150, 100);

			//New character menu
			this.buttons.Add(CharacterGenerationPhase.NewCharacter, new Menu(buttonCoords)
				{
					this.InitializeButton("BeginChildhood", "Begin Childhood", this.BeginChildhood),
					this.InitializeButton("ChangeGender", "Make him a woman", this.ChangeGender),
					this.InitializeButton("SelectName", "Select a new name", this.SelectName),
					this.InitializeButton("EnterName", "Enter a new name", this.EnterName),
					this.InitializeButton("EnterNickname", "Create a nickname", this.EnterNickname),
					this.InitializeButton("GameOptions", "Return to game options", this.Exit)
				});

			//Childhood selection menu
			ChildhoodDisplayNames displayNames = new ChildhoodDisplayNames();
			Menu childhoodMenu = new Menu(buttonCoords);
			foreach (Childhoods childhood in Enum.GetValues(typeof(Childhoods)))
			{
				// displayNames supplies the visible label, while the button Name keeps the enum
				// text for parsing.
				TextButton button = this.InitializeButton(childhood.ToString(), displayNames[childhood], this.SelectChildhood);
				button.MouseOver += this.PreviewChildhood;
				childhoodMenu.Add(button);
			}
			this.buttons.Add(CharacterGenerationPhase.Childhood, childhoodMenu);

			//Childhood end screen menu
			Menu childhoodConfigurationMenu = new Menu(buttonCoords)
			{
				this.InitializeButton("Done", "Done changing attributes", this.EndChildhoodConfiguration)
			};
			this.buttons.Add(CharacterGenerationPhase.ChildhoodConfiguration, childhoodConfigurationMenu);

			//Occupation selection menu
			Menu occupationSelectionMenu = new Menu(buttonCoords);
			foreach (Occupation occupation in this.occupations)
			{
				TextButton button = this.InitializeButton(occupation.Name, occupation.Name, this.OccupationSelected);
				button.MouseOver += this.PreviewOccupation;
				occupationSelectionMenu.Add(button);
			}
			this.buttons.Add(CharacterGenerationPhase.OccupationSelection, occupationSelectionMenu);

			//Occupation end menu
			Menu occupationConfigurationMenu = new Menu(buttonCoords)
			{
				this.InitializeButton("Next", "Go to next occupation", this.GoToNextOccupation),
				this.InitializeButton("Adventure", "Begin Adventuring", this.BeginAdventuring),
				this.InitializeButton("Kill", "Kill character", this.KillCharacter)
			};
			this.buttons.Add(CharacterGenerationPhase.OccupationConfiguration, occupationConfigurationMenu);

			//Events
			UI.btnStatBlock.MenuButtonClicked += this.StatClicked;
			UI.btnStatBlock.KeyDown += this.StatKeyPressed;
			UI.btnSkillBlock.MenuButtonClicked += this.SkillClicked;
			UI.btnSkillBlock.KeyDown += this.SkillKeyPressed;

			//Overlays
			UI.btnFormulae.Click += this.DisplayFormulae;
			UI.btnSaints.Click += this.DisplaySaints;
		}

		private void Exit(object sender, MouseButtonEventArgs e)
		{
			if (this.SubprogramFinished != null)
			{
				// A null character tells the listener that the player left without creating one.
				this.SubprogramFinished(this, new CharacterGenerationFinishedEventArgs(null));
			}
		}

		private void EnterNickname(object sender, MouseButtonEventArgs e)
		{
			// Removing before adding keeps exactly one subscription, however often the button is
			// pressed.
			UI.modNicknamePlateOverlay.NameEntered -= this.NicknameEntered;
			UI.modNicknamePlateOverlay.NameEntered += this.NicknameEntered;
			UI.modNicknamePlateOverlay.Show();
		}

		private void NicknameEntered(object sender, EventArgs e)
		{
			// Reads the text from the shared overlay when it raises NameEntered, not from the
			// event arguments.
			this.state.DisplayCharacter.Character.NickName = UI.modNicknamePlateOverlay.EnteredName;
		}

		private void EnterName(object sender, MouseButtonEventArgs e)
		{
			UI.modNamePlateOverlay.NameEntered -= this.NameEntered;
			UI.modNamePlateOverlay.NameEntered += this.NameEntered;
			UI.modNamePlateOverlay.Show();
		}

		private void NameEntered(object sender, EventArgs e)
		{
			this.state.DisplayCharacter.Character.FullName = UI.modNamePlateOverlay.EnteredName;
		}

		private void DisplaySaints(object sender, MouseButtonEventArgs e)
		{
			// Each stored saint name must match exactly one entry in ReligionDataProvider.Saints,
			// or Single throws. The list shows the saint's DisplayName.
			TextCollection displayText = new TextCollection(190, 90);
			foreach (string item in this.state.DisplayCharacter.Character.Saints)
			{
				displayText.Add(new Text
				{
					DisplayText = ReligionDataProvider.Saints.Single(s => s.Name == item).DisplayName,
					ShowDropShadow = false,
					Color = Color.Black
				});
			}
			UI.modScrollOverlay.InformationList = displayText;
			UI.modScrollOverlay.Show();
		}

		private void DisplayFormulae(object sender, MouseButtonEventArgs e)
		{
			TextCollection displayText = new TextCollection(190, 90);
			// Formulae are checked against AlchemyDataProvider the same way but shown by their
			// stored Name.
			foreach (string item in this.state.DisplayCharacter.Character.Formulae)
			{
				displayText.Add(new Text
				{
					DisplayText = AlchemyDataProvider.Formulae.Single(f => f.Name == item).Name,
					ShowDropShadow = false,
					Color = Color.Black
				});
			}
			UI.modScrollOverlay.InformationList = displayText;
			UI.modScrollOverlay.Show();
		}

		private void BeginAdventuring(object sender, MouseButtonEventArgs e)
		{
			//Apply initial equipment bonuses
			Armor armor;
			// Only Vitals and Limbs armor is equipped. A later piece for the same area replaces an
			// earlier one, and pieces for any other area are skipped.
			foreach (string armorName in this.character.CurrentOccupation.StartingArmor)
			{
				armor = EquipmentDataProvider.GetNewArmor(armorName, 25);
				switch (armor.Area)
				{
					case ArmorCoverageArea.Vitals:
						this.character.Character.VitalsArmor = armor;
						break;
					case ArmorCoverageArea.Limbs:
						this.character.Character.LimbArmor = armor;
						break;
				}
			}
			// this.character is the snapshot from the last ChangePhase, which here is the same
			// object as the displayed character.
			this.character.Character.EquipedWeapon = this.GetWeapon(this.character.Character);

			//Store finished character
			DirectoryInfo characterStore = new DirectoryInfo(@"Data\Characters");
			if (!characterStore.Exists)
			{
				characterStore.Create();
			}
			// The file name is the nickname followed by the Id, for example nickname "Hans" with
			// Id 7 gives "Hans7.xml". A character with the same nickname and Id overwrites the
			// older file.
			FileInfo storedCharacter = new FileInfo(Path.Combine(characterStore.FullName, this.character.Character.NickName + this.character.Character.Id + ".xml"));
			Helpers.WriteToXml(this.character.Character, storedCharacter.FullName);
			if (this.SubprogramFinished != null)
			{
				this.SubprogramFinished(this, new CharacterGenerationFinishedEventArgs(this.character.Character));
			}
		}

		private Weapon GetWeapon(Character character)
		{
			// Starting from WeaponEdged with a strict greater-than means ties go to the skill
			// listed earlier. For example, Edged 20, Bow 30 and Device 30 choose Bow, which gives
			// a ShortBow.
			Skill highestWeaponSkill = Skill.WeaponEdged;
			Skill[] weaponSkills = 
				{
					Skill.WeaponEdged,
					Skill.WeaponImpact,
					Skill.WeaponFlail,
					Skill.WeaponPolearm,
					Skill.WeaponThrowing,
					Skill.WeaponBow,
					Skill.WeaponDevice
				};
			foreach (Skill weaponSkill in weaponSkills)
			{
				if (character.Skills[weaponSkill] > character.Skills[highestWeaponSkill])
				{
					highestWeaponSkill = weaponSkill;
				}
			}

			switch (highestWeaponSkill)
			{
				case Skill.WeaponEdged:
					return EquipmentDataProvider.GetNewWeapon("Shortsword", 25);
				case Skill.WeaponImpact:
					return EquipmentDataProvider.GetNewWeapon("Club", 25);
				case Skill.WeaponFlail:
					return EquipmentDataProvider.GetNewWeapon("MilitaryFlail", 25);
				case Skill.WeaponPolearm:
					return EquipmentDataProvider.GetNewWeapon("ShortSpear", 25);
				case Skill.WeaponThrowing:
					return EquipmentDataProvider.GetNewWeapon("ThrowingKnife", 25);
				case Skill.WeaponBow:
					return EquipmentDataProvider.GetNewWeapon("ShortBow", 25);
				case Skill.WeaponDevice:
					return EquipmentDataProvider.GetNewWeapon("Crossbow", 25);
			}
			return null;
		}

		private void KillCharacter(object sender, MouseButtonEventArgs e)
		{
			// Resets to a new male character and restores the matching gender label, so the next
			// toggle works correctly.
			this.state.DisplayCharacter = this.factory.GenerateNewCharacter(Genders.Male);
			this.buttons[CharacterGenerationPhase.NewCharacter]["ChangeGender"].ChangeText(0, "Make him a woman");
			this.ChangePhase(CharacterGenerationPhase.NewCharacter);
			// Clears the skill selection after ChangePhase has deactivated the skill block.
			UI.btnSkillBlock.SelectedIndex = null;
		}

		private void GoToNextOccupation(object sender, MouseButtonEventArgs e)
		{
			UI.btnSkillBlock.SelectedIndex = null;
			// The finished occupation's name is pushed onto the history before a new one is
			// chosen.
			this.state.DisplayCharacter.PreviousOccupations.Push(this.state.DisplayCharacter.CurrentOccupation.Name);
			this.ChangePhase(CharacterGenerationPhase.OccupationSelection);
		}

		private void OccupationSelected(object sender, MouseButtonEventArgs e)
		{
			// The occupation applied here was set on mouse-over by PreviewOccupation.
			// this.character points to the same object, because no handler replaces
			// DisplayCharacter between the last ChangePhase and this click.
			OccupationCharacter character = this.state.DisplayCharacter;
			// Each occupation adds five years, so a character who finishes childhood at 15 is 25
			// after two occupations.
			character.Character.Age += 5;
			character.Character.Skills = SkillArray.Sum(character.Character.Skills, character.CurrentOccupation.AutomaticSkillBonus);
			character.Character.MaximumStats = StatArray.Sum(character.Character.MaximumStats, character.CurrentOccupation.StatBonus);
			// Current stats are reset to the new maximum as an independent clone. BaseSkillLevels
			// records the skills as they stand after the automatic bonus.
			character.Character.CurrentStats = (StatArray)character.Character.MaximumStats.Clone();
			character.BaseSkillLevels = (SkillArray)character.Character.Skills.Clone();
			for (int i = 0; i < character.CurrentOccupation.Formulae; i++)
			{
				// One who already knows every formula, or every saint, learns no more.
				Formula formula = AlchemyDataProvider.GetRandomFormula(this.character.Character);
				// Each formula is added before the next draw, so later draws see the formulae
				// already learned in this loop.
				if (formula != null)
					character.Character.Formulae.Add(formula.Name);
			}
			for (int i = 0; i < character.CurrentOccupation.Saints; i++)
			{
				Saint saint = ReligionDataProvider.GetRandomSaint(this.character.Character);
				if (saint != null)
					character.Character.Saints.Add(saint.Name);
			}
			// Selects the first skill before ChangePhase activates the skill block.
			UI.btnSkillBlock.SelectedIndex = 0;
			
			this.ChangePhase(CharacterGenerationPhase.OccupationConfiguration);
		}

		private void EndChildhoodConfiguration(object sender, MouseButtonEventArgs e)
		{
			UI.btnStatBlock.SelectedIndex = null;
			// The stats spent in childhood become the new maximum, cloned so that later changes to
			// the current stats do not alter it.
			this.state.DisplayCharacter.Character.MaximumStats = (StatArray)this.state.DisplayCharacter.Character.CurrentStats.Clone();
			// Leaves an empty Occupation in place until hovering an occupation button sets a real
			// one.
			this.state.DisplayCharacter.CurrentOccupation = new Occupation();
			this.ChangePhase(CharacterGenerationPhase.OccupationSelection);
		}

		private void BeginChildhood(object sender, MouseButtonEventArgs e)
		{
			this.ChangePhase(CharacterGenerationPhase.Childhood);
		}

		private void PreviewChildhood(object sender, MouseMotionEventArgs e)
		{
			Childhoods childhood = (Childhoods)Enum.Parse(typeof(Childhoods), ((TextButton)sender).Name);
			// Each hover replaces the displayed character with the childhood applied to the
			// snapshot taken when the phase began, so previews do not build on each other.
			this.state.DisplayCharacter = this.factory.ApplyChildhood(this.character, childhood);
		}

		private void SelectChildhood(object sender, MouseButtonEventArgs e)
		{
			Childhoods childhood = (Childhoods)Enum.Parse(typeof(Childhoods), ((TextButton)sender).Name);
			// The selected childhood is already on the displayed character from the last hover, so
			// this only adds the automatic bonuses and sets the age.
			this.state.DisplayCharacter.ApplyAutomaticOccupationBonuses();
			this.state.DisplayCharacter.Character.Age = 15;
			UI.btnStatBlock.SelectedIndex = 0;
			this.ChangePhase(CharacterGenerationPhase.ChildhoodConfiguration);
		}

		private TextButtonCollection GetButtonsForPhase(CharacterGenerationPhase phase)
		{
			Point coords = new Point(150, 100);

			// Returns null when no group is registered for the phase.
			TextButtonCollection buttonGroup = this.buttons.Where(b => b.Key == phase).Select(b => b.Value).SingleOrDefault();

			// A new Menu is built on every entry to OccupationSelection, holding only the
			// occupations whose Validate accepts the snapshot character. The stored group itself
			// is never filtered.
			if (phase.Equals(CharacterGenerationPhase.OccupationSelection))
			{
				Menu availableSelection = new Menu(coords);
				// Each button Name must be a key in this.occupations, which is true because
				// InitializeButtons named them after the occupations.
				availableSelection.AddRange(buttonGroup.Where(b => this.occupations[b.Name].Validate(this.character)));
				return availableSelection;
			}

			return buttonGroup;
		}

		private TextButton InitializeButton(string name, string displayText, EventHandler<MouseButtonEventArgs> clickHandler)
		{
			Text text = new Text();
			text.DisplayText = displayText;
			TextButton output = new TextButton(text);
			output.Name = name;
			// Buttons start hidden.
			output.IsVisible = false;
			// A null handler leaves the button with no click action.
			if (clickHandler != null)
			{
				output.Click += clickHandler;
			}
			return output;
		}

		private void SelectName(object sender, MouseButtonEventArgs e)
		{
			// Select a random name and take its first part as nickname.
			this.state.DisplayCharacter.Character.FullName = RandomNames.GetRandomName(this.state.DisplayCharacter.Character.Gender);
			// A name with no space becomes its own nickname in full.
			this.state.DisplayCharacter.Character.NickName = this.state.DisplayCharacter.Character.FullName.Split(" ".ToCharArray())[0];
		}

		private void Dispose(bool disposing)
		{
			// The flag makes repeat calls do nothing.
			if (this.disposed)
			{
				return;
			}
			if (disposing)
			{
				// Disposes every phase's button group, then the shared UI. The selected stat or
				// skill block and the shared name dialogs are let go first, so later screens never
				// send input to this one.
				InputManager.SelectedSection = null;
				UI.modNamePlateOverlay.NameEntered -= this.NameEntered;
				UI.modNicknamePlateOverlay.NameEntered -= this.NicknameEntered;
				foreach (TextButtonCollection collection in this.buttons.Values)
				{
					collection.Dispose();
				}
				UI.Dispose();
			}
			this.disposed = true;
		}
		public void Dispose()
		{
			this.Dispose(true);
			// Full disposal has already run, so finalization is suppressed.
			GC.SuppressFinalize(this);
		}
		private bool disposed = false;
	}
}
