/*
 * Integer values indexed by skill, with display names and abbreviations for 19 skills in matching
 * order. The name tables are static but are assigned in the instance constructor, so they are null
 * until the first SkillArray is built, and every construction assigns them again.
 */
namespace Darklands.Common.Data
{
    public class SkillArray : EnumValueArray<Skill, int>
    {
        public SkillArray()
        {
            Names = new[] {"Edged Weapons", "Impact Weapons", "Flail Weapons", "Polearm Weapons", "Throwing Weapons", "Bows", "Missile Devices", "Alchemy", "Religion", "Virtue", 
                                "Speak Common", "Speak Latin", "Read & Write", "Heal", "Artifice", "Stealh", "Streetwise", "Ride", "Woodwise"};

            Abbreviations = new[]
                                     {
                                         "wEdg", "wImp", "wFll", "wPol", "wThr", "wBow", "wMsD", "Alch", "Relg", "Virt", "SpkC", "SpkL", "R & W",
                                         "Heal", "Artf", "Stlh", "StrW", "Ride","WdWs"
                                     };
        }

        /// <summary>
        /// Adds element by element into a new array, whose own length sets the loop, so both inputs
        /// need at least that many entries. For example, 3 and 2 in one slot give 5.
        /// </summary>
        public static SkillArray Sum(SkillArray arrayA, SkillArray arrayB)
        {
            var newArray = new SkillArray();

            for (int i = 0; i < newArray.Length; i++)
            {
                newArray[i] = arrayA[i] + arrayB[i];
            }

            return newArray;
        }

        private static string[] _names;
        public static string[] Names
        {
            get { return _names; }
            protected set { _names = value; }
        }

        private static string[] _abbreviations;
        public static string[] Abbreviations
        {
            get { return _abbreviations; }
            protected set { _abbreviations = value; }
        }

        /// <summary>
        /// Copies each value into a fresh SkillArray; the values are ints, so the copy does not
        /// share them with this array.
        /// </summary>
        public override object Clone()
        {
            SkillArray array = new SkillArray();
            for (int i = 0; i < this.Length; i++)
            {
                array[i] = this[i];
            }

            return array;
        }
    }
}
