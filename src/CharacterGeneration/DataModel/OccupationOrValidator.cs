/*
 * Combines several validators with a logical OR: a character passes if any one of them accepts it.
 */
using System;
using System.Collections.Generic;

namespace Darklands.CharacterGeneration.DataModel
{
	/// <summary>
	/// Validation if either validator meets the conditions
	/// </summary>
	[Serializable]
	public class OccupationOrValidator : OccupationValidator
	{
		List<OccupationValidator> _Validators;

		public List<OccupationValidator> Validators { get { return _Validators; } set { _Validators = value; } }

		public OccupationOrValidator( params OccupationValidator[] validators )
		{
			Validators = new List<OccupationValidator>();
			foreach ( var validator in validators )
				Validators.Add( validator );
		}

		public OccupationOrValidator()
		{ }

		/// <summary>
		/// Checks in list order and stops at the first true; an empty list gives false. After the
		/// parameterless constructor, Validators stays null until it is set.
		/// </summary>
		public override bool Validate( OccupationCharacter character )
		{
			foreach ( var validator in Validators )
			{
				if ( validator.Validate( character ) )
					return true;
			}
			return false;
		}
	}
}
