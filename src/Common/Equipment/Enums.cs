namespace Darklands.Common.Equipment
{
    /// <summary>
    /// The body area an armour piece covers; CombatCalculator rolls 0 or 1 for the area hit.
    /// </summary>
    public enum ArmorCoverageArea
    {
        Vitals = 0,
        Limbs = 1
    }

    /// <summary>
    /// Also the category header lines of the weapons table.
    /// </summary>
    public enum WeaponCategory
    {
        Edged,
        Impact,
        Flail,
        Polearm,
        Thrown,
        Bow,
        MissileDevice
    }
}
