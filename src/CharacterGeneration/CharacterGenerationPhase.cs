namespace Darklands.CharacterGeneration
{
    /// <summary>
    /// The steps of character generation, in the order the player goes through them.
    /// </summary>
    public enum CharacterGenerationPhase
    {
        NewCharacter,
        Childhood,
        ChildhoodConfiguration,
        OccupationSelection,
        OccupationConfiguration
    }
}
