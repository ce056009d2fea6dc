/*
 * Loads every saint XML file from the Data\Saints folder, relative to the working directory, when
 * the class is first used, and picks random saints a character does not know yet. A missing folder
 * makes that first use throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Darklands.Common.Religion
{
    public static class ReligionDataProvider
    {
        private static Random random = new Random();
        static ReligionDataProvider()
        {
            Saints = new List<Saint>();
            ReadSaintsFromDisk();
        }
        private static List<Saint> _saints;
        public static List<Saint> Saints {
            get { return _saints; }
            set { _saints = value; }
        }

        public static Saint GetRandomSaint(Character character)
        {
            // A character who knows every saint gets none.
            if (Saints.All(s => character.Saints.Contains(s.Name)))
                return null;
            // Draws uniformly and retries by recursion until it draws a saint the character lacks;
            // the check above ensures one exists. Saints are matched by Name.
            int index = random.Next(0, Saints.Count);
            Saint saint = Saints[index];

            if (character.Saints.Contains(saint.Name))
            {
                return GetRandomSaint(character);
            }

            return saint;
        }

        private static void ReadSaintsFromDisk()
        {
            DirectoryInfo saints = new DirectoryInfo("Data\\Saints");
            FileInfo[] saintFiles = saints.GetFiles("*.xml");

            foreach (FileInfo sf in saintFiles)
            {
                Saint s = Helpers.ReadFromXml<Saint>(sf.FullName);
                Saints.Add(s);
            }
        }
    }
}
