namespace Darklands.Common
{
    public enum Subprograms
    {
        MainMenu,
        WorldGeneration,
        CharacterGeneration,
        Combat,
        Adventure
    }

    /// <summary>
    /// In the order of StatArray.Names.
    /// </summary>
    public enum Stat
    {
        Endurance,
        Strength,
        Agility,
        Perception,
        Intelligence,
        Charisma,
        DivineFavor
    }

    /// <summary>
    /// In the order of SkillArray.Names.
    /// </summary>
    public enum Skill
    {
        WeaponEdged,
        WeaponImpact,
        WeaponFlail,
        WeaponPolearm,
        WeaponThrowing,
        WeaponBow,
        WeaponDevice,
        Alchemy,
        Religion,
        Virtue,
        SpeakCommon,
        SpeakLatin,
        ReadWrite,
        Heal,
        Artifice,
        Stealth,
        StreetWise,
        Ride,
        WoodWise
    }

    public enum Genders
    {
        Male,
        Female
    }

    public enum Encumbrance
    {
        None,
        Light,
        Laden,
        Overloaded
    }

    /// <summary>
    /// In the order of DLCommon.DIRECTION_NAMES, which is indexed by it.
    /// </summary>
    public enum Direction
    {
        North,
        Northeast,
        East,
        Southeast,
        South,
        Southwest,
        West,
        Northwest
    }

    public enum SiteType
    {
        City
    }

    /// <summary>
    /// How dangerous a formula is to brew; the alchemy data names these.
    /// </summary>
    public enum RiskLevels
    {
        Low,
        Moderate,
        High
    }
}
