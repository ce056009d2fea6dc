using System;
using System.Collections.Generic;
using System.Linq;
using Darklands.Common;

namespace Darklands.CharacterGeneration.DataModel
{
    public enum Characteristics
    {
        Age,
        /// <summary>
        /// The character's childhood.
        /// </summary>
        SocialClass,
        Gender
    }

    /// <summary>
    /// Provides validation of the character's age, childhood or gender.
    /// </summary>
    [Serializable]
    public class OccupationCharacteristicValidator : OccupationValidator
    {
        public OccupationCharacteristicValidator()
        {
            Values = new List<int>();
        }

        public OccupationCharacteristicValidator(Characteristics characteristic, IntegerOccupationValidations validation, int value)
            : this(characteristic, validation, new[] { value })
        {
        }

        public OccupationCharacteristicValidator(Characteristics characteristic, IntegerOccupationValidations validation, params Childhoods[] childhoods)
            : this(characteristic, validation, childhoods.Select(c => (int)c).ToArray())
        {
        }

        public OccupationCharacteristicValidator(Characteristics characteristic, IntegerOccupationValidations validation, Genders gender)
            : this(characteristic, validation, (int)gender)
        {
        }

        private OccupationCharacteristicValidator(Characteristics characteristic, IntegerOccupationValidations validation, int[] values)
            : this()
        {
            Characteristic = characteristic;
            Validation = validation;
            Values.AddRange(values);
        }

        public Characteristics Characteristic { get; set; }
        public IntegerOccupationValidations Validation { get; set; }

        /// <summary>
        /// An age in years, or Childhoods or Genders values as numbers.
        /// </summary>
        public List<int> Values { get; set; }

        /// <summary>
        /// EqualTo passes when any of Values matches and NotEqualTo when none does; the ordering
        /// comparisons use the first value.
        /// </summary>
        public override bool Validate(OccupationCharacter character)
        {
            int actual;
            switch (Characteristic)
            {
                case Characteristics.Age:
                    actual = character.Character.Age;
                    break;
                case Characteristics.SocialClass:
                    actual = (int)character.Childhood;
                    break;
                default:
                    actual = (int)character.Character.Gender;
                    break;
            }

            switch (Validation)
            {
                case IntegerOccupationValidations.EqualTo:
                    return Values.Contains(actual);
                case IntegerOccupationValidations.NotEqualTo:
                    return !Values.Contains(actual);
                default:
                    return Validation.Compare(actual, Values[0]);
            }
        }
    }
}
