namespace Darklands.Combat
{
    /// <summary>
    /// InProgress until one side has no one conscious.
    /// </summary>
    public enum CombatResult
    {
        InProgress,
        Victory,
        Defeat
    }
}
