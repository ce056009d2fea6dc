/*
 * Holds one occupation's character-generation data: stat bonus, automatic and potential skill
 * bonuses, experience points, formulae and saints counts, starting armor names, and a validator
 * that decides whether a character may take it. The constructor fills the bonus arrays and the
 * armor list so that none starts null. Clone replaces the three bonus arrays with their own Clone
 * results.
 */
using System;
using System.Collections.Generic;
using Darklands.Common.Data;
using System.Xml.Serialization;

namespace Darklands.CharacterGeneration.DataModel
{
    /// <summary>
    /// Name and ExperiencePoints are stored as XML attributes; the validator tree is stored with
    /// the occupation, so the list read back from Data\Occupations keeps its rules.
    /// </summary>
    [Serializable]
    public class Occupation : ICloneable
    {
        public Occupation()
        {
            StatBonus = new StatArray();
            AutomaticSkillBonus = new SkillArray();
            PotentialSkillBonus = new SkillArray();
            StartingArmor = new List<string>();
        }

        [XmlAttribute()]
        public string Name { get; set; }
        public StatArray StatBonus { get; set; }
        public SkillArray AutomaticSkillBonus { get; set; }
        public SkillArray PotentialSkillBonus { get; set; }
        [XmlAttribute()]
        public int ExperiencePoints { get; set; }
        public OccupationValidator OccupationValidatior { get; set; }
        public int Formulae { get; set; }
        public int Saints { get; set; }

        public List<string> StartingArmor { get; set; }

        /// <summary>
        /// With no validator set, the occupation rejects every character; otherwise the decision
        /// rests entirely on the validator tree.
        /// </summary>
        public bool Validate(OccupationCharacter character)
        {
            if (OccupationValidatior == null)
            {
                return false;
            }
            else
            {
                return OccupationValidatior.Validate(character);
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies the name, the numbers, the validator reference and the armor
            // list reference as they are.
            Occupation o = (Occupation) MemberwiseClone();
            o.StatBonus = (StatArray)StatBonus.Clone();
            o.AutomaticSkillBonus = (SkillArray)AutomaticSkillBonus.Clone();
            o.PotentialSkillBonus = (SkillArray)PotentialSkillBonus.Clone();

            return o;
        }

        #endregion
    }
}
