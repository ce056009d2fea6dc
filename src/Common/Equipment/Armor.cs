/*
 * Holds one armor piece's name, coverage area and numeric stats. Clone gives a shallow member-wise
 * copy, so a shared template can be copied and given its own Quality.
 */
using System;

namespace Darklands.Common.Equipment
{
    public class Armor : ICloneable
    {
        public Armor()
        {
        }

        /// <summary>
        /// Create an empty none armor.
        /// </summary>
        public Armor(ArmorCoverageArea area)
        {
            // Fills in a placeholder for an area with no armor: it is named None and weighs 1, and
            // Thickness, Rarity, Price and Quality stay at 0.
            Name = "None";
            DisplayName = "None";
            Weight = 1;
            Area = area;
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public ArmorCoverageArea Area { get; set; }
        public int Thickness { get; set; }
        public int Weight { get; set; }
        public int Rarity { get; set; }
        public int Price { get; set; }
        public int Quality { get; set; }
        public object Clone()
        {
            return this.MemberwiseClone();
        }


    }
}
