using System;
using System.Collections.Generic;
using System.Linq;

namespace Darklands.CharacterGeneration.DataModel
{
    /// <summary>
    /// Inclusion: the most recent occupation is listed. PastInclusion: any occupation held so far
    /// is listed. PossibleInclusion: the most recent one is listed, and even then the way opens
    /// only by chance, one check in two. Exclusion and PastExclusion are the opposites of
    /// Inclusion and PastInclusion.
    /// </summary>
    public enum PreviousOccupationValidations
    {
        Inclusion,
        PastInclusion,
        PossibleInclusion,
        Exclusion,
        PastExclusion
    }

    /// <summary>
    /// Provides validation of the occupations the character held before.
    /// </summary>
    [Serializable]
    public class OccupationHistoryValidator : OccupationValidator
    {
        private static readonly Random random = new Random();

        public OccupationHistoryValidator()
        {
            Occupations = new List<string>();
        }

        public OccupationHistoryValidator(PreviousOccupationValidations validation, params string[] occupations)
            : this()
        {
            Validation = validation;
            Occupations.AddRange(occupations);
        }

        public PreviousOccupationValidations Validation { get; set; }
        public List<string> Occupations { get; set; }

        public override bool Validate(OccupationCharacter character)
        {
            Stack<string> history = character.PreviousOccupations;
            bool lastListed = history.Count > 0 && Occupations.Contains(history.Peek());
            bool everListed = history.Any(Occupations.Contains);

            switch (Validation)
            {
                case PreviousOccupationValidations.Inclusion:
                    return lastListed;
                case PreviousOccupationValidations.PastInclusion:
                    return everListed;
                case PreviousOccupationValidations.PossibleInclusion:
                    return lastListed && random.Next(2) == 0;
                case PreviousOccupationValidations.Exclusion:
                    return !lastListed;
                case PreviousOccupationValidations.PastExclusion:
                    return !everListed;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
