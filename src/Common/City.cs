/*
 * Holds one city's names, which buildings and shops it has, shop qualities, dock data and
 * political type, as a Site whose type is City. The constructor sets placeholder names and clears
 * every flag and quality. GetCityVariables then turns the current values into a dictionary of
 * strings under keys such as CITY_NAME. CommonResources.LoadCities adds cities built from the map
 * data to the world's place list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Darklands.Common
{
    public class City : Site
    {
        public string CityName;
        public string CityShortName;
        public string InnName;
        public string RulerName;
        public string LeaderName;
        public string UniversityName;
        public string CloisterName;
        public string PawnShopName;
        public string MarketName;
        public string ChurchName;
        public string CathedralName;
        public string FortressName;
        public string TownHallName;
        public string PoliticalCenterName;
        public string SlumName;
        /// <summary>
        /// The constructor does not set this, so it stays null until assigned, and GetCityVariables
        /// then stores null under CITY_DESCRIPTION.
        /// </summary>
        public string Description;

        public bool hasChurch;
        public bool hasCloister;
        public bool hasCathedral;
        public bool hasSlums;
        public bool hasFortress;
        public bool hasTownHall;
        public bool hasPoliticalCenter;
        public bool hasDocks;
        public bool hasUniversity;
        public bool hasPawnShop;
        public bool hasArmourer;
        public bool hasSwordSmith;
        public bool hasBowyer;
        public bool hasAlchemist;
        public bool hasBlacksmith;
        public bool hasMerchant;
        public bool hasTinker;
        public bool hasClothing;

        /// <summary>
        /// Each quality pairs with the has flag of the same shop. Both start at false and 0, and
        /// GetCityVariables exports them under separate keys.
        /// </summary>
        public int qualityPawnShop;
        public int qualityArmourer;
        public int qualitySwordSmith;
        public int qualityBowyer;
        public int qualityAlchemist;
        public int qualityBlacksmith;
        public int qualityMerchant;
        public int qualityTinker;
        public int qualityClothing;

        public bool hasUnk1;
        public bool hasUnk2;
        public bool hasUnk3;

        public int hasUnk4;
        public int hasUnk5;

        public string Unk1;
        public string Unk2;
        public string Unk3;

        public int Magnificence;

        /// <summary>
        /// Dock slots start at -1, while their prices start at 0 and their destinations at null;
        /// only the destinations reach GetCityVariables.
        /// </summary>
        public int Dock1 = -1;
        public int Dock2 = -1;
        public int Dock3 = -1;
        public int Dock4 = -1;

        public int DockPrice1;
        public int DockPrice2;
        public int DockPrice3;
        public int DockPrice4;

        public string DockDestination1;
        public string DockDestination2;
        public string DockDestination3;
        public string DockDestination4;

        /// <summary>
        /// GetCityVariables reads 0 as FREE, 1 as RULED, and any other value, negative ones
        /// included, as CAPITAL.
        /// </summary>
        public int CityType;

        public int Unk6;

        public Hashtable StringVariables = new Hashtable();

        /// <summary>
        /// Description, the three Unk strings and the dock destinations are left out here, so they
        /// keep their field defaults.
        /// </summary>
        public City()
        {
            adventure = "City";
            siteType = SiteType.City;

            CityName = "GenericCity";
            CityShortName = "GnrcCty";
            InnName = "GuestHouse";
            RulerName = "Generic Saint Claus";
            LeaderName = "Generic Pres. Bush";
            UniversityName = "Generic U.";
            CloisterName = "Generic Kloister";
            PawnShopName = "Generic Pawnbroker";
            MarketName = "Generic Farmer's Market";
            ChurchName = "Generic First Catholic";
            CathedralName = "Generic Sister Mercy's";
            FortressName = "Generic Fort Hold";
            TownHallName = "Generic Town Hall";
            PoliticalCenterName = "Generic Politbeuro";
            SlumName = "Generic Ghetto Slums";

            hasChurch = false;
            hasCloister = false;
            hasCathedral = false;
            hasSlums = false;
            hasFortress = false;
            hasTownHall = false;
            hasPoliticalCenter = false;
            hasDocks = false;
            hasUniversity = false;
            hasPawnShop = false;
            hasArmourer = false;
            hasSwordSmith = false;
            hasBowyer = false;
            hasAlchemist = false;
            hasBlacksmith = false;
            hasMerchant = false;
            hasTinker = false;
            hasClothing = false;
            qualityPawnShop = 0;
            qualityArmourer = 0;
            qualitySwordSmith = 0;
            qualityBowyer = 0;
            qualityAlchemist = 0;
            qualityBlacksmith = 0;
            qualityMerchant = 0;
            qualityTinker = 0;
            qualityClothing = 0;
            hasUnk1 = false;
            hasUnk2 = false;
            hasUnk3 = false;
            hasUnk4 = 0;
            hasUnk5 = 0;
            CityType = 0;
            Unk6 = 0;
            Magnificence = 0;
            // Point.Empty is (0, 0), so a new city sits at the origin until a position is
            // assigned.
            Location = System.Drawing.Point.Empty;
            ExitPoint = System.Drawing.Point.Empty;
        }

        /// <summary>
        /// Builds a fresh dictionary on each call, so callers may change it freely. The city itself
        /// can change too, because empty town hall and slum names are filled in first.
        /// </summary>
        public Dictionary<string, string> GetCityVariables()
        {
            Dictionary<string,string> cityVariables = new Dictionary<string,string>();
            // The fallback names are written back into the fields, so they stay after the call.
            // Only an empty string triggers them, and the names must not be null because Length is
            // read.
            if (TownHallName.Length == 0)
                TownHallName = "Rathaus";
            if (SlumName.Length == 0)
                SlumName = "Wllischei";

            cityVariables["CITY_NAME"] = CityName;
            cityVariables["CITY_SHORT_NAME"] = CityShortName;
            cityVariables["CITY_DESCRIPTION"] = Description;
            cityVariables["CITY_LORD_NAME"] = LeaderName;
            cityVariables["CITY_LORD_TITLE"] = RulerName;


            cityVariables["CITY_INN"] = InnName;
            cityVariables["CITY_POLITICAL_CENTER"] = PoliticalCenterName;
            cityVariables["CITY_FORTRESS"] = FortressName;
            cityVariables["CITY_MARKETPLACE"] = MarketName;
            cityVariables["CITY_PAWNSHOP"] = PawnShopName;
            
            cityVariables["CITY_SLUM"] = SlumName;
            cityVariables["CITY_CATHEDRAL"] = CathedralName;
            cityVariables["CITY_CHURCH"] = ChurchName;
            cityVariables["CITY_CLOISTER"] = CloisterName;
            cityVariables["CITY_TOWN_HALL"] = TownHallName;
            
            cityVariables["CITY_UNIVERSITY"] = UniversityName;
            // Flags become "True" or "False" through bool.ToString.
            cityVariables["CITY_HAS_CATHEDRAL"] = hasCathedral.ToString();
            cityVariables["CITY_HAS_CHURCH"] = hasChurch.ToString();
            cityVariables["CITY_HAS_CLOISTER"] = hasCloister.ToString();
            cityVariables["CITY_HAS_DOCKS"] = hasDocks.ToString();
            
            cityVariables["CITY_HAS_FORTRESS"] = hasFortress.ToString();
            cityVariables["CITY_HAS_PAWNSHOP"] = hasPawnShop.ToString();
            cityVariables["CITY_HAS_POLITICAL_CENTER"] = hasPoliticalCenter.ToString();
            cityVariables["CITY_HAS_SLUMS"] = hasSlums.ToString();
            cityVariables["CITY_HAS_TOWN_HALL"] = hasTownHall.ToString();

            cityVariables["CITY_HAS_UNIVERSITY"] = hasUniversity.ToString();
            cityVariables["CITY_HAS_ARMOURER"] = hasArmourer.ToString();
            cityVariables["CITY_HAS_SWORDSMITH"] = hasSwordSmith.ToString();
            cityVariables["CITY_HAS_BOWYER"] = hasBowyer.ToString();
            cityVariables["CITY_HAS_ALCHEMIST"] = hasAlchemist.ToString();
            
            cityVariables["CITY_HAS_BLACKSMITH"] = hasBlacksmith.ToString();
            cityVariables["CITY_HAS_MERCHANT"] = hasMerchant.ToString();
            cityVariables["CITY_HAS_TINKER"] = hasTinker.ToString();
            cityVariables["CITY_HAS_CLOTHING"] = hasClothing.ToString();
            
            // Qualities are written as plain decimal numbers, so a shop the constructor cleared
            // shows 0.
            cityVariables["CITY_QUALITY_PAWNSHOP"] = qualityPawnShop.ToString();
            cityVariables["CITY_QUALITY_ARMOURER"] = qualityArmourer.ToString();
            cityVariables["CITY_QUALITY_SWORDSMITH"] = qualitySwordSmith.ToString();
            cityVariables["CITY_QUALITY_BOWYER"] = qualityBowyer.ToString();
            cityVariables["CITY_QUALITY_ALCHEMIST"] = qualityAlchemist.ToString();

            cityVariables["CITY_QUALITY_BLACKSMITH"] = qualityBlacksmith.ToString();
            cityVariables["CITY_QUALITY_MERCHANT"] = qualityMerchant.ToString();
            cityVariables["CITY_QUALITY_TINKER"] = qualityTinker.ToString();
            cityVariables["CITY_QUALITY_CLOTHING"] = qualityClothing.ToString();

            // For example, CityType 1 gives RULED, while 2 or 5 both give CAPITAL.
            cityVariables["CITY_TYPE_POLITICAL"] = (CityType == 0) ? "FREE" : ((CityType == 1) ? "RULED" : "CAPITAL");
            
            // Only the destinations are exported; Dock1 to Dock4 and the dock prices have no key
            // here.
            cityVariables["CITY_DOCK_DESTINATION_1"] = DockDestination1;
            cityVariables["CITY_DOCK_DESTINATION_2"] = DockDestination2;
            cityVariables["CITY_DOCK_DESTINATION_3"] = DockDestination3;
            cityVariables["CITY_DOCK_DESTINATION_4"] = DockDestination4;

            // Every pair is printed to standard output as "[key, value]" before the dictionary is
            // returned.
            foreach(KeyValuePair<string, string> kvp in cityVariables)
                Console.Out.WriteLine(kvp);

            return cityVariables;
        }
    }
}
