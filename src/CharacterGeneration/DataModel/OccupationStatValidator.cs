using System;
using Darklands.Common;

namespace Darklands.CharacterGeneration.DataModel
{
    /// <summary>
    /// Provides validation of a stat against a value
    /// </summary>
    [Serializable]
    public class OccupationStatValidator : OccupationValidator
    {
        public OccupationStatValidator(Stat stat, IntegerOccupationValidations validation, int value)
        {
            Stat = stat;
            Validation = validation;
            Value = value;
        }

        public OccupationStatValidator()
        {
        }

        public IntegerOccupationValidations Validation { get; set; }
        public Stat Stat { get; set; }
        public int Value { get; set; }

        /// <summary>
        /// Passes when the character's current value of Stat compares to Value as Validation says.
        /// </summary>
        public override bool Validate(OccupationCharacter character)
        {
            return Validation.Compare(character.Character.CurrentStats[Stat], Value);
        }
    }
}
