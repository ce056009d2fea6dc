namespace Darklands.CharacterGeneration
{
    /// <summary>
    /// What the character generation screen shows: the character being made and the current step.
    /// </summary>
    public class CharacterGenerationState
    {
        public OccupationCharacter DisplayCharacter { get; set; }

        public CharacterGenerationPhase CurrentPhase { get; set; }
    }
}
