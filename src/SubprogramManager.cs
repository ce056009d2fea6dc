/*
 * Decides which screen follows the current one. Each screen it creates is subscribed to
 * SubprogramFinished, and that handler picks the next screen from the finishing screen's type and,
 * for some types, from the requested target. Every assignment to CurrentSubprogram raises
 * CurrentSubprogramChanged, which Program uses to redirect ticks and input. After the replacement
 * is installed, the finished screen is unsubscribed and disposed.
 */
using System;
using System.Collections.Generic;
using Darklands.Common;
using Darklands.CharacterGeneration;
using Darklands.WorldGeneration;
using Darklands.Combat;
using Darklands.Adventure;

namespace Darklands
{
	/// <summary>
	/// Manages subprogram switchover; i.e. determines what to switch to next when 
	/// one finishes, etc.
	/// </summary>
	internal class SubprogramManager
	{
		public event EventHandler CurrentSubprogramChanged;

		private ISubprogram _currentSubprogram;

		public ISubprogram CurrentSubprogram
		{
			get { return _currentSubprogram; }
			set 
			{ 
				// The event fires on every assignment, even when the same instance is assigned
				// again.
				_currentSubprogram = value;
				if (CurrentSubprogramChanged != null)
				{
					CurrentSubprogramChanged(this, EventArgs.Empty);
				}
			}
		}

        /// <summary>
        /// Collects each character that character generation hands back.
        /// </summary>
        private List<Character> party = new List<Character>();
		
		public SubprogramManager()
		{
			// This is set inside the constructor, so CurrentSubprogramChanged has no listener yet
			// for this first screen.
			CurrentSubprogram = new MainMenuSubprogram();
			CurrentSubprogram.SubprogramFinished += new EventHandler<SubprogramFinishedEventArgs>(SubprogramFinished);
		}

        /// <summary>
        /// Called when a subprogram is finished and is ready to be replaced with 
        /// new program.  This method takes all prior program's state and 
        /// initializes the next program with it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		void SubprogramFinished(object sender, SubprogramFinishedEventArgs e)
		{
            // The sender must be the finishing screen; the branches below test its type rather
            // than CurrentSubprogram, which they replace.
            ISubprogram prevSubprog = (ISubprogram)sender;

            if (prevSubprog is CharacterGeneration.CharacterGenerationSubprogram)
            {
                // Character generation must finish with CharacterGenerationFinishedEventArgs; any
                // other args make the as-cast null and the next line throw.
                CharacterGenerationFinishedEventArgs chargenArgs = e as CharacterGenerationFinishedEventArgs;

                if (chargenArgs.GeneratedCharacter != null)
                    party.Add(chargenArgs.GeneratedCharacter);

                CurrentSubprogram = new WorldGeneration.WorldGenerationSubprogram();
                CurrentSubprogram.SubprogramFinished += SubprogramFinished;
            }

            // Combat always returns to world generation, whatever target the args request.
            if (prevSubprog is CombatSubprogram)
            {
                CurrentSubprogram = new WorldGeneration.WorldGenerationSubprogram();
                CurrentSubprogram.SubprogramFinished += SubprogramFinished;
            }

            // An adventure finishes only to start a battle, fought by the party.
            if (prevSubprog is AdventureSubprogram)
            {
                // Only the occupied hero slots go into battle.
                CurrentSubprogram = new CombatSubprogram(GlobalState.heroes.FindAll(h => h != null));
                CurrentSubprogram.SubprogramFinished += SubprogramFinished;
            }

			if (prevSubprog is WorldGenerationSubprogram)
			{
				// Needed only by the Combat and Adventure cases, which read its Party.
				WorldGenerationSubprogramFinishedEventArgs worldgenArgs = e as WorldGenerationSubprogramFinishedEventArgs;

                switch (e.SubprogramToChangeTo)
                {
                    case Subprograms.CharacterGeneration:
                        CurrentSubprogram = new Darklands.CharacterGeneration.CharacterGenerationSubprogram();
                        CurrentSubprogram.SubprogramFinished += SubprogramFinished;
                        break;
                    case Subprograms.Combat:
                        CurrentSubprogram = new Darklands.Combat.CombatSubprogram(worldgenArgs.Party);
                        CurrentSubprogram.SubprogramFinished += SubprogramFinished;
                        break;
                    case Subprograms.MainMenu:
                        CurrentSubprogram = new MainMenuSubprogram();
                        CurrentSubprogram.SubprogramFinished += SubprogramFinished;
                        break;
                    case Subprograms.Adventure:
                        // Change heroes list over to the new party.
                        GlobalState.heroes.Clear();
                        foreach (Character c in worldgenArgs.Party)
                        {
                            GlobalState.heroes.Add(c);
                        }

                        int heroesCount = GlobalState.heroes.Count;

                        // Pad the list with null entries up to the full
                        // party size.
                        if (heroesCount < GlobalState.MAX_HEROES)
                        {
                            for (int i = 0; i < GlobalState.MAX_HEROES - heroesCount; ++i)
                            {
                                GlobalState.heroes.Add(null);
                            }
                        }

                        AdventureSubprogram subprog = new AdventureSubprogram();
                        // NewGame runs before the assignment, so listeners of
                        // CurrentSubprogramChanged get a screen that is already set up.
                        subprog.NewGame();
                        CurrentSubprogram = subprog;
                        CurrentSubprogram.SubprogramFinished += SubprogramFinished;
                        break;
                }
			}

            // The main menu can ask for world generation, character generation, a combat with no
            // party given, or the main menu again.
            if (prevSubprog is MainMenuSubprogram)
            {
                switch (e.SubprogramToChangeTo)
                {
                    case Subprograms.WorldGeneration:
                        CurrentSubprogram = new Darklands.WorldGeneration.WorldGenerationSubprogram();
                        CurrentSubprogram.SubprogramFinished += SubprogramFinished;
                        break;
                    case Subprograms.CharacterGeneration:
                        CurrentSubprogram = new Darklands.CharacterGeneration.CharacterGenerationSubprogram();
                        CurrentSubprogram.SubprogramFinished += SubprogramFinished;
                        break;
                    case Subprograms.Combat:
                        CurrentSubprogram = new Darklands.Combat.CombatSubprogram();
                        CurrentSubprogram.SubprogramFinished += SubprogramFinished;
                        break;
                    case Subprograms.MainMenu:
                        CurrentSubprogram = new MainMenuSubprogram();
                        CurrentSubprogram.SubprogramFinished += SubprogramFinished;
                        break;
                }
            }

			// This runs after the replacement is installed; detaching first keeps any later event
			// from the disposed screen from reaching this handler.
			prevSubprog.SubprogramFinished -= SubprogramFinished;
			prevSubprog.Dispose();
		}
	}
}
