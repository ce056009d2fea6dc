/*
 * Holds one int per Stat member, with static display names and abbreviations, and adds copying and
 * element-wise summing on top of the enum-indexed array.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Darklands.Common.Data
{
    /// <summary>
    /// Represents a set of stats for an entity in the game.
    /// </summary>
    public class StatArray : EnumValueArray<Stat, int>
    {
        public static string[] Names { get; protected set; }
        public static string[] Abbreviations { get; protected set; }

        static StatArray()
        {
            // Names and Abbreviations line up entry by entry, seven each, so the same index gives
            // a stat's name and its abbreviation.
            Names = new string[] {
                "Endurance",
                "Strength",
                "Agility",
                "Perception",
                "Intelligence",
                "Charisma",
                "Divine Favor",
            };

            Abbreviations = new string[] {
                "End",
                "Str",
                "Agl",
                "Per",
                "Int",
                "Chr",
                "DF"
            };
        }
        public override object Clone()
        {
            StatArray ret = new StatArray();
            // Copies by integer index; the values are ints, so the clone shares no state with this
            // array.
            for (int i = 0; i < this.Length; ++i) {
                ret[i] = this[i];
            }
            return ret;
        }

        public static StatArray Sum(StatArray arrayA, StatArray arrayB) {
            StatArray sum = new StatArray();
            // Adds slot by slot into a new array, so neither input changes; Strength 10 plus
            // Strength 3 gives 13.
            for (int i = 0; i < sum.Length; ++i) {
                sum[i] = arrayA[i] + arrayB[i];
            }
            return sum;
        }
    }
}
