/*
 * Builds an alchemy formula from a data-layer record. It parses the record's text fields into
 * typed values and starts the formula with an empty component list, which code inside the assembly
 * fills in.
 */
using System;
using System.Collections.Generic;
using Darklands.Common.Alchemy.Data;


namespace Darklands.Common.Alchemy
{
    public class Formula
    {
        #region Public accessors
        public Formula()
        {
        }



        internal Formula(Alchemy_DSFormulas dsFormula)
        {
            Id = dsFormula.Id;
            Name = dsFormula.Name;
            Description = dsFormula.Description;
            // int.Parse throws on text that is not a whole number, so a malformed record stops
            // construction here.
            MagicNumber = int.Parse(dsFormula.MagicNumber);
            Quality = dsFormula.Quality;
            // Enum.Parse throws when the text names no RiskLevels member.
            RiskLevel = (Common.RiskLevels)Enum.Parse(typeof(Common.RiskLevels), dsFormula.RiskLevel);
            QualitySpecified = dsFormula.QualitySpecified;

            Components = new List<Component>();
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public int MagicNumber { get; private set; }

        public int Quality { get; private set; }

        public RiskLevels RiskLevel { get; private set; }

        public List<Component> Components { get; internal set; }
        private bool QualitySpecified { get; set; }
        #endregion
    }
}
