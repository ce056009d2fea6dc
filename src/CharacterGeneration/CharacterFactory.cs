/*
 * Builds a starting character in two steps: GenerateNewCharacter fills a fresh OccupationCharacter
 * with gender-based maximum stats, a random name, and current stats equal to those maxima.
 * ApplyChildhood then returns a new OccupationCharacter built on a clone of that character, with
 * childhood stat offsets, a skill bonus table and experience points. The private helpers are fixed
 * lookup tables keyed by gender or childhood. For a childhood their switch does not list, they
 * fall back to no change, an untouched skill array or 0.
 */
using System;
using Darklands.Common;

namespace Darklands.CharacterGeneration
{
	/// <summary>
	/// Creation factory class.
	/// </summary>
	public class CharacterFactory
	{
		/// <summary>
		/// Maxima are set before the name and before the copy loop, because that loop reads
		/// MaximumStats; gender alone decides the starting maxima.
		/// </summary>
		public OccupationCharacter GenerateNewCharacter(Genders gender)
		{
			var character = new OccupationCharacter();

			// GetGenderStats assigns six stats but not DivineFavor, so the next line sets that
			// maximum to 99 for both genders.
			character.Character.MaximumStats = GetGenderStats( gender );

			character.Character.MaximumStats[ Stat.DivineFavor ] = 99;
			
			character.Character.Age = 0;
			character.Character.Gender = gender;
			character.Character.FullName = RandomNames.GetRandomName( gender );
			// The nickname is the text before the first space. GetRandomName joins first and last
			// name with one space, and no first name contains a space, so "Hans of Teck" gives
			// "Hans".
			character.Character.NickName = character.Character.FullName.Split( " ".ToCharArray() )[ 0 ];

			// Every Stat key is copied, DivineFavor included, so a new character starts with
			// current stats equal to its maxima, e.g. a male starts at Strength 16 of 16.
			foreach ( var stat in Common.Data.EnumValueArray<Stat, Int32>.Keys )
			{
				character.Character.CurrentStats[ stat ] = character.Character.MaximumStats[ stat ];
			}

			return character;
		}

		/// <summary>
		/// Expects a character from GenerateNewCharacter: it applies the childhood offsets on top
		/// of the existing maxima and returns a new OccupationCharacter whose occupation carries
		/// only the childhood's skills and experience points.
		/// </summary>
		public OccupationCharacter ApplyChildhood(OccupationCharacter character, Childhoods childhood)
		{
			// The adjustments below go to the clone's stats rather than to character.Character
			// itself.
			var retval = new OccupationCharacter( ( Character )character.Character.Clone() );
			
			retval.Childhood = childhood;
			AdjustStatsForChildhood( childhood, retval.Character.MaximumStats );
			// CurrentStats is rebuilt only after AdjustStatsForChildhood; done earlier, current
			// stats would keep the pre-childhood values. Any current value lowered before this
			// call is reset to the maximum.
			retval.Character.CurrentStats = ( Common.Data.StatArray )retval.Character.MaximumStats.Clone();

			// A fresh Occupation replaces whatever the clone carried, with the childhood skill
			// table as its automatic bonus.
			retval.CurrentOccupation = new DataModel.Occupation();
			retval.CurrentOccupation.AutomaticSkillBonus = GetChildhoodSkills( childhood );
			retval.CurrentOccupation.ExperiencePoints = GetChildhoodEPs( childhood );
			return retval;
		}

