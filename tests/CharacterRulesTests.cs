/*
 * Checks character creation rules directly on OccupationCharacter objects, with no screen
 * involved. Make starts from a generated male character and overwrites age and childhood. It then
 * pushes the history in order, so the last name given is the latest occupation. The facts compare
 * validator results, experience point totals and stat or skill values before and after a rule
 * applies. One fact loads the occupation files from disk and round-trips an occupation through
 * XML, and another reaches a private method of the screen by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Darklands.CharacterGeneration;
using Darklands.CharacterGeneration.DataModel;
using Darklands.Common;
using Darklands.Common.Data;
using Xunit;

namespace Darklands.Tests
{
    public class CharacterRulesTests
    {
        private static OccupationCharacter Make(int age, Childhoods childhood, params string[] history)
        {
            // Push puts the last argument on top, so ("Recruit", "Soldier") makes Soldier the
            // latest occupation and Recruit an earlier one.
            OccupationCharacter character = new CharacterFactory().GenerateNewCharacter(Genders.Male);
            character.Character.Age = age;
            character.Childhood = childhood;
            foreach (string occupation in history)
                character.PreviousOccupations.Push(occupation);
            return character;
        }

        private static bool Check(PreviousOccupationValidations mode, OccupationCharacter character, params string[] names)
        {
            // A new validator is built on every call from the mode and the names, which the
            // repeated PossibleInclusion calls below depend on.
            return new OccupationHistoryValidator(mode, names).Validate(character);
        }

        [Fact]
        public void HistoryModesReadTheLatestOrAnyEarlierOccupation()
        {
            OccupationCharacter veteran = Make(25, Childhoods.Nobility, "Recruit", "Soldier");
            OccupationCharacter newcomer = Make(15, Childhoods.Nobility);

            // Inclusion reads only the latest occupation: Soldier matches and Recruit does not.
            // PastInclusion also searches earlier entries, and an empty history matches nothing.
            Assert.True(Check(PreviousOccupationValidations.Inclusion, veteran, "Soldier", "Knight"));
            Assert.False(Check(PreviousOccupationValidations.Inclusion, veteran, "Recruit"));
            Assert.True(Check(PreviousOccupationValidations.PastInclusion, veteran, "Recruit"));
            Assert.False(Check(PreviousOccupationValidations.PastInclusion, newcomer, "Recruit"));
            // Exclusion passes when the latest occupation is not named, including when there is no
            // history. PastExclusion fails as soon as any earlier entry is named.
            Assert.True(Check(PreviousOccupationValidations.Exclusion, veteran, "Recruit"));
            Assert.False(Check(PreviousOccupationValidations.Exclusion, veteran, "Soldier"));
            Assert.True(Check(PreviousOccupationValidations.Exclusion, newcomer, "Soldier"));
            Assert.False(Check(PreviousOccupationValidations.PastExclusion, veteran, "Recruit"));
            Assert.True(Check(PreviousOccupationValidations.PastExclusion, veteran, "Knight"));

            // PossibleInclusion is random for the latest occupation, so 200 tries must give both
            // results. A name that is not the latest never passes in 50 tries.
            bool[] chances = Enumerable.Range(0, 200).Select(i => Check(PreviousOccupationValidations.PossibleInclusion, veteran, "Soldier")).ToArray();
            Assert.Contains(true, chances);
            Assert.Contains(false, chances);
            Assert.DoesNotContain(true, Enumerable.Range(0, 50).Select(i => Check(PreviousOccupationValidations.PossibleInclusion, veteran, "Recruit")));
        }

        [Fact]
        public void CharacteristicStatAndSkillValidatorsCompareAndCombine()
        {
            OccupationCharacter child = Make(15, Childhoods.CountryCrafts);
            child.Character.Skills[Skill.WoodWise] = 16;
            child.Character.CurrentStats[Stat.Intelligence] = 13;

            Assert.True(new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15).Validate(child));
            Assert.False(new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.GreaterThan, 30).Validate(child));
            // With several values, EqualTo passes if any of them matches the childhood
            // (CountryCrafts), so NotEqualTo with that same list fails.
            Assert.True(new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.EqualTo, Childhoods.Nobility, Childhoods.CountryCrafts).Validate(child));
            Assert.False(new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.NotEqualTo, Childhoods.Nobility, Childhoods.CountryCrafts).Validate(child));
            Assert.True(new OccupationCharacteristicValidator(Characteristics.Gender, IntegerOccupationValidations.EqualTo, Genders.Male).Validate(child));
            // Intelligence 13 is greater than 12 but not at most 12; WoodWise 16 is at least 16.
            Assert.True(new OccupationStatValidator(Stat.Intelligence, IntegerOccupationValidations.GreaterThan, 12).Validate(child));
            Assert.False(new OccupationStatValidator(Stat.Intelligence, IntegerOccupationValidations.LessThanOrEqualTo, 12).Validate(child));
            Assert.True(new OccupationSkillValidator(Skill.WoodWise, IntegerOccupationValidations.GreaterThanOrEqualTo, 16).Validate(child));

            OccupationValidator pass = new OccupationSkillValidator(Skill.WoodWise, IntegerOccupationValidations.GreaterThan, 15);
            OccupationValidator fail = new OccupationStatValidator(Stat.Intelligence, IntegerOccupationValidations.LessThan, 5);
            // And fails if any child fails and passes when it has none. Or passes if any child
            // passes and fails when it has none. Nor passes only when no child passes.
            Assert.False(new OccupationAndValidator(pass, fail).Validate(child));
            Assert.True(new OccupationAndValidator(new OccupationValidator[0]).Validate(child) && new OccupationAndValidator(pass, pass).Validate(child));
            Assert.True(new OccupationOrValidator(fail, pass).Validate(child));
            Assert.False(new OccupationOrValidator(new OccupationValidator[0]).Validate(child));
            Assert.False(new OccupationNorValidator(fail, pass).Validate(child));
            Assert.True(new OccupationNorValidator(fail).Validate(child));
            // An Occupation with no rules set does not validate.
            Assert.False(new Occupation().Validate(child));
        }

        [Fact]
        public void OccupationsKeepTheirRulesThroughTheXmlTheProgramWrites()
        {
            TestGame.Start();
            // Loads from disk only if an earlier fact has not already filled the shared list.
            if (OccupationManager.OccupationList.Count < 1)
                OccupationManager.LoadOccupationsFromDisk();
            Occupation hunter = OccupationManager.OccupationList["Hunter"];
            Occupation knight = OccupationManager.OccupationList["Knight"];
            OccupationCharacter courtier = Make(30, Childhoods.Nobility, "Courtier", "Clerk");
            courtier.Character.Skills[Skill.Virtue] = 17;

            Assert.IsType<OccupationOrValidator>(hunter.OccupationValidatior);
            // GetOccupation returns data matching the list entry.
            Assert.Equal(OccupationManager.GetOccupation("Hunter").PotentialSkillBonus[Skill.WoodWise], hunter.PotentialSkillBonus[Skill.WoodWise]);
            // Hunter accepts a 15-year-old from a country childhood but not from a wealthy urban
            // one. A Clerk as latest occupation blocks it, while Soldier as latest allows it even
            // from an urban childhood.
            Assert.True(hunter.Validate(Make(15, Childhoods.CountryCrafts)));
            Assert.False(hunter.Validate(Make(15, Childhoods.WealthyUrban)));
            Assert.False(hunter.Validate(Make(20, Childhoods.CountryCrafts, "Clerk")));
            Assert.True(hunter.Validate(Make(20, Childhoods.WealthyUrban, "Clerk", "Soldier")));
            // For this courtier, Knight passes with Virtue 17 and fails with 16.
            Assert.True(knight.Validate(courtier));
            Assert.True(OccupationManager.OccupationList["Recruit"].Validate(Make(15, Childhoods.Nobility)));
            courtier.Character.Skills[Skill.Virtue] = 16;
            Assert.False(knight.Validate(courtier));

            // Writing, reading back and writing again must give identical text, so the XML mapping
            // keeps every rule and its order.
            string path = Path.GetTempFileName();
            Helpers.WriteToXml(hunter, path);
            string again = Path.GetTempFileName();
            Helpers.WriteToXml(Helpers.ReadFromXml<Occupation>(path), again);
            Assert.Equal(File.ReadAllText(path), File.ReadAllText(again));
            File.Delete(path);
            File.Delete(again);
        }

        [Fact]
        public void ChildhoodShiftsStatsOnACopyAndGrantsItsSkillsAndPoints()
        {
            CharacterFactory factory = new CharacterFactory();
            OccupationCharacter born = factory.GenerateNewCharacter(Genders.Male);
            OccupationCharacter grown = factory.ApplyChildhood(born, Childhoods.TownTrades);

            // born keeps Strength maximum 16 while grown drops to 15, so ApplyChildhood changes a
            // copy and not its argument.
            Assert.Equal(16, born.Character.MaximumStats[Stat.Strength]);
            Assert.Equal(15, grown.Character.MaximumStats[Stat.Strength]);
            Assert.Equal(14, grown.Character.CurrentStats[Stat.Intelligence]);
            Assert.Equal(99, grown.Character.CurrentStats[Stat.DivineFavor]);
            Assert.Equal(Childhoods.TownTrades, grown.Childhood);
            // A new occupation record at age 0 takes the childhood's points and skills unchanged.
            Assert.Equal(93, grown.CurrentOccupation.ExperiencePoints);
            Assert.Equal(5, grown.CurrentOccupation.AutomaticSkillBonus[Skill.Artifice]);
            // A female character starts with Strength maximum 13.
            Assert.Equal(13, factory.GenerateNewCharacter(Genders.Female).Character.MaximumStats[Stat.Strength]);
        }

        [Fact]
        public void StatsAndSkillsCostMorePointsAsTheyRiseAndRefundTheSame()
        {
            OccupationCharacter character = Make(15, Childhoods.Nobility);
            character.CurrentOccupation = new Occupation { ExperiencePoints = 10 };
            int points = character.CurrentOccupation.ExperiencePoints;
            StatArray stats = character.Character.CurrentStats;

            stats[Stat.Agility] = 28;
            // 28 to 29 costs 1 and 29 to 30 costs 2, 3 in all, and lowering back to 29 refunds 2.
            // From 39, one more point costs 3: points drop from points - 1 to points - 4.
            character.IncreaseStat(Stat.Agility);
            character.IncreaseStat(Stat.Agility);
            Assert.Equal(30, stats[Stat.Agility]);
            Assert.Equal(points - 3, character.CurrentOccupation.ExperiencePoints);
            character.DecreaseStat(Stat.Agility);
            Assert.Equal(points - 1, character.CurrentOccupation.ExperiencePoints);
            stats[Stat.Agility] = 39;
            character.IncreaseStat(Stat.Agility);
            Assert.Equal(points - 4, character.CurrentOccupation.ExperiencePoints);
            // No refund below the maximum the stat started from.
            stats[Stat.Perception] = character.Character.MaximumStats[Stat.Perception];
            character.DecreaseStat(Stat.Perception);
            Assert.Equal(points - 4, character.CurrentOccupation.ExperiencePoints);
            // With 1 point left, a raise from 30 that costs 2 does not happen.
            character.CurrentOccupation.ExperiencePoints = 1;
            stats[Stat.Charisma] = 30;
            character.IncreaseStat(Stat.Charisma);
            Assert.Equal(30, stats[Stat.Charisma]);
            // Neither an occupation's bonus nor a stat of 40 or more goes below where it started.
            Occupation bonus = new Occupation();
            bonus.StatBonus[Stat.Strength] = 2;
            character.CurrentOccupation = bonus;
            character.Character.MaximumStats[Stat.Endurance] = 40;
            character.Character.CurrentStats[Stat.Endurance] = 40;
            character.DecreaseStat(Stat.Strength);
            character.DecreaseStat(Stat.Endurance);
            Assert.Equal(character.Character.MaximumStats[Stat.Strength] + 2, character.Character.CurrentStats[Stat.Strength]);
            Assert.Equal(40, character.Character.CurrentStats[Stat.Endurance]);
            // Assigning the new occupation set the points to 20, and the two refused decreases
            // left them there.
            Assert.Equal(20, character.CurrentOccupation.ExperiencePoints);

            character.CurrentOccupation.ExperiencePoints = 10;
            character.CurrentOccupation.PotentialSkillBonus[Skill.Heal] = 2;
            character.Character.Skills[Skill.Heal] = 48;
            character.BaseSkillLevels = (SkillArray)character.Character.Skills.Clone();
            // From 48, with 10 points and potential bonus 2, three raises end at 50. They spend 3
            // points and both potential points.
            character.IncreaseSkill(Skill.Heal);
            character.IncreaseSkill(Skill.Heal);
            character.IncreaseSkill(Skill.Heal);
            Assert.Equal(50, character.Character.Skills[Skill.Heal]);
            Assert.Equal(7, character.CurrentOccupation.ExperiencePoints);
            Assert.Equal(0, character.CurrentOccupation.PotentialSkillBonus[Skill.Heal]);
            // Three lowerings return the skill to 48 and the points to 10.
            character.DecreaseSkill(Skill.Heal);
            character.DecreaseSkill(Skill.Heal);
            character.DecreaseSkill(Skill.Heal);
            Assert.Equal(48, character.Character.Skills[Skill.Heal]);
            Assert.Equal(10, character.CurrentOccupation.ExperiencePoints);
            character.CurrentOccupation.PotentialSkillBonus[Skill.Ride] = 1;
            character.Character.Skills[Skill.Ride] = 80;
            // At 80, one raise with one potential point costs 3 points: 10 becomes 7.
            character.IncreaseSkill(Skill.Ride);
            Assert.Equal(7, character.CurrentOccupation.ExperiencePoints);
            // A raise the points cannot pay for does not happen.
            character.CurrentOccupation.ExperiencePoints = 1;
            character.CurrentOccupation.PotentialSkillBonus[Skill.Heal] = 1;
            character.Character.Skills[Skill.Heal] = 49;
            character.IncreaseSkill(Skill.Heal);
            Assert.Equal(49, character.Character.Skills[Skill.Heal]);
            // Both the points and the potential bonus stay as they were.
            Assert.Equal(1, character.CurrentOccupation.ExperiencePoints);
            Assert.Equal(1, character.CurrentOccupation.PotentialSkillBonus[Skill.Heal]);
        }

        [Fact]
        public void AgeChangesWhatANewOccupationGives()
        {
            // The same soldier is assigned to all three characters. It keeps its own 20 points
            // while each character's occupation is adjusted for age.
            Occupation soldier = new Occupation { ExperiencePoints = 20 };
            soldier.StatBonus[Stat.Strength] = 2;
            soldier.AutomaticSkillBonus[Skill.WeaponEdged] = 3;

            OccupationCharacter young = Make(15, Childhoods.Nobility);
            young.CurrentOccupation = soldier;
            // At 15 the points double to 40 and the WeaponEdged bonus rises from 3 to 5.
            Assert.Equal(40, young.CurrentOccupation.ExperiencePoints);
            Assert.Equal(5, young.CurrentOccupation.AutomaticSkillBonus[Skill.WeaponEdged]);
            Assert.Equal(20, soldier.ExperiencePoints);

            OccupationCharacter older = Make(30, Childhoods.Nobility);
            older.CurrentOccupation = soldier;
            // At 30 the Strength bonus falls from 2 to 1, and current Strength ends 1 above the
            // maximum.
            Assert.Equal(1, older.CurrentOccupation.StatBonus[Stat.Strength]);
            Assert.Equal(older.Character.MaximumStats[Stat.Strength] + 1, older.Character.CurrentStats[Stat.Strength]);

            OccupationCharacter old = Make(45, Childhoods.Nobility);
            old.CurrentOccupation = soldier;
            // At 45 Strength becomes -2, and Perception gets -1 even though soldier gives no
            // Perception bonus.
            Assert.Equal(-2, old.CurrentOccupation.StatBonus[Stat.Strength]);
            Assert.Equal(-1, old.CurrentOccupation.StatBonus[Stat.Perception]);
        }

        [Fact]
        public void TheBestWeaponSkillChoosesTheStartingWeapon()
        {
            TestGame.Start();
            // GetWeapon is private, so it is found by reflection and invoked on a live screen.
            MethodInfo getWeapon = typeof(CharacterGenerationSubprogram).GetMethod("GetWeapon", BindingFlags.NonPublic | BindingFlags.Instance);
            CharacterGenerationSubprogram screen = new CharacterGenerationSubprogram();
            try
            {
                Character character = new Character();
                Func<string> weapon = () => ((Common.Equipment.Weapon)getWeapon.Invoke(screen, new object[] { character })).Name;
                // With no weapon skills the result is Shortsword. After that the highest skill
                // decides: Impact and Bow tied at 20 give Club, Device 25 gives Crossbow and
                // Polearm 30 gives ShortSpear.
                Assert.Equal("Shortsword", weapon());
                character.Skills[Skill.WeaponImpact] = 20;
                character.Skills[Skill.WeaponBow] = 20;
                Assert.Equal("Club", weapon());
                character.Skills[Skill.WeaponDevice] = 25;
                Assert.Equal("Crossbow", weapon());
                character.Skills[Skill.WeaponPolearm] = 30;
                Assert.Equal("ShortSpear", weapon());
            }
            finally
            {
                // Disposed even when an assertion fails.
                screen.Dispose();
            }
        }
    }
}
