/*
 * Checks one of a character's skill levels against a fixed number using a chosen integer
 * comparison.
 */
using System;
using System.Dynamic;
using Darklands.Common;

namespace Darklands.CharacterGeneration.DataModel
{
	/// <summary>
	/// Provides validation of a skill against a value
	/// </summary>
	[Serializable]
	public class OccupationSkillValidator : OccupationValidator
	{
		IntegerOccupationValidations _Validation;
		Skill _Skill;
		int _Value;

		public OccupationSkillValidator( Skill skill, IntegerOccupationValidations validation, int value )
		{
			Skill = skill;
			Validation = validation;
			Value = value;
		}

		public OccupationSkillValidator()
		{ }

		public IntegerOccupationValidations Validation { get { return _Validation; } set { _Validation = value; } }
		public Skill Skill { get { return _Skill; } set { _Skill = value; } }
		public int Value { get { return _Value; } set { _Value = value; } }

		public override bool Validate( OccupationCharacter character )
		{
			// The skill level read from character.Character.Skills is passed to Validation.Compare
			// as the first argument and Value as the second, so the comparison reads
			// skill-then-Value.
			return Validation.Compare( character.Character.Skills[ Skill ], Value );
		}
	}
}
