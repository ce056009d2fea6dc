/*
 * Combines several occupation validators so that a character passes only when every one of them
 * accepts it. The list comes either from the params constructor or from the Validators property,
 * which is how XML deserialization fills it after using the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using Darklands.Common;

namespace Darklands.CharacterGeneration.DataModel
{
    [Serializable]
    public class OccupationAndValidator : OccupationValidator
    {
        private List<OccupationValidator> mValidators;

        public List<OccupationValidator> Validators
        {
            get { return this.mValidators; }
            set { this.mValidators = value; }
        }

        /// <summary>
        /// Copies the given validators into a new list in argument order, which is the order
        /// Validate checks them in.
        /// </summary>
        public OccupationAndValidator(params OccupationValidator[] validators)
        {
            this.Validators = new List<OccupationValidator>();

            foreach (var validator in validators)
            {
                this.Validators.Add(validator);
            }
        }

        /// <summary>
        /// Leaves Validators null, so it must be assigned before Validate is called.
        /// </summary>
        public OccupationAndValidator()
        {
        }

        /// <summary>
        /// Stops at the first rejection, and later validators are not run. An empty list returns
        /// true.
        /// </summary>
        public override bool Validate(OccupationCharacter character)
        {
            foreach (var validator in this.Validators)
            {
                if (!validator.Validate(character))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
