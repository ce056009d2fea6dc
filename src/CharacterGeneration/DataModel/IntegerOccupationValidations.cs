using System;

namespace Darklands.CharacterGeneration.DataModel
{
    /// <summary>
    /// How a validator compares the character's value with its own.
    /// </summary>
    public enum IntegerOccupationValidations
    {
        GreaterThan,
        LessThan,
        EqualTo,
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        NotEqualTo
    }

    public static class IntegerOccupationValidationsExtensions
    {
        /// <summary>
        /// Whether actual compares to value as validation says; e.g. GreaterThan with 5 and 6.
        /// </summary>
        public static bool Compare(this IntegerOccupationValidations validation, int actual, int value)
        {
            switch (validation)
            {
                case IntegerOccupationValidations.GreaterThan:
                    return actual > value;
                case IntegerOccupationValidations.LessThan:
                    return actual < value;
                case IntegerOccupationValidations.EqualTo:
                    return actual == value;
                case IntegerOccupationValidations.GreaterThanOrEqualTo:
                    return actual >= value;
                case IntegerOccupationValidations.LessThanOrEqualTo:
                    return actual <= value;
                case IntegerOccupationValidations.NotEqualTo:
                    return actual != value;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
