namespace Darklands.CharacterGeneration
{
    /// <summary>
    /// The family a character grows up in; occupations test it as the character's social class.
    /// </summary>
    public enum Childhoods
    {
        Nobility,
        WealthyUrban,
        TownTrades,
        CountryCrafts,
        UrbanCommoner,
        CountryCommoner
    }
}
