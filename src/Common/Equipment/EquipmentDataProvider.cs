/*
 * Loads armor and weapon templates and hands out copies of them. The static constructor runs once,
 * on first use of the class, and reads every XML file in the weapon and armor folders into two
 * static lists. The folder paths are relative to the process's current directory. GetNewWeapon and
 * GetNewArmor find a template by exact Name, clone it and set the requested Quality, so callers
 * never change the shared template.
 */
using System;
using System.Linq;

namespace Darklands.Common.Equipment
{
	public static class EquipmentDataProvider
	{
        public static WeaponList Weapons { get; set; }
        public static ArmorList Armor { get; set; }

        /// <summary>
        /// If a folder is missing or a file fails to read, the exception escapes the static
        /// constructor. It then surfaces as a TypeInitializationException on this and every later
        /// use of the class.
        /// </summary>
        static EquipmentDataProvider()
        {
            Weapons = new WeaponList();
            Armor = new ArmorList();

            ReadWeaponsFromDisk();
            ReadArmorFromDisk();
        }

        public static Weapon GetNewWeapon(string name, int quality)
        {
            // SingleOrDefault throws if two templates share the name. It returns null when none
            // matches, which leads to the exception below.
            Weapon weapon = Weapons.SingleOrDefault(w => w.Name == name);
            if (weapon == null)
            {
                throw new Exception("Weapon with name " + name + " was not found.");
            }

            weapon = (Weapon) weapon.Clone();
            weapon.Quality = quality;

            return weapon;
        }

        public static Armor GetNewArmor(string name, int quality)
        {
            Armor armor = Armor.SingleOrDefault(a => a.Name == name);
            if (armor == null)
            {
                throw new Exception("Armor with name " + name + " was not found.");
            }

            armor = (Armor)armor.Clone();
            armor.Quality = quality;

            return armor;
        }

        private static void ReadWeaponsFromDisk()
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo("Data\\Weapons");
            System.IO.FileInfo[] rgFiles = di.GetFiles("*.xml");
            foreach (System.IO.FileInfo fi in rgFiles)
            {
                Weapon w = Helpers.ReadFromXml<Weapon>(fi.FullName);
                Weapons.Add(w);
            }
        }

        private static void ReadArmorFromDisk()
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo("Data\\Armor");
            System.IO.FileInfo[] rgFiles = di.GetFiles("*.xml");
            foreach (System.IO.FileInfo fi in rgFiles)
            {
                Armor a = Helpers.ReadFromXml<Armor>(fi.FullName);
                Armor.Add(a);
            }
        }
	}
}
