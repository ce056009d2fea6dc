namespace Darklands.Combat
{
    /// <summary>
    /// The order an actor follows; the player gives these to heroes through CombatInput.
    /// </summary>
    public enum ActorCommand
    {
        None,
        Wait,
        Walk,
        Attack,
        Berserk,
        Parry,
        Vulnerable,
        Flee,
        Ranged
    }
}
