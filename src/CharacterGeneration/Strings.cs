/*
 * Fixed strings for character generation: occupation display names, armor keys and the readable
 * labels of childhood backgrounds. Occupations and ArmorStrings hold only constants, so their
 * values are compiled into every caller. ChildhoodDisplayNames turns a Childhoods value into its
 * label through an instance indexer. For example, new
 * ChildhoodDisplayNames()[Childhoods.TownTrades] gives "Town Trades Family".
 */
namespace Darklands.CharacterGeneration
{
    /// <summary>
    /// The values are human-readable names and can differ from the constant names. NobleHeir is
    /// "Noble Heir" and NoviceMonkNun is "Novice Monk/Nun", so code comparing against stored
    /// occupation names must use these values, not the identifiers.
    /// </summary>
    public class Occupations
    {
        public const string Recruit = "Recruit";
        public const string Soldier = "Soldier";
        public const string Veteran = "Veteran";
        public const string Captain = "Captain";
        public const string Hunter = "Hunter";
        public const string Bandit = "Bandit";
        public const string Peasant = "Peasant";
        public const string Schulz = "Schulz";
        public const string NobleHeir = "Noble Heir";
        public const string Courtier = "Courtier";
        public const string Knight = "Knight";
        public const string ManorialLord = "Manorial Lord";
        public const string Hermit = "Hermit";
        /// <summary>
        /// The value contains a slash and spaces, so it cannot double as a file name or identifier
        /// without escaping.
        /// </summary>
        public const string NoviceMonkNun = "Novice Monk/Nun";
        public const string MonkNun = "Monk/Nun";
        public const string Friar = "Friar";
        public const string Priest = "Priest";
        public const string Abbot = "Abbot";
        public const string Bishop = "Bishop";
        public const string Oblate = "Oblate";
        public const string Student = "Student";
        public const string Clerk = "Clerk";
        public const string Physician = "Physician";
        public const string Professor = "Professor";
        public const string Alchemist = "Alchemist";
        public const string MasterAlchemist = "Master Alchemist";
        public const string Vagabond = "Vagabond";
        public const string Peddler = "Peddler";
        public const string LocalTrader = "Local Trader";
        public const string TravellingMerchant = "Travelling Merchant";
        public const string MerchantProprietor = "Merchant Proprietor";
        public const string Laborer = "Laborer";
        public const string ApprenticeCraftsman = "Apprentice Craftsman";
        public const string JourneymanCraftsman = "Journeyman Craftsman";
        public const string MasterCraftsman = "Master Craftsman";
        public const string Thief = "Thief";
        public const string Swindler = "Swindler";
    }

    /// <summary>
    /// Each armor material has exactly two keys, one for Vitals and one for Limbs. Every value is
    /// identical to its constant name, so PlateVitals is "PlateVitals". The Vitals key of a
    /// material is its name followed by "Vitals", and the Limbs key its name followed by "Limbs".
    /// </summary>
    public class ArmorStrings
    {
        public const string PlateVitals = "PlateVitals";
        public const string PlateLimbs = "PlateLimbs";

        public const string BrigandineVitals = "BrigandineVitals";
        public const string BrigandineLimbs = "BrigandineLimbs";

        public const string ChainmailVitals = "ChainmailVitals";
        public const string ChainmailLimbs = "ChainmailLimbs";

        public const string ScaleVitals = "ScaleVitals";
        public const string ScaleLimbs = "ScaleLimbs";

        public const string CuirbouilliVitals = "CuirbouilliVitals";
        public const string CuirbouilliLimbs = "CuirbouilliLimbs";

        public const string StuddedLeatherVitals = "StuddedLeatherVitals";
        public const string StuddedLeatherLimbs = "StuddedLeatherLimbs";

        public const string LeatherVitals = "LeatherVitals";
        public const string LeatherLimbs = "LeatherLimbs";

        public const string PaddedVitals = "PaddedVitals";
        public const string PaddedLimbs = "PaddedLimbs";
    }

    public class ChildhoodDisplayNames
    {
        /// <summary>
        /// Maps six Childhoods values to their labels. Any value not listed, such as an integer
        /// cast to Childhoods, returns null instead of throwing, so callers that display the result
        /// must handle null.
        /// </summary>
        public string this[Childhoods childhood]
        {
            get 
            {
                switch (childhood)
                {
                    case Childhoods.Nobility:
                        return "Nobility";
                    case Childhoods.WealthyUrban:
                        return "Wealthy Urban Family";
                    case Childhoods.TownTrades:
                        return "Town Trades Family";
                    case Childhoods.CountryCrafts:
                        return "Country Crafts Family";
                    // The urban and country commoner labels are plural ("Urban Commoners"), unlike
                    // the enum member names.
                    case Childhoods.UrbanCommoner:
                        return "Urban Commoners";
                    case Childhoods.CountryCommoner:
                        return "Country Commoners";
                    default:
                        return null;
                }
            }
        }
    }
}
