using Darklands.Common;

namespace Darklands.CharacterGeneration
{
    /// <summary>
    /// Class Describing Arguments Passed on the event that
    /// character generation has Concluded.
    /// </summary>
    public class CharacterGenerationFinishedEventArgs : SubprogramFinishedEventArgs
    {
        /// <summary>
        /// Gets or sets the generated character.
        /// </summary>
        /// <value>The generated character.</value>
        public Character GeneratedCharacter { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CharacterGenerationFinishedEventArgs"/> class.
        /// </summary>
        /// <param name="generatedCharacter">The generated character.</param>
        public CharacterGenerationFinishedEventArgs(Character generatedCharacter) : base(Subprograms.MainMenu)
        {
            // The base sends control back to the main menu; the finished character travels with
            // the event.
            this.GeneratedCharacter = generatedCharacter;
        }
    }
}
