namespace Darklands.CharacterGeneration.DataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Validates a character generating occupational character.
    /// </summary>
    [Serializable]
    public class OccupationNorValidator : OccupationValidator
    {
        /// <summary>
        /// Gets or sets the validators.
        /// </summary>
        /// <value>The validators.</value>
        public List<OccupationValidator> Validators { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccupationNorValidator"/> class.
        /// </summary>
        /// <param name="validators">The validators.</param>
        public OccupationNorValidator(params OccupationValidator[] validators)
        {
            // The list exists even when no validators are given, so Validate then returns true.
            this.Validators = new List<OccupationValidator>();
            foreach (OccupationValidator validator in validators)
            {
                this.Validators.Add(validator);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccupationNorValidator"/> class.
        /// </summary>
        public OccupationNorValidator()
        {
        }

        /// <summary>
        /// Validates the specified character.
        /// </summary>
        /// <param name="character">The character.</param>
        /// <returns>
        /// <c>True</c> if successful.
        /// </returns>
        public override bool Validate(OccupationCharacter character)
        {
            // Nor logic: the first validator that passes makes the whole check fail; true only
            // when none pass.
            foreach (OccupationValidator validator in this.Validators)
            {
                if (validator.Validate(character))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
