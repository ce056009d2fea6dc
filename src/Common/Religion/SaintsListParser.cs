/*
 * Converts a text list of saints, one per line, into one XML file per saint under Data\Saints.
 * Each nonblank line is split into a name before '[', a bracketed list of virtue, divine favor
 * range and chance, and an effect after ']:'. The parsed values are then written out by
 * Helpers.WriteToXml.
 */
using System;
using System.IO;

namespace Darklands.Common.Religion
{
    public static class SaintsListParser
    {
        public static void Parse(FileInfo file)
        {
            using (StreamReader reader = new StreamReader(file.FullName))
            {
                var textInfo = System.Globalization.CultureInfo.InvariantCulture.TextInfo;

                while (!reader.EndOfStream)
                {
                    Saint saint = new Saint();

                    string nextLine = reader.ReadLine();
                    // Blank lines, such as one at the end of the file, hold no saint.
                    if (nextLine.Trim().Length == 0)
                        continue;
                    string[] stats = nextLine.Split("[".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    saint.DisplayName = textInfo.ToTitleCase(stats[0].Trim().ToLower());
                    // TrimStart removes any leading 'S', 't' and '.' characters rather than the
                    // exact prefix. So "St. Anne" becomes " Anne", and the file name keeps that
                    // leading space.
                    saint.Name = textInfo.ToTitleCase(saint.DisplayName.TrimStart("St.".ToCharArray()).ToLower());

                    // Splitting on ']' and ':' as single characters leaves the stats and the
                    // effect. An effect that contains either character keeps only its first piece.
                    string[] statsAndEffect = stats[1].Split("]:".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    string[] statDetails = statsAndEffect[0].Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    // Stats read like "12v, 3-10df, 5%". The suffixes are trimmed and int.Parse
                    // accepts the surrounding spaces, giving virtue 12, favor 3 to 10 and chance
                    // 5.
                    saint.MinimumVirtue = int.Parse(statDetails[0].TrimEnd("v".ToCharArray()));

                    string[] divineFavorRange = statDetails[1].Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries); 

                    saint.MinimumDivineFavor = int.Parse(divineFavorRange[0]);

                    saint.MaximumDivineFavor = int.Parse(divineFavorRange[1].TrimEnd("df".ToCharArray()));

                    saint.BasePercentChance = int.Parse(statDetails[2].TrimEnd("%".ToCharArray()));

                    saint.Effect = statsAndEffect[1].Trim();

                    var directory = new DirectoryInfo("Data\\Saints");

                    if (!directory.Exists)
                    {
                        directory.Create();
                    }

                    var filePath = Path.Combine(directory.FullName, saint.Name + ".xml");

                    Helpers.WriteToXml(saint, filePath);
                }
            }
        }
    }
}
