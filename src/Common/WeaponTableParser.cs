/*
 * Converts a space-separated weapon table into one XML file per weapon under Data\Weapons. A line
 * with fewer than three tokens names a WeaponCategory that applies to the rows after it. Every
 * other row gives a one- or two-word name and eight stats.
 */
using System;
using System.IO;
using Darklands.Common.Equipment;
using System.Xml.Serialization;

namespace Darklands.Common
{
    public static class WeaponTableParser
    {
        public static void Parse(FileInfo file)
        {
            using (StreamReader reader = new StreamReader(file.FullName))
            {
                // Rows that come before the first category line are filed as Edged.
                WeaponCategory currentCategory = WeaponCategory.Edged;

                while (!reader.EndOfStream)
                {                                        
                    Weapon weapon = new Weapon();

					string nextLine = reader.ReadLine();
                    // Blank lines, such as one at the end of the file, hold no weapon.
                    if (nextLine.Trim().Length == 0)
                        continue;
					// The line is split on single spaces, so doubled spaces give empty tokens that
					// int.Parse rejects.
					string[] splitLine = nextLine.Split(" ".ToCharArray());

                    if (splitLine.Length < 3)
                    {
                        // Enum.Parse here is case-sensitive and throws for a name that is not a
                        // WeaponCategory member.
                        currentCategory = (WeaponCategory)Enum.Parse(typeof(WeaponCategory), splitLine[0]);

                        continue;
                    }

                    int numTest;
                    int statStart;

                    // A numeric second token means a one-word name; otherwise the name takes two
                    // tokens, so a three-word name would shift every stat. For "Axe 3 4 5 6 10-15
                    // 8 2 30", the stats start at token 1.
                    if (int.TryParse(splitLine[1], out numTest))
                    {
                        weapon.DisplayName = splitLine[0];

                        statStart = 1;
                    }
                    else
                    {
                        weapon.DisplayName = splitLine[0] + " " + splitLine[1];
                        
                        statStart = 2;
                    }

                    if (weapon.DisplayName.EndsWith("2H"))
                    {
                        weapon.IsTwoHanded = true;

                        // TrimEnd strips any trailing '2' and 'H' characters, so "Great Axe2H"
                        // becomes "Great Axe" and Name becomes "GreatAxe".
                        weapon.DisplayName = weapon.DisplayName.TrimEnd("2H".ToCharArray());
                    }

                    weapon.Name = weapon.DisplayName.Replace(" ", string.Empty);

                    weapon.Speed = int.Parse(splitLine[statStart]);
                    weapon.Penetration = int.Parse(splitLine[statStart + 1]);
                    weapon.Damage = int.Parse(splitLine[statStart + 2]);
                    weapon.Skill = int.Parse(splitLine[statStart + 3]);

                    // Strength is given as a range such as "10-15", which sets the minimum to 10
                    // and the maximum to 15.
                    string[] strRequirements = splitLine[statStart + 4].Split("-".ToCharArray());

                    weapon.MinStrength = int.Parse(strRequirements[0]);
                    weapon.MaxStrength = int.Parse(strRequirements[1]);
                    weapon.Weight = int.Parse(splitLine[statStart + 5]);
                    weapon.Rarity = int.Parse(splitLine[statStart + 6]);
                    weapon.Price = int.Parse(splitLine[statStart + 7]);

                    weapon.Category = currentCategory;

                    var directory = new DirectoryInfo("Data\\Weapons");

                    if (!directory.Exists)
                    {
                        directory.Create();
                    }

                    var filePath = Path.Combine(directory.FullName, weapon.Name + ".xml");

                    Helpers.WriteToXml(weapon, filePath);
                }
            }
        }
    }
}
