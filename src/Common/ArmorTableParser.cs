using System;
using System.IO;
using Darklands.Common.Equipment;

namespace Darklands.Common
{
	/// <summary>
	/// This parser will read and write the standard Darklands armor table file.
	/// </summary>
    public static class ArmorTableParser
    {
        /// <summary>
        /// Reads a plain armor table, one piece per line, and writes each piece to
        /// Data\Armor\&lt;Name&gt;.xml under the current directory. Fields are area, a one- or
        /// two-word name, thickness, weight, rarity and price.
        /// </summary>
        public static void Parse(FileInfo file)
        {
            //Open the diskfile
            using (StreamReader sr = new StreamReader(file.FullName))
            {
                //Read the file until we're done
                while (!sr.EndOfStream)
                {
                    //Parse each line
                    Armor armor = new Armor();
                    string line = sr.ReadLine();
                    // Blank lines, such as one at the end of the file, hold no armour.
                    if (line.Trim().Length == 0)
                        continue;
                    // Columns must be separated by exactly one space, since each extra space adds
                    // an empty entry and shifts every later field.
                    string[] lineParts = line.Split(" ".ToCharArray());

                    int thickness;
                    int fieldOffset;

                    //Handle compound '<type> Mail' types
                    if (!int.TryParse(lineParts[2], out thickness))
                    {
                        armor.DisplayName = lineParts[1] + " " + lineParts[2];
                        fieldOffset = 3;
                    }
                    else
                    {
                        armor.DisplayName = lineParts[1];
                        fieldOffset = 2;
                    }

                    armor.Area = (ArmorCoverageArea)Enum.Parse(typeof(ArmorCoverageArea), lineParts[0]);
                    // For example, display name "Chain Mail" gives "ChainMail" followed by the
                    // area's enum name. Two lines producing the same Name overwrite one file.
                    armor.Name = (armor.DisplayName.Replace(" ", string.Empty)) + armor.Area.ToString();
                    armor.Thickness = int.Parse(lineParts[fieldOffset]);
                    armor.Weight = int.Parse(lineParts[fieldOffset + 1]);
                    armor.Rarity = int.Parse(lineParts[fieldOffset + 2]);
                    armor.Price = int.Parse(lineParts[fieldOffset + 3]);

                    //Write to diskfile
                    DirectoryInfo data = new DirectoryInfo("Data\\Armor");
                    if (!data.Exists)
                    {
                        data.Create();
                    }
                    string filename = Path.Combine(data.FullName, armor.Name + ".xml");
                    Helpers.WriteToXml(armor, filename);


                }
            }
        }
    }
}
