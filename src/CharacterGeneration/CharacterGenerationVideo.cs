using System;
using System.Collections.Generic;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using Darklands.Common;
using Darklands.UI.Controls;

namespace Darklands.CharacterGeneration
{
    /// <summary>
    /// Draws the character creation screen from the display character of the given state.
    /// </summary>
    class CharacterGenerationVideo
    {
        /// <summary>
        /// The font I want to use for displaying
        /// my character stats.
        /// </summary>
        private Font font = new Font(@"Data\Fonts\lcallig.ttf", 12);

        /// <summary>
        /// Holds text lines kept apart from the buttons list.
        /// </summary>
        private List<Text> fontLines;

        /// <summary>
        /// The background video.
        /// </summary>
        Surface background;
        
        /// <summary>
        /// List of the buttons to display in the next draw
        /// iteration
        /// </summary>
        List<TextButton> displayedButtons;

        /// <summary>
        /// List of text to display during next draw cycle
        /// </summary>
        private List<Text> textElements;

        private CharacterGenerationState state;

        /// <summary>
        /// Initializes a new instance of the <see cref="CharacterGenerationVideo"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public CharacterGenerationVideo(CharacterGenerationState state)
        {
            textElements = new List<Text>();
            this.State = state;
            DisplayedButtons = new List<TextButton>();
            fontLines = new List<Text>();
            this.background = new Surface(@"Data\Graphics\CharGenBackNewer.png");
        }

        /// <summary>
        /// Gets or sets the displayed buttons.
        /// </summary>
        /// <value>The displayed buttons.</value>
        public List<TextButton> DisplayedButtons
        {
            get
            {
                if (this.displayedButtons == null)
                {
                    this.displayedButtons = new List<TextButton>();
                }
                return this.displayedButtons;
            }
            set
            {
                // Swapping lists hides the old buttons and shows the new ones; assigning the same
                // list changes nothing.
                if (this.displayedButtons != value)
                {
                    if (this.displayedButtons != null)
                    {
                        foreach (TextButton button in this.displayedButtons)
                        {
                            button.IsVisible = false;
                        }
                    }

                    // A null value throws here, after any old buttons have been hidden.
                    foreach (TextButton button in value)
                    {
                        button.IsVisible = true;
                    }

                    this.displayedButtons = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public CharacterGenerationState State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// Draws the specified surface.
        /// </summary>
        /// <param name="surface">The surface.</param>
        public void Draw(Surface surface)
        {
            // The background goes first so every element after it is drawn on top.
            surface.Blit(this.background);
            this.DrawNameAndAge(surface);

            foreach (TextButton button in this.DisplayedButtons)
            {
                button.Draw(surface);
            }
            this.DrawStatsBlock(surface);
            this.DrawSkillsBlock(surface);
            this.DrawEP(surface);

            // The overlays come last so they stay above the stat and skill blocks.
            UI.btnFormulae.Draw(surface);
            UI.btnSaints.Draw(surface);
            UI.modScrollOverlay.Draw(surface);
            UI.modNamePlateOverlay.Draw(surface);
            UI.modNicknamePlateOverlay.Draw(surface);
        }

        private void DrawEP(Surface surface)
        {
            // D2 pads to at least two digits, so 5 shows as "05"; a negative total shows its minus
            // sign.
            UI.txtEp.DisplayText = this.State.DisplayCharacter.CurrentOccupation.ExperiencePoints.ToString("D2");
            UI.txtEp.Draw(surface);
            UI.txtEpLabel.Draw(surface);
        }

        /// <summary>
        /// Draws the name and age.
        /// </summary>
        /// <param name="surface">The surface.</param>
        private void DrawNameAndAge(Surface surface)
        {
            UI.txtNickname.DisplayText = State.DisplayCharacter.Character.NickName;
            UI.txtName.DisplayText = State.DisplayCharacter.Character.FullName;
            UI.txtAge.DisplayText = State.DisplayCharacter.Character.Age.ToString("D2");
            UI.txtNickname.Draw(surface);
            UI.txtName.Draw(surface);
            UI.txtAge.Draw(surface);
            UI.txtAgeLabel.Draw(surface);
        }

        /// <summary>
        /// Draws the stats block.
        /// </summary>
        /// <param name="surface">The surface.</param>
        private void DrawStatsBlock(Surface surface)
        {
            foreach (Stat stat in Enum.GetValues(typeof(Stat)))
            {
                // Divine favor has its own text field rather than a row in the stat block.
                if (stat.Equals(Stat.DivineFavor))
                {
                    UI.txtDivineFavor.DisplayText = State.DisplayCharacter.Character.CurrentStats[stat].ToString("D2");
                }
                else
                {
                    // Each stat block entry is looked up by the stat's enum name, so the block
                    // needs an entry for every other Stat value.
                    UI.btnStatBlock[stat.ToString()].ChangeText(1, State.DisplayCharacter.Character.CurrentStats[stat].ToString("D2"));
                }
            }
            
            UI.btnStatBlock.Draw(surface);
            UI.txtDivineFavor.Draw(surface);
            UI.txtDivineFavorLabel.Draw(surface);
            UI.lstInfoBar.Draw(surface);
        }

        /// <summary>
        /// Draws the skills block.
        /// </summary>
        /// <param name="surface">The surface.</param>
        private void DrawSkillsBlock(Surface surface)
        {
            foreach (Skill skill in Enum.GetValues(typeof(Skill)))
            {
                UI.btnSkillBlock[skill.ToString()].ChangeText(1, State.DisplayCharacter.Character.Skills[skill].ToString("D2"));
                // D1 writes the automatic bonus with no padding, for example "3:", before the
                // potential bonus column.
                UI.btnSkillBlock[skill.ToString()].ChangeText(2, State.DisplayCharacter.CurrentOccupation.AutomaticSkillBonus[skill].ToString("D1") + ":");
                UI.btnSkillBlock[skill.ToString()].ChangeText(3, State.DisplayCharacter.CurrentOccupation.PotentialSkillBonus[skill].ToString("D2"));
            }

            UI.btnSkillBlock.Draw(surface);
        }
    }
}
