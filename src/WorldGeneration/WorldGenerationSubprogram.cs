/*
 * Runs the party-selection screen that comes before combat or adventure. The constructor builds a
 * menu and two button lists, then fills the available list and the characters list from every .xml
 * file in Data\Characters, and only then wires the menu clicks. The add and remove handlers move
 * the same button objects between the available list and the party list, and the party is capped
 * at four. The begin handlers map each party button back to a Character by matching its Name to
 * NickName. They then raise SubprogramFinished with the party and the subprogram to switch to.
 * Input is forwarded to InputManager, and Dispose releases the controls and the background.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Sprites;
using SdlDotNet.Input;

using Darklands.Common;
using Darklands.UI;
using Darklands.UI.Collections;
using Darklands.UI.Controls;

namespace Darklands.WorldGeneration
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated indirectly using reflection from EngineManager")]
    public class WorldGenerationSubprogram : ISubprogram
    {
        /// <summary>
        /// Every item here is disposed together in Dispose, in the order added: menu, background,
        /// available list, party list.
        /// </summary>
        private List<IDisposable> disposableItems = new List<IDisposable>();
        /// <summary>
        /// Loaded during field initialisation, before the constructor body runs, from a path
        /// relative to the working directory.
        /// </summary>
        private Surface background = new Surface(@"Data\Graphics\NewWorld.png");

        private SelectableTextButtonCollection bclAvailableHeroes;
        private SelectableTextButtonCollection bclPartyMembers;

        private Menu menu;
        private TextButton btnCreateCharacter;
        private TextButton btnAddCharacterToParty;
        private TextButton btnRemoveCharacterFromParty;
        private TextButton btnBeginBattle;
        private TextButton btnBeginAdventure;

        private bool disposed;
        /// <summary>
        /// Filled by LoadCharactersFromDisk and searched by NickName when a battle or adventure
        /// begins.
        /// </summary>
        private List<Character> characters;

        public void Draw(Surface surface)
        {
            surface.Blit(background);

            menu.Draw(surface);
            bclAvailableHeroes.Draw(surface);
            bclPartyMembers.Draw(surface);
        }

        private void InitializeSubprogram()
        {
            menu = new Menu(175, 50);
            menu.Spacing = 10;

            btnCreateCharacter = new TextButton("Create a Character");
            btnCreateCharacter.Name = "CreateCharacter";

            btnAddCharacterToParty = new TextButton("Add to the Party");
            btnAddCharacterToParty.Name = "AddToParty";

            btnRemoveCharacterFromParty = new TextButton("Delete from the Party");
            btnRemoveCharacterFromParty.Name = "DeleteFromParty";

            btnBeginBattle = new TextButton("Begin Battle!");
            btnBeginBattle.Name = "BeginBattle";

            btnBeginAdventure = new TextButton("Begin the Adventure");
            btnBeginAdventure.Name = "BeginAdventure";

            // Buttons are added to the menu in the order they should appear.
            menu.Add(btnCreateCharacter);
            menu.Add(btnAddCharacterToParty);
            menu.Add(btnRemoveCharacterFromParty);
            menu.Add(btnBeginBattle);
            menu.Add(btnBeginAdventure);

            disposableItems.Add(menu);
            disposableItems.Add(background);

            bclAvailableHeroes = new SelectableTextButtonCollection(400, 42);
            bclAvailableHeroes.Name = "AvailableList";
            disposableItems.Add(bclAvailableHeroes);

            bclPartyMembers = new SelectableTextButtonCollection(15, 15);
            bclPartyMembers.Name = "PartyList";
            disposableItems.Add(bclPartyMembers);
        }

        public event EventHandler<SubprogramFinishedEventArgs> SubprogramFinished;

        public WorldGenerationSubprogram()
        {
            // This must come first: LoadCharactersFromDisk adds buttons to bclAvailableHeroes,
            // which is still null until InitializeSubprogram creates it.
            InitializeSubprogram();
            LoadCharactersFromDisk();
            btnCreateCharacter.Click += CreateCharacterClicked;
            btnAddCharacterToParty.Click += AddCharacterToPartyClicked;
            btnRemoveCharacterFromParty.Click += RemoveCharacterFromPartyClicked;
            btnBeginBattle.Click += BeginBattleClicked;
            btnBeginAdventure.Click += BeginAdventureClicked;
        }

        public bool Update(int ticksElapsed)
        {
            // The screen has no time-driven behaviour, so it always reports true.
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void LoadCharactersFromDisk()
        {

            string charactersLocation = @"Data\Characters";

            DirectoryInfo charactersDirectory = new DirectoryInfo(charactersLocation);
            // Creating a missing folder means a first run finds no files and starts with an empty
            // available list rather than failing.
            if (!charactersDirectory.Exists)
            {
                charactersDirectory.Create();
            }

            characters = new List<Character>();

            foreach (FileInfo fileInfo in charactersDirectory.GetFiles("*.xml"))
            {
                Character character = Helpers.ReadFromXml<Character>(fileInfo.FullName);
                // The button's Name is the character's NickName, which is the only link back to
                // the Character. If two files share a NickName, the Single call in the begin
                // handlers throws.
                bclAvailableHeroes.Add(new SelectableTextButton(character.NickName) { Name = character.NickName });
                characters.Add(character);
            }
        }

        private void BeginAdventureClicked(object sender, MouseButtonEventArgs e)
        {
            List<Character> party = new List<Character>();

            foreach (SelectableTextButton item in bclPartyMembers)
            {
                // The party follows the order of the party list. Single throws if no character, or
                // more than one, has this NickName.
                party.Add(characters.Single(c => c.NickName == item.Name));
            }

            // With an empty party the click does nothing, so a battle or adventure can't start
            // without members.
            if (SubprogramFinished != null &&
                party.Count > 0)
            {
                SubprogramFinished(this, new WorldGenerationSubprogramFinishedEventArgs(party, Subprograms.Adventure));
            }
        }

        private void BeginBattleClicked(object sender, MouseButtonEventArgs e)
        {
            List<Character> party = new List<Character>();

            foreach (SelectableTextButton item in bclPartyMembers)
            {
                party.Add(characters.Single(c => c.NickName == item.Name));
            }

            if (SubprogramFinished != null &&
                party.Count > 0)
            {
                // Same as BeginAdventureClicked except the target is Combat.
                SubprogramFinished(this, new WorldGenerationSubprogramFinishedEventArgs(party, Subprograms.Combat));
            }
        }

        private void RemoveCharacterFromPartyClicked(object sender, MouseButtonEventArgs e)
        {
            if (bclPartyMembers.SelectedIndex.HasValue)
            {
                // The same button object is moved, so it keeps its Name and can still be matched
                // to its character.
                SelectableTextButton button = bclPartyMembers.GetSelectedButton();
                bclPartyMembers.Remove(button);
                bclAvailableHeroes.Add(button);
            }
        }

        private void AddCharacterToPartyClicked(object sender, MouseButtonEventArgs e)
        {
            // Does nothing when no hero is selected or the party already has four members.
            if (bclAvailableHeroes.SelectedIndex.HasValue && bclPartyMembers.Count < 4)
            {
                SelectableTextButton button = bclAvailableHeroes.GetSelectedButton();
                bclAvailableHeroes.Remove(button);
                bclPartyMembers.Add(button);
            }
        }

        private void CreateCharacterClicked(object sender, MouseButtonEventArgs e)
        {
            if (SubprogramFinished != null)
            {
                // No party is passed here; the base event args carry only the target subprogram.
                SubprogramFinished(this, new SubprogramFinishedEventArgs(Subprograms.CharacterGeneration));
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes later Dispose calls do nothing.
            if (!this.disposed)
            {
                if (disposing)
                {
                    foreach (IDisposable disposable in disposableItems)
                    {
                        disposable.Dispose();
                        // Leaves InputManager.SelectedSection null once the controls are gone; the
                        // reset runs once for each item.
                        InputManager.SelectedSection = null;
                    }
                }

                disposed = true;
            }
        }
        #region Input Handlers

        public void KeyboardHandler(object sender, KeyboardEventArgs e)
        {
            // Passes this subprogram as the sender, so InputManager works against this screen's
            // controls.
            InputManager.KeyboardHandler(this, e);
        }

        public void MouseButtonHandler(object sender, MouseButtonEventArgs e)
        {
            InputManager.MouseButtonHandler(this, e);
        }

        public void MouseMotionHandler(object sender, MouseMotionEventArgs e)
        {
            InputManager.MouseMotionHandler(this, e);
        }

        #endregion
    }

    public class WorldGenerationSubprogramFinishedEventArgs : SubprogramFinishedEventArgs
    {
        /// <summary>
        /// The characters chosen on the selection screen, handed to the next subprogram.
        /// </summary>
        private List<Character> party;

        public List<Character> Party
        {
            get { return party; }
            set { party = value; }
        }

        public WorldGenerationSubprogramFinishedEventArgs(List<Character> party, Subprograms subprogramToChangeTo)
            : base(subprogramToChangeTo)
        {
            // Each click builds a new list, so no two events share the same party list.
            Party = party;
        }
    }

}
