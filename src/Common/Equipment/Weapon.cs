/*
 * Holds one weapon's combat and trade stats. Clone gives a member-wise copy, so a shared template
 * can be copied and given its own Quality.
 */
using System;
using System.Xml.Serialization;

namespace Darklands.Common.Equipment
{
	[Serializable]
	public class Weapon : ICloneable
	{
        public string Name { get; set; }
		public string DisplayName { get; set; }
		public WeaponCategory Category { get; set; }
		public bool IsTwoHanded { get; set; }
		public int Speed { get; set; }
		public int Penetration { get; set; }
		public int Damage { get; set; }
		public int Skill { get; set; }
		public int MinStrength { get; set; }
		public int MaxStrength { get; set; }
        public int Weight { get; set; }
        public int Rarity { get; set; }
		public int Price { get; set; }
		public int Quality { get; set; }

        public object Clone()
        {        
            // MemberwiseClone is shallow, but the int properties such as Quality are copied by
            // value, so setting them on the copy leaves the template unchanged.
            return this.MemberwiseClone();         
        }

	}
}