		/// <summary>
		/// Experience points rise from 89 for Nobility to 97 for CountryCommoner; an unlisted value
		/// gives 0.
		/// </summary>
		private static int GetChildhoodEPs( Childhoods childhood )
		{
			switch ( childhood )
			{
				case Childhoods.Nobility:
					return 89;
				case Childhoods.WealthyUrban:
					return 90;
				case Childhoods.TownTrades:
					return 93;
				case Childhoods.CountryCrafts:
					return 94;
				case Childhoods.UrbanCommoner:
					return 96;
				case Childhoods.CountryCommoner:
					return 97;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Changes the given array in place; Nobility and any unlisted value leave it unchanged.
		/// Net change per case: WealthyUrban 0, TownTrades +1, and CountryCrafts, UrbanCommoner and
		/// CountryCommoner +2 each.
		/// </summary>
		private static void AdjustStatsForChildhood( Childhoods childhood, Common.Data.StatArray stats )
		{
			switch ( childhood )
			{
				// Nothing to do for Nobility
				case Childhoods.Nobility:
					break;
				case Childhoods.WealthyUrban:
					stats[ Stat.Endurance ]--;
					stats[ Stat.Strength ]--;
					stats[ Stat.Perception ]++;
					stats[ Stat.Intelligence ]++;
					break;
				// Example for a male: Endurance 13 to 12, Strength 16 to 15, Perception 13 to 14,
				// Intelligence 12 to 14.
				case Childhoods.TownTrades:
					stats[ Stat.Endurance ]--;
					stats[ Stat.Strength ]--;
					stats[ Stat.Perception ]++;
					stats[ Stat.Intelligence ] += 2;
					break; 
				case Childhoods.CountryCrafts:
					stats[ Stat.Agility ]++;
					stats[ Stat.Intelligence ]++;
					break;
				case Childhoods.UrbanCommoner:
					stats[ Stat.Strength ]++;
					stats[ Stat.Agility ]++;
					stats[ Stat.Intelligence ]++;
					stats[ Stat.Charisma ]--;
					break;
				case Childhoods.CountryCommoner:
					stats[ Stat.Endurance ]++;
					stats[ Stat.Strength ]++;
					stats[ Stat.Agility ]++;
					stats[ Stat.Charisma ]--;
					break;
			}
		}

		/// <summary>
		/// Both tables sum to 78: the male table has 3 more Strength, while the female table has 2
		/// more Endurance and 1 more Charisma.
		/// </summary>
		private static Common.Data.StatArray GetGenderStats(Genders gender)
		{
			var retval = new Common.Data.StatArray();
			// Only Genders.Male takes the first table; every other value, Female included, takes
			// the second.
			if ( gender == Genders.Male )
			{
				retval[ Stat.Endurance ] = 13;
				retval[Stat.Strength ] = 16;
				retval[ Stat.Agility ] = 12;
				retval[ Stat.Perception ] = 13;
				retval[ Stat.Intelligence ] = 12;
				retval[ Stat.Charisma ] = 12;
			}
			else
			{
				retval[ Stat.Endurance ] = 15;
				retval[Stat.Strength ] = 13;
				retval[ Stat.Agility ] = 12;
				retval[ Stat.Perception ] = 13;
				retval[ Stat.Intelligence ] = 12;
				retval[ Stat.Charisma ] = 13;
			}
			return retval;
		}

		/// <summary>
		/// Builds a new SkillArray on each call. Each listed childhood assigns the same nineteen
		/// skills, zeros included, while an unlisted childhood returns the array untouched.
		/// </summary>
		private static Common.Data.SkillArray GetChildhoodSkills(Childhoods childhood)
		{
			var retval = new Common.Data.SkillArray();
			// Skill totals fall from 40 (Nobility) through 39, 37, 33 and 31 to 30
			// (CountryCommoner), the reverse of the rising order in GetChildhoodEPs.
			switch ( childhood )
			{
				case Childhoods.Nobility:
					retval[ Skill.WeaponEdged ] = 5;
					retval[ Skill.WeaponImpact ] = 4;
					retval[ Skill.WeaponFlail ] = 1;
					retval[ Skill.WeaponPolearm ] = 4;
					retval[ Skill.WeaponThrowing ] = 0;
					retval[ Skill.WeaponBow ] = 4;
					retval[ Skill.WeaponDevice ] = 0;
					retval[ Skill.Alchemy ] = 2;
					retval[ Skill.Religion ] = 5;
					retval[ Skill.Virtue ] = 2;
					retval[ Skill.SpeakCommon ] = 4;
					retval[ Skill.SpeakLatin ] = 2;
					retval[ Skill.ReadWrite ] = 2;
					retval[ Skill.Heal ] = 0;
					retval[ Skill.Artifice ] = 0;
					retval[ Skill.Stealth ] = 1;
					retval[ Skill.StreetWise ] = 0;
					retval[ Skill.Ride ] = 3;
					retval[ Skill.WoodWise ] = 1;
					break;
				case Childhoods.WealthyUrban:
					retval[ Skill.WeaponEdged ] = 4;
					retval[ Skill.WeaponImpact ] = 3;
					retval[ Skill.WeaponFlail ] = 0;
					retval[ Skill.WeaponPolearm ] = 3;
					retval[ Skill.WeaponThrowing ] = 0;
					retval[ Skill.WeaponBow ] = 0;
					retval[ Skill.WeaponDevice ] = 3;
					retval[ Skill.Alchemy ] = 2;
					retval[ Skill.Religion ] = 5;
					retval[ Skill.Virtue ] = 1;
					retval[ Skill.SpeakCommon ] = 5;
					retval[ Skill.SpeakLatin ] = 1;
					retval[ Skill.ReadWrite ] = 5;
					retval[ Skill.Heal ] = 1;
					retval[ Skill.Artifice ] = 1;
					retval[ Skill.Stealth ] = 1;
					retval[ Skill.StreetWise ] = 2;
					retval[ Skill.Ride ] = 2;
					retval[ Skill.WoodWise ] = 0;
					break;
				case Childhoods.TownTrades:
					retval[ Skill.WeaponEdged ] = 4;
					retval[ Skill.WeaponImpact ] = 5;
					retval[ Skill.WeaponFlail ] = 0;
					retval[ Skill.WeaponPolearm ] = 3;
					retval[ Skill.WeaponThrowing ] = 0;
					retval[ Skill.WeaponBow ] = 0;
					retval[ Skill.WeaponDevice ] = 4;
					retval[ Skill.Alchemy ] = 1;
					retval[ Skill.Religion ] = 4;
					retval[ Skill.Virtue ] = 1;
					retval[ Skill.SpeakCommon ] = 4;
					retval[ Skill.SpeakLatin ] = 0;
					retval[ Skill.ReadWrite ] = 1;
					retval[ Skill.Heal ] = 1;
					retval[ Skill.Artifice ] = 5;
					retval[ Skill.Stealth ] = 1;
					retval[ Skill.StreetWise ] = 3;
					retval[ Skill.Ride ] = 0;
					retval[ Skill.WoodWise ] = 0;
					break;
				case Childhoods.CountryCrafts:
					retval[ Skill.WeaponEdged ] = 4;
					retval[ Skill.WeaponImpact ] = 3;
					retval[ Skill.WeaponFlail ] = 0;
					retval[ Skill.WeaponPolearm ] = 4;
					retval[ Skill.WeaponThrowing ] = 1;
					retval[ Skill.WeaponBow ] = 4;
					retval[ Skill.WeaponDevice ] = 1;
					retval[ Skill.Alchemy ] = 0;
					retval[ Skill.Religion ] = 2;
					retval[ Skill.Virtue ] = 1;
					retval[ Skill.SpeakCommon ] = 3;
					retval[ Skill.SpeakLatin ] = 0;
					retval[ Skill.ReadWrite ] = 1;
					retval[ Skill.Heal ] = 1;
					retval[ Skill.Artifice ] = 4;
					retval[ Skill.Stealth ] = 1;
					retval[ Skill.StreetWise ] = 0;
					retval[ Skill.Ride ] = 0;
					retval[ Skill.WoodWise ] = 3;
					break;
				case Childhoods.UrbanCommoner:
					retval[ Skill.WeaponEdged ] = 4;
					retval[ Skill.WeaponImpact ] = 4;
					retval[ Skill.WeaponFlail ] = 0;
					retval[ Skill.WeaponPolearm ] = 3;
					retval[ Skill.WeaponThrowing ] = 3;
					retval[ Skill.WeaponBow ] = 0;
					retval[ Skill.WeaponDevice ] = 2;
					retval[ Skill.Alchemy ] = 0;
					retval[ Skill.Religion ] = 2;
					retval[ Skill.Virtue ] = 1;
					retval[ Skill.SpeakCommon ] = 2;
					retval[ Skill.SpeakLatin ] = 0;
					retval[ Skill.ReadWrite ] = 0;
					retval[ Skill.Heal ] = 1;
					retval[ Skill.Artifice ] = 1;
					retval[ Skill.Stealth ] = 4;
					retval[ Skill.StreetWise ] = 4;
					retval[ Skill.Ride ] = 0;
					retval[ Skill.WoodWise ] = 0;
					break;
				case Childhoods.CountryCommoner:
					retval[ Skill.WeaponEdged ] = 3;
					retval[ Skill.WeaponImpact ] = 3;
					retval[ Skill.WeaponFlail ] = 4;
					retval[ Skill.WeaponPolearm ] = 3;
					retval[ Skill.WeaponThrowing ] = 3;
					retval[ Skill.WeaponBow ] = 1;
					retval[ Skill.WeaponDevice ] = 0;
					retval[ Skill.Alchemy ] = 0;
					retval[ Skill.Religion ] = 1;
					retval[ Skill.Virtue ] = 1;
					retval[ Skill.SpeakCommon ] = 1;
					retval[ Skill.SpeakLatin ] = 0;
					retval[ Skill.ReadWrite ] = 0;
					retval[ Skill.Heal ] = 1;
					retval[ Skill.Artifice ] = 1;
					retval[ Skill.Stealth ] = 3;
					retval[ Skill.StreetWise ] = 0;
					retval[ Skill.Ride ] = 1;
					retval[ Skill.WoodWise ] = 4;
					break;
			}
			return retval;
		}
	}
}
