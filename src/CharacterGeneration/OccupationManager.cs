/*
 * Supplies occupation data for character generation in two ways: it reads serialized Occupation
 * records from XML files in one data folder into a shared dictionary keyed by file name, and it
 * builds each occupation in code from a hard-wired table of stat bonuses, skill bonuses, armor,
 * saints, formulae and a tree of eligibility validators. Loading has to run before validation,
 * because ValidateOccupation looks occupations up only in that dictionary and runs the validator
 * that came from disk. The export routine links the two paths. It maps a field name of Occupations
 * to that field's string value, builds the matching occupation in code, and writes it as XML under
 * the field name, which a later load turns into the dictionary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Darklands.CharacterGeneration
{
    using System.IO;
    using System.Reflection;
    using System.Xml.Serialization;
    using Darklands.CharacterGeneration.DataModel;
    using Darklands.Common;

    /// <summary>
    /// Keeps all of its state in two static fields, the loaded dictionary and the data folder, so
    /// every caller in the process shares one occupation table. GetOccupation uses neither field
    /// and works at any time. ValidateOccupation reads only the dictionary, so it depends on
    /// LoadOccupationsFromDisk having added the key it is given. The dictionary is public and
    /// writable, so other code can also add or replace entries between loading and validation.
    /// </summary>
    public static class OccupationManager
    {
        /// <summary>
        /// Loads all the occupation data files from disk.
        /// </summary>
        public static void LoadOccupationsFromDisk()
        {
            // Lists only the top level of the folder and returns files whose names match the
            // pattern. It throws DirectoryNotFoundException when the folder does not exist, and an
            // empty folder leaves the dictionary unchanged. The array follows file-system order
            // and is not sorted, which does not matter here because each file lands under its own
            // key.
            FileInfo[] files = dir.GetFiles("*.xml");
            // Handles the files in array order, one per pass. Each pass reads a file completely
            // before adding it, so the dictionary never holds a half-read occupation.
            for (int i = 0; i < files.Length; i++)
            {
                // FullName gives the absolute path used for reading; Name gives the bare file name
                // that becomes the key.
                FileInfo file = files[i];
                // Deserializes the whole file, validator tree included, into a new Occupation.
                // ValidateOccupation later runs this stored validator, not the one GetOccupation
                // builds in code. If reading or parsing throws, the exception leaves this method:
                // the files handled earlier stay in the dictionary and the rest are never read.
                Occupation occ = Helpers.ReadFromXml<Occupation>(file.FullName);
                // Removes only the last extension from the bare name, so Recruit.xml gives the key
                // Recruit and a file named a.b.xml gives a.b. The key comes from the file name
                // alone, not from the Name stored inside the file, so an occupation is found only
                // under its file name even when the two differ.
                string occupationKey = Path.GetFileNameWithoutExtension(file.Name);
                // Dictionary.Add throws ArgumentException when the key is already present, and the
                // dictionary is never cleared here. A second call over the same folder therefore
                // fails on the first file it reaches that is already loaded. Keys use the default
                // string comparer, which is ordinal and case-sensitive.
                OccupationList.Add(occupationKey, occ);
            }
        }

        /// <summary>
        /// The occupation list. The key is the name of the file.
        /// </summary>
        public static Dictionary<string, Occupation> OccupationList = new Dictionary<string, Occupation>();
        /// <summary>
        /// A relative path, resolved against the process's current directory when the class's
        /// static fields are initialised. The DirectoryInfo keeps that full path, so later changes
        /// to the current directory do not move it. Loading and export both use this one folder, so
        /// the files the export writes are the files the loader reads.
        /// </summary>
        private static DirectoryInfo dir = new DirectoryInfo(@"Data\Occupations");

        /// <summary>
        /// This is only to migrate the data once. It should not be needed in the future.
        /// </summary>
        public static void WriteOccupationDataToFile(string occupationKey)
        {
            // Combines the folder's full path with the key and then appends .xml, so the key
            // Recruit gives a path ending in Data\Occupations\Recruit.xml. The key is used
            // verbatim as a file name. It must not contain path separators or other characters
            // that file names reject.
            FileInfo f = new FileInfo(string.Format("{0}.xml",Path.Combine(dir.FullName,occupationKey)));
            // GetFields with no binding flags returns only public fields, instance and static
            // alike. Each field is then read with a null target, which treats it as static. The
            // key must equal one of these field names for its value to be found.
            FieldInfo[] fields = typeof(Occupations).GetFields();
            // Starts as null and is overwritten on every pass, so after the loop it holds the
            // value of the field the loop stopped on.
            string text = null;
            // Scans the fields in the order reflection returns them and stops at the first name
            // that matches.
            for (int i = 0; i < fields.Length; i++)
            {
                // Reads and stringifies the value before the name check; that order is what leaves
                // the matching field's value in text when the break fires. With the read moved
                // below the check, text would still hold the previous field's value at the break.
                text = fields[i].GetValue(null).ToString();
                // String.Equals(string) compares ordinally and case-sensitively, so the key must
                // match the field name exactly.
                if (fields[i].Name.Equals(occupationKey))
                    break;
            }
            // Passes the field's value, not its name, because GetOccupation's switch matches
            // display strings such as Manorial Lord or Novice Monk/Nun, and C# field names cannot
            // contain spaces or slashes. A value that no case matches produces an unfilled
            // Occupation, and that is what gets written.
            Occupation occData = OccupationManager.GetOccupation(text);
            // Writes under the field name, not the display string, so a later
            // LoadOccupationsFromDisk keys this occupation by the field name. Callers of
            // ValidateOccupation must then pass that same field name.
            Helpers.WriteToXml(occData, f.FullName);
        }

        /// <summary>
        /// Validates a set of occupations for a character.
        /// </summary>
        /// <param name="occupationKey">The key to the occupation.</param>
        /// <param name="character">The character.</param>
        /// <returns>True if validated, false otherwise.</returns>
        public static bool ValidateOccupation(string occupationKey, OccupationCharacter character)
        {
            // Looks the key up only in the dictionary filled by LoadOccupationsFromDisk, so
            // loading must have run first. A missing key, which includes every key before loading,
            // throws KeyNotFoundException. The key is the data file's name without its extension.
            Occupation originalOccupation = OccupationList[occupationKey];
            // Uses the validator deserialized from disk rather than building a new occupation.
            // Editing the XML therefore changes validation without touching GetOccupation, and
            // edits to GetOccupation have no effect until the data is exported again and reloaded.
            OccupationValidator validator = originalOccupation.OccupationValidatior;
            // Returns exactly what the root validator reports for this character. Any nesting of
            // And, Or or Nor nodes below the root is handled inside that call, not here.
            return validator.Validate(character);
        }

        /// <summary>
        /// Gets an occupation from the saved data.
        /// </summary>
        /// <param name="occupation">The name of the occupation to get.</param>
        /// <returns>The occupation data.</returns>
        public static Occupation GetOccupation(string occupation)
        {
            // Creates a new Occupation on every call, so each caller gets its own object and
            // changes to it do not reach other callers. Any name, experience, bonus, armor, saint,
            // formula or validator value that a case does not set keeps whatever default the
            // Occupation constructor gives it.
            Occupation occData = new Occupation();
            // A C# string switch matches exactly and case-sensitively. So recruit, or Village
            // Schulz, falls through to the default branch and returns an unfilled occupation,
            // while Schulz reaches its case. The history validators in this method name
            // occupations by these case labels, so renaming a label means updating every history
            // list that mentions it.
            switch (occupation)
            {
                // Recruit: 18 experience points, +1 Endurance and +1 Strength. It sets automatic
                // bonuses for thirteen skills and potential bonuses for sixteen. Alchemy,
                // SpeakLatin and ReadWrite get no entry in either table, so they keep the
                // Occupation defaults.
                case "Recruit":
                    occData.Name = "Recruit";
                    // Experience points are one plain integer per occupation. Across the cases
                    // here they run from 12 for Courtier and Friar up to 31 for Laborer.
                    occData.ExperiencePoints = 18;
                    // Stat bonuses are small signed adjustments, from minus 1 to +2 across this
                    // method. A stat that a case does not list keeps the Occupation default.
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Strength] = 1;

                    // Four weapon groups, WeaponEdged, WeaponImpact, WeaponPolearm and
                    // WeaponDevice, get 6 each, which equals the largest automatic value used
                    // anywhere in this method. The other nine listed skills get 1.
                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 6;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 6;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 6;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 6;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 1;
                    occData.AutomaticSkillBonus[Skill.Ride] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 1;

                    // The potential values run the other way from the automatic ones. The four
                    // main weapon groups drop to 4 against their automatic 6, while the rest rise:
                    // WeaponFlail and WeaponBow go to 7 against 1, and Stealth and StreetWise to 5
                    // against 1.
                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 2;
                    occData.PotentialSkillBonus[Skill.Virtue] = 2;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 2;
                    occData.PotentialSkillBonus[Skill.Heal] = 2;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 5;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 5;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 4;

                    // Armor is listed as item-name strings, and nothing here checks those names
                    // against an item table. In every two-piece case in this method the vitals
                    // piece is added before the limbs piece.
                    occData.StartingArmor.Add("CuirbouilliVitals");
                    occData.StartingArmor.Add("LeatherLimbs");

                    // Both checks must hold: the age rule takes only those under 30, and the
                    // history rule excludes anyone who has already been a Recruit.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationCharacteristicValidator(Characteristics.Age,IntegerOccupationValidations.LessThan,30),                                
                                new OccupationHistoryValidator(PreviousOccupationValidations.Exclusion,"Recruit")
                            }
                        );
                    break;
                // Soldier: 18 experience points like Recruit, but no stat bonus at all. It sets
                // sixteen automatic skills, leaving out Alchemy, SpeakLatin and ReadWrite, and
                // eighteen potential skills, leaving out only SpeakLatin. Alchemy and ReadWrite
                // therefore appear only as potential bonuses, at 2 each.
                case "Soldier":
                    occData.Name = "Soldier";
                    occData.ExperiencePoints = 18;

                    // Soldier's automatic weapon bonuses are lower than Recruit's, WeaponEdged 4
                    // against 6 and WeaponImpact 2 against 6. It adds Religion, Virtue and
                    // Artifice, which Recruit's automatic table omits.
                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 3;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.Heal] = 2;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 2;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 1;
                    occData.AutomaticSkillBonus[Skill.Ride] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 3;


                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 5;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 2;
                    occData.PotentialSkillBonus[Skill.Religion] = 3;
                    occData.PotentialSkillBonus[Skill.Virtue] = 3;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 3;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 2;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 4;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 4;
                    occData.PotentialSkillBonus[Skill.Ride] = 6;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    occData.StartingArmor.Add("ChainmailVitals");
                    occData.StartingArmor.Add("StuddedLeatherLimbs");

                    // A single history validator in Inclusion mode over seven occupations:
                    // Recruit, Soldier, Veteran, Captain, Knight, Schulz and Bandit. Schulz here
                    // is the case label; the Name that case sets is Village Schulz, so a
                    // comparison by Name instead of by label would not match this entry.
                    occData.OccupationValidatior = new OccupationHistoryValidator
                        (PreviousOccupationValidations.Inclusion, "Recruit", "Soldier", "Veteran", "Captain", "Knight", "Schulz", "Bandit");
                    break;
                // Veteran: 21 experience points; +1 Endurance and +1 Strength against minus 1
                // Charisma. It sets automatic bonuses for seventeen skills, all but Alchemy and
                // SpeakLatin, and potential bonuses for all nineteen skills this method ever
                // assigns.
                case "Veteran":
                    occData.ExperiencePoints = 21;
                    occData.Name = "Veteran";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Strength] = 1;
                    occData.StatBonus[Stat.Charisma] = -1;

                    // Veteran's automatic weapon bonuses are mostly below Soldier's, WeaponEdged 3
                    // against 4, while several potential weapon values rise, WeaponImpact 7
                    // against 6.
                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 3;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 2;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 2;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 1;
                    occData.AutomaticSkillBonus[Skill.Heal] = 2;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 2;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 2;
                    occData.AutomaticSkillBonus[Skill.Ride] = 2;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 2;


                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 6;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 2;
                    occData.PotentialSkillBonus[Skill.Religion] = 4;
                    occData.PotentialSkillBonus[Skill.Virtue] = 4;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 2;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 4;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 6;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 5;
                    occData.PotentialSkillBonus[Skill.Ride] = 6;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    // BrigandineVitals paired with CuirbouilliLimbs. Captain and Knight reuse the
                    // same vitals piece with different limbs.
                    occData.StartingArmor.Add("BrigandineVitals");
                    occData.StartingArmor.Add("CuirbouilliLimbs");

                    // A history-only check in Inclusion mode over four occupations: Soldier,
                    // Veteran, Captain and Knight. Recruit, Schulz and Bandit, which Soldier's
                    // list accepts, are not among them.
                    occData.OccupationValidatior = new OccupationHistoryValidator
                        (PreviousOccupationValidations.Inclusion, "Soldier", "Veteran", "Captain", "Knight");
                    break;
                // Captain: 17 experience points; minus 1 Endurance, +1 Intelligence and +1
                // Charisma. Its fourteen automatic skills put SpeakCommon and ReadWrite at 4,
                // WeaponEdged at 3 and most others at 1. Heal, Artifice, Stealth, StreetWise and
                // WoodWise appear only among its nineteen potential bonuses.
                case "Captain":
                    occData.ExperiencePoints = 17;
                    occData.Name = "Captain";
                    occData.StatBonus[Stat.Endurance] = -1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 3;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 1;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 4;
                    occData.AutomaticSkillBonus[Skill.Ride] = 2;


                    // Captain's potential table reaches 9 for SpeakCommon, ReadWrite and Ride and
                    // 8 for WeaponImpact and WeaponFlail.
                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 7;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 5;
                    occData.PotentialSkillBonus[Skill.Virtue] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 4;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 6;
                    occData.PotentialSkillBonus[Skill.Artifice] = 6;
                    occData.PotentialSkillBonus[Skill.Stealth] = 6;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 6;
                    occData.PotentialSkillBonus[Skill.Ride] = 9;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    occData.StartingArmor.Add("BrigandineVitals");
                    occData.StartingArmor.Add("StuddedLeatherLimbs");

                    // All four children sit under one And node: Perception, Intelligence and
                    // Charisma each checked GreaterThan 20, and an Inclusion history list of seven
                    // occupations. Priest and Abbot repeat the same three-stat block at 20 and
                    // Bishop raises it to 25, so changing one of these thresholds may call for
                    // matching changes in the others.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]
                            {
                               new OccupationStatValidator(Stat.Perception,IntegerOccupationValidations.GreaterThan,20),
                               new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,20),
                               new OccupationStatValidator(Stat.Charisma,IntegerOccupationValidations.GreaterThan,20),
                               new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Veteran","Captain","Knight","Schulz","Courtier","Manorial Lord","Bishop")
                            }
                        );
                    break;
                // Hunter: 20 experience points and four stat changes, +1 to Endurance, Agility and
                // Intelligence and minus 1 Strength. Its twelve automatic skills reach 4 for
                // WeaponBow, Stealth and WoodWise. Its sixteen potential skills omit SpeakLatin,
                // ReadWrite and StreetWise, and Stealth and WoodWise reach 9.
                case "Hunter":
                    occData.ExperiencePoints = 20;
                    occData.Name = "Hunter";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Agility] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.Heal] = 2;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 4;
                    occData.AutomaticSkillBonus[Skill.Ride] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 4;


                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 5;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 1;
                    occData.PotentialSkillBonus[Skill.Religion] = 2;
                    occData.PotentialSkillBonus[Skill.Virtue] = 2;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 2;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 3;
                    occData.PotentialSkillBonus[Skill.Stealth] = 9;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 9;

                    occData.StartingArmor.Add("StuddedLeatherVitals");
                    occData.StartingArmor.Add("LeatherLimbs");

                    // The root is an Or with three branches. The first is an And of age EqualTo 15
                    // with social class EqualTo any of Nobility, CountryCommoner or CountryCrafts.
                    // The second is a WoodWise skill check GreaterThan 15. The third is an
                    // Inclusion history list of thirteen occupations, Hunter among them. The class
                    // check takes several Childhoods values in one call, the same multi-value form
                    // the later age-15 branches use.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[]
                                    {
                                        new OccupationCharacteristicValidator(Characteristics.Age,IntegerOccupationValidations.EqualTo,15),
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass,IntegerOccupationValidations.EqualTo,Childhoods.Nobility,Childhoods.CountryCommoner,Childhoods.CountryCrafts)
                                    }
                                ),
                                new OccupationSkillValidator(Skill.WoodWise,IntegerOccupationValidations.GreaterThan,15),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Recruit","Soldier","Veteran","Captain","Knight","Friar","Hermit","Peddler",
                                                               "Travelling Merchant","Peasant","Schulz","Hunter","Bandit")
                            }
                        );
                    break;
                // Bandit: 22 experience points; +1 Endurance, +1 Agility and minus 1 Charisma.
                // Among its ten automatic skills Virtue gets minus 1; Thief and Swindler are the
                // only other cases here with a negative automatic bonus. Its seventeen potential
                // skills skip Religion and SpeakLatin, and Stealth and WoodWise reach 9 as for
                // Hunter.
                case "Bandit":
                    occData.ExperiencePoints = 22;
                    occData.Name = "Bandit";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Agility] = 1;
                    occData.StatBonus[Stat.Charisma] = -1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = -1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 3;
                    occData.AutomaticSkillBonus[Skill.Ride] = 2;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 3;


                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 5;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 1;
                    occData.PotentialSkillBonus[Skill.Virtue] = 1;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 4;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 2;
                    occData.PotentialSkillBonus[Skill.Heal] = 5;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 9;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 2;
                    occData.PotentialSkillBonus[Skill.Ride] = 7;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 9;

                    occData.StartingArmor.Add("StuddedLeatherVitals");
                    occData.StartingArmor.Add("LeatherLimbs");

                    // An Or of two branches. The first is an And of age EqualTo 15 with social
                    // class NotEqualTo WealthyUrban, the only NotEqualTo comparison in this
                    // method. The second is an Inclusion history list of fifteen occupations that
                    // includes Bandit itself, Thief, Vagabond and Swindler.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[]
                                    {
                                        new OccupationCharacteristicValidator(Characteristics.Age,IntegerOccupationValidations.EqualTo,15),
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass,IntegerOccupationValidations.NotEqualTo,Childhoods.WealthyUrban)
                                    }
                                ),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Recruit","Soldier","Veteran","Captain","Peasant","Hunter",
                                                           "Friar","Hermit","Schulz","Peddler","Laborer","Thief","Bandit","Vagabond","Swindler")
                            }
                        );
                    break;
                // Peasant: 28 experience points; +1 Endurance, +1 Strength and minus 1
                // Intelligence. It sets ten automatic and eighteen potential skills, and ReadWrite
                // is absent from both tables. There is no StartingArmor line, so the armor
                // collection stays as the Occupation constructor left it.
                case "Peasant":
                    occData.ExperiencePoints = 28;
                    occData.Name = "Peasant";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Strength] = 1;
                    occData.StatBonus[Stat.Intelligence] = -1;

                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 3;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.Ride] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 2;


                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 1;
                    occData.PotentialSkillBonus[Skill.Religion] = 1;
                    occData.PotentialSkillBonus[Skill.Virtue] = 3;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 3;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 1;
                    occData.PotentialSkillBonus[Skill.Heal] = 5;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 6;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 2;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    // A Nor root, the same shape Vagabond and Laborer use. Its children are an And
                    // of age EqualTo 15 with social class WealthyUrban, a PastInclusion list of
                    // nine occupations and an Inclusion list of six. Vagabond and Laborer put
                    // Nobility in the age branch where Peasant puts WealthyUrban, and Peasant's
                    // PastInclusion list names Journeyman Craftsman in place of their Schulz.
                    occData.OccupationValidatior = new OccupationNorValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[]
                                    {
                                        new OccupationCharacteristicValidator(Characteristics.Age,IntegerOccupationValidations.EqualTo,15),
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass,IntegerOccupationValidations.EqualTo, Childhoods.WealthyUrban)
                                    }
                                ),
                                new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion,"Captain","Knight","Courtier","Noble Heir","Priest",
                                                               "Journeyman Craftsman","Travelling Merchant","Professor","Alchemist"),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Manorial Lord","Abbot","Bishop","Merchant Proprietor",
                                                               "Master Alchemist","Master Craftsman")
                            }
                        );
                    break;
                // Schulz: 24 experience points, +1 Intelligence and +1 Charisma. Its thirteen
                // automatic skills are led by SpeakCommon at 4. Among its nineteen potential
                // skills, SpeakCommon reaches 9 while Stealth and WoodWise sit at 1.
                case "Schulz":
                    occData.ExperiencePoints = 24;
                    // The only case here whose Name differs from its case label.
                    // GetOccupation("Village Schulz") misses this case and returns an unfilled
                    // occupation, while the history lists across this method refer to it as
                    // Schulz.
                    occData.Name = "Village Schulz";
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 1;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 2;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 2;
                    occData.AutomaticSkillBonus[Skill.Ride] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 1;


                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 5;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 5;
                    occData.PotentialSkillBonus[Skill.Virtue] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 3;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 8;
                    occData.PotentialSkillBonus[Skill.Heal] = 6;
                    occData.PotentialSkillBonus[Skill.Artifice] = 5;
                    occData.PotentialSkillBonus[Skill.Stealth] = 1;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 5;
                    occData.PotentialSkillBonus[Skill.Ride] = 8;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 1;

                    occData.StartingArmor.Add("CuirbouilliVitals");
                    occData.StartingArmor.Add("StuddedLeatherLimbs");

                    // An And of two Inclusion history validators: one lists only Peasant, the
                    // other lists eleven occupations that include Schulz itself. It is the only
                    // tree here that places two history validators of the same mode side by side.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[] {
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Peasant"),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Veteran","Captain","Noble Heir","Knight","Manorial Lord",
                                                               "Priest","Abbot","Bishop","Merchant Proprietor","Professor","Schulz")
                            }
                        );
                    break;
                // Noble Heir: 21 experience points; minus 1 Perception, +1 Intelligence and +1
                // Charisma. It sets only eight automatic skills, with WeaponEdged highest at 4,
                // but all nineteen potential skills, where SpeakCommon, ReadWrite and Ride reach 9
                // and Religion and Heal 8.
                case "Noble Heir":
                    occData.ExperiencePoints = 21;
                    occData.Name = "Noble Heir";
                    occData.StatBonus[Stat.Perception] = -1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 2;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 2;
                    occData.AutomaticSkillBonus[Skill.Ride] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 6;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 8;
                    occData.PotentialSkillBonus[Skill.Virtue] = 7;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 4;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 8;
                    occData.PotentialSkillBonus[Skill.Artifice] = 3;
                    occData.PotentialSkillBonus[Skill.Stealth] = 6;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 6;
                    occData.PotentialSkillBonus[Skill.Ride] = 9;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    occData.StartingArmor.Add("StuddedLeatherVitals");
                    occData.StartingArmor.Add("LeatherLimbs");

                    // A two-branch Or: social class EqualTo Nobility, or an Inclusion history of
                    // Courtier alone. It is the only social-class check in this method that is not
                    // paired with an age-15 condition.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationCharacteristicValidator
                                (Characteristics.SocialClass,IntegerOccupationValidations.EqualTo, Childhoods.Nobility),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Courtier")
                            }
                        );
                    break;
                // Courtier: 12 experience points, tied with Friar for the lowest here; minus 1
                // Strength against +1 to Perception, Intelligence and Charisma. Its automatic
                // SpeakCommon of 6 matches the largest automatic value used in this method. Its
                // potential table gives SpeakCommon, SpeakLatin and ReadWrite 9 each.
                case "Courtier":
                    occData.ExperiencePoints = 12;
                    occData.Name = "Courtier";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 2;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 6;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 4;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 4;
                    occData.AutomaticSkillBonus[Skill.Ride] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 5;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 8;
                    occData.PotentialSkillBonus[Skill.Virtue] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 6;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 4;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 8;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    // One armor piece, LeatherVitals, and no limbs piece; Peddler and Local Trader
                    // start the same way.
                    occData.StartingArmor.Add("LeatherVitals");

                    // An Or of three branches. The first is an And of age EqualTo 15 with social
                    // class Nobility or WealthyUrban. The second is a PastInclusion list of six
                    // occupations and the third an Inclusion list of Manorial Lord and Knight.
                    // Knight therefore appears in two history lists, once under each mode.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[]
                                    {
                                        new OccupationAndValidator
                                        (
                                            new OccupationValidator[]
                                            {
                                                new OccupationCharacteristicValidator(Characteristics.Age,IntegerOccupationValidations.EqualTo,15),
                                                new OccupationCharacteristicValidator(Characteristics.SocialClass,IntegerOccupationValidations.EqualTo,
                                                                                     Childhoods.Nobility,Childhoods.WealthyUrban)
                                            }
                                        ),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion,"Schulz","Captain","Knight","Priest","Abbot","Bishop"),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Manorial Lord","Knight")
                                    }
                        );
                    break;
                // Knight: 16 experience points and +1 to each of Endurance, Strength and Agility,
                // with no negative stat. It sets eleven automatic and eighteen potential skills,
                // and Artifice is missing from both. WeaponFlail and WeaponBow at 8 and
                // SpeakCommon and Ride at 9 lead the potentials.
                case "Knight":
                    occData.ExperiencePoints = 16;
                    occData.Name = "Knight";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Strength] = 1;
                    occData.StatBonus[Stat.Agility] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 3;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 2;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 2;
                    occData.AutomaticSkillBonus[Skill.Ride] = 3;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 6;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 1;
                    occData.PotentialSkillBonus[Skill.Religion] = 6;
                    occData.PotentialSkillBonus[Skill.Virtue] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 3;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 4;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 4;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 4;
                    occData.PotentialSkillBonus[Skill.Ride] = 9;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    // BrigandineVitals with ChainmailLimbs; no other case in this method adds a
                    // chainmail limbs piece.
                    occData.StartingArmor.Add("BrigandineVitals");
                    occData.StartingArmor.Add("ChainmailLimbs");

                    // An And of a Virtue skill check GreaterThan 16 and an Or of two history
                    // validators: PastInclusion over five occupations, and Inclusion over Manorial
                    // Lord and Knight. The Virtue check sits beside the Or, not inside either of
                    // its branches.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationSkillValidator(Skill.Virtue,IntegerOccupationValidations.GreaterThan,16),
                                new OccupationOrValidator
                                (
                                    new OccupationValidator[]
                                    {
                                        new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion, "Captain", "Courtier","Noble Heir","Abbot","Bishop"),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion, "Manorial Lord","Knight")
                                    }
                                )
                            }
                        );
                    break;
                // Manorial Lord: 16 experience points; minus 1 Strength, +1 Intelligence and +2
                // Charisma, the only +2 Charisma here. Its nine automatic skills put Religion and
                // SpeakCommon at 4. Its eighteen potential skills have no WeaponEdged entry,
                // although WeaponEdged gets an automatic 2.
                case "Manorial Lord":
                    occData.ExperiencePoints = 16;
                    occData.Name = "Manorial Lord";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 2;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 2;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 4;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 3;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 1;
                    occData.AutomaticSkillBonus[Skill.Ride] = 2;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 5;
                    occData.PotentialSkillBonus[Skill.Religion] = 3;
                    occData.PotentialSkillBonus[Skill.Virtue] = 8;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 8;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 4;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 4;
                    occData.PotentialSkillBonus[Skill.Ride] = 9;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 8;

                    occData.StartingArmor.Add("ChainmailVitals");
                    occData.StartingArmor.Add("LeatherLimbs");

                    // An Or of two history validators: PastInclusion over Manorial Lord alone, and
                    // PossibleInclusion over Noble Heir, Courtier, Abbot and Bishop. The tree has
                    // no stat, skill, age or class check.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion,"Manorial Lord"),
                                new OccupationHistoryValidator(PreviousOccupationValidations.PossibleInclusion,
                                                               "Noble Heir","Courtier","Abbot","Bishop")
                            }
                        );
                    break;
                // Hermit: 20 experience points; +1 Endurance, Strength and Perception, and minus 1
                // Charisma. Its ten automatic skills put Virtue at 6. Its seventeen potential
                // skills omit SpeakCommon and StreetWise, and Virtue and WoodWise reach 9. No
                // armor is added.
                case "Hermit":
                    occData.ExperiencePoints = 20;
                    occData.Name = "Hermit";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Strength] = 1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Charisma] = -1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 2;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 6;
                    occData.AutomaticSkillBonus[Skill.Heal] = 2;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 2;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 4;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 2;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 6;
                    occData.PotentialSkillBonus[Skill.Virtue] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 2;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 4;
                    occData.PotentialSkillBonus[Skill.Heal] =7;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 6;
                    occData.PotentialSkillBonus[Skill.Ride] = 2;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 9;

                    // Saints is 1 here and for Monk/Nun, Friar and Priest, and 2 for Abbot and
                    // Bishop. Every other case leaves it at the Occupation default.
                    occData.Saints = 1;
                    // A single skill check, Virtue GreaterThan 15, with no history, age or class
                    // condition. Hermit is the only case whose entire validator is one skill
                    // check.
                    occData.OccupationValidatior = new OccupationSkillValidator(Skill.Virtue, IntegerOccupationValidations.GreaterThan, 15);
                    break;
                // Novice Monk/Nun: 23 experience points and one stat bonus, +1 Intelligence. Its
                // eight automatic skills are led by Virtue at 5 and Religion at 4, and all
                // nineteen potential skills are set, with ReadWrite at 9. The slash in the label
                // cannot appear in a file name, so export reaches this case through an Occupations
                // field value.
                case "Novice Monk/Nun":
                    occData.ExperiencePoints = 23;
                    occData.Name = "Novice Monk/Nun";
                    occData.StatBonus[Stat.Intelligence] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 4;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 5;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 3;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 3;


                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 2;
                    occData.PotentialSkillBonus[Skill.Religion] = 6;
                    occData.PotentialSkillBonus[Skill.Virtue] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 3;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 6;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 7;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 2;
                    occData.PotentialSkillBonus[Skill.Ride] = 2;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 4;

                    // Exclusion rejects anyone who comes straight from one of these clerical
                    // occupations, so a novice cannot serve two terms in a row.
                    occData.OccupationValidatior = new OccupationHistoryValidator(PreviousOccupationValidations.Exclusion, "Abbot", "Bishop", "Friar", "Monk/Nun",
                                                                                  "Novice Monk/Nun", "Priest");
                    break;
                // Monk/Nun: 23 experience points; minus 1 Perception and +1 Intelligence. Its
                // twelve automatic skills again top out at Virtue 5 and Religion 4. Its eighteen
                // potential skills leave out StreetWise, and SpeakLatin and ReadWrite reach 9.
                case "Monk/Nun":
                    occData.ExperiencePoints = 23;
                    occData.Name = "Monk/Nun";
                    occData.StatBonus[Stat.Perception] = -1;
                    occData.StatBonus[Stat.Intelligence] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 4;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 5;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 3;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 3;
                    occData.AutomaticSkillBonus[Skill.Heal] = 2;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 5;
                    occData.PotentialSkillBonus[Skill.Virtue] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 4;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 8;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.Ride] = 1;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 4;

                    occData.Saints = 1;

                    // An And of five checks: Religion GreaterThan 5; Perception, Intelligence and
                    // Charisma each GreaterThan 15; and an Inclusion history list of fourteen
                    // occupations that includes Novice Monk/Nun and Monk/Nun itself. This stat
                    // floor of 15 sits below the 20 of Captain, Priest and Abbot and the 25 of
                    // Bishop.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[] 
                            {   
                                new OccupationSkillValidator(Skill.Religion,IntegerOccupationValidations.GreaterThan,5),
                                new OccupationStatValidator(Stat.Perception,IntegerOccupationValidations.GreaterThan,15),
                                new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,15),
                                new OccupationStatValidator(Stat.Charisma,IntegerOccupationValidations.GreaterThan,15),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Noble Heir","Courtier","Manorial Lord",
                                                               "Novice Monk/Nun","Monk/Nun","Friar","Priest","Abbot","Bishop",
                                                               "Student","Clerk","Physician","Professor","Alchemist")
                            }
                        );
                    break;
                // Friar: 12 experience points; +1 Endurance, minus 1 Perception and +1 Charisma.
                // Its ten automatic skills put Virtue, SpeakCommon and ReadWrite at 4. All
                // nineteen potential skills are set, with SpeakCommon at 9.
                case "Friar":
                    occData.ExperiencePoints = 12;
                    occData.Name = "Friar";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Perception] = -1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 2;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 4;
                    occData.AutomaticSkillBonus[Skill.Heal] = 2;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 3;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 2;
                    occData.PotentialSkillBonus[Skill.Religion] = 6;
                    occData.PotentialSkillBonus[Skill.Virtue] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 8;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 8;
                    occData.PotentialSkillBonus[Skill.Heal] = 7; 
                    occData.PotentialSkillBonus[Skill.Artifice] = 3;
                    occData.PotentialSkillBonus[Skill.Stealth] = 3;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    occData.Saints = 1;

                    // An And of a Gender check EqualTo Genders.Male, the only gender condition in
                    // this method, and an Inclusion history list of five: Hermit, Novice Monk/Nun,
                    // Priest, Abbot and Bishop. The gender value goes through the same
                    // characteristic validator and integer comparison enum as age and social
                    // class.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationCharacteristicValidator(Characteristics.Gender, IntegerOccupationValidations.EqualTo, Genders.Male),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Hermit","Novice Monk/Nun","Priest",
                                                               "Abbot","Bishop")
                            }
                        );
                    break;
                // Priest: 23 experience points; minus 1 Strength and +1 to Perception,
                // Intelligence and Charisma. Its eight automatic skills put Religion and Virtue at
                // 4. Its nineteen potential skills reach 9 for SpeakCommon and SpeakLatin.
                case "Priest":
                    occData.ExperiencePoints = 23;
                    occData.Name = "Priest";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 4;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 2;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 2;
                    occData.AutomaticSkillBonus[Skill.Heal] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 3;
                    occData.PotentialSkillBonus[Skill.Religion] = 7;
                    occData.PotentialSkillBonus[Skill.Virtue] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 8;
                    occData.PotentialSkillBonus[Skill.Heal] = 8;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 4;
                    occData.PotentialSkillBonus[Skill.Ride] = 2;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 4;

                    occData.Saints = 1;

                    // An And of the three stat checks at GreaterThan 20 and an Or of three history
                    // validators, one for each mode. Inclusion covers four occupations including
                    // Priest itself, PastInclusion six, and PossibleInclusion four, among them
                    // Oblate and Student. No other tree here uses Inclusion, PastInclusion and
                    // PossibleInclusion together.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationStatValidator(Stat.Perception,IntegerOccupationValidations.GreaterThan,20),
                                new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,20),
                                new OccupationStatValidator(Stat.Charisma,IntegerOccupationValidations.GreaterThan,20),
                                new OccupationOrValidator
                                (
                                    new OccupationValidator[]
                                    {
                                         new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion, "Manorial Lord","Priest","Abbot","Bishop"),
                                         new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion, "Noble Heir","Courtier",
                                                                        "Schulz","Monk/Nun","Clerk","Professor"),
                                         new OccupationHistoryValidator(PreviousOccupationValidations.PossibleInclusion,"Novice Monk/Nun","Oblate","Student","Friar")
                                    }
                                )
                            }
                        );
                    break;
                // Abbot: 23 experience points; minus 1 Endurance and Strength, +1 Perception,
                // Intelligence and Charisma. It sets seven automatic skills with Religion at 4,
                // and nineteen potential skills with Virtue, SpeakCommon, SpeakLatin and ReadWrite
                // at 9.
                case "Abbot":
                    occData.ExperiencePoints = 23;
                    occData.Name = "Abbot";
                    occData.StatBonus[Stat.Endurance] = -1;
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 4;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 3;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 2;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 1;
                    occData.AutomaticSkillBonus[Skill.Heal] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 8;
                    occData.PotentialSkillBonus[Skill.Virtue] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 8;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 4;
                    occData.PotentialSkillBonus[Skill.Ride] = 3;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 4;

                    // Two saints, as for Bishop; the other cases that set Saints give one.
                    occData.Saints = 2;

                    // An And of five children: the three stats GreaterThan 20, Religion
                    // GreaterThan 15, and an Or of two history validators. The Or pairs a
                    // PastInclusion list of six occupations, Abbot included, with a
                    // PossibleInclusion list of Monk/Nun and Professor. The Religion floor of 15
                    // is three times the 5 that Monk/Nun asks for.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]{
                                new OccupationStatValidator(Stat.Perception,IntegerOccupationValidations.GreaterThan,20),
                                new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,20),
                                new OccupationStatValidator(Stat.Charisma,IntegerOccupationValidations.GreaterThan,20),
                                new OccupationSkillValidator(Skill.Religion,IntegerOccupationValidations.GreaterThan,15),
                                new OccupationOrValidator
                                (
                                    new OccupationValidator[]
                                    {
                                        new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion, "Noble Heir","Courtier","Manorial Lord",
                                                                        "Priest","Abbot","Bishop"),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.PossibleInclusion, "Monk/Nun","Professor")
                                    }
                                )
                            }
                        );
                    break;
                // Bishop: 18 experience points; minus 1 Strength and +1 to Perception,
                // Intelligence and Charisma. Its seven automatic skills go no higher than 4. Its
                // nineteen potential skills reach 9 for Religion, SpeakCommon, SpeakLatin and
                // ReadWrite.
                case "Bishop":
                    occData.ExperiencePoints = 18;
                    occData.Name = "Bishop";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.Alchemy] = 2;
                    occData.AutomaticSkillBonus[Skill.Religion] = 4;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 3;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 3;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 2;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 5;
                    occData.PotentialSkillBonus[Skill.Religion] = 9;
                    occData.PotentialSkillBonus[Skill.Virtue] = 8;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 8;
                    occData.PotentialSkillBonus[Skill.Artifice] = 3;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 6;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 2;

                    occData.Saints = 2;

                    // An And of the three stats GreaterThan 25 and an Or of two history
                    // validators: PastInclusion over Abbot and Bishop, and PossibleInclusion over
                    // Courtier, Manorial Lord and Priest. 25 is the highest floor applied to all
                    // three stats at once, though Alchemist and Master Alchemist set higher floors
                    // on Intelligence alone. Unlike Abbot, Bishop has no Religion check.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]{
                                new OccupationStatValidator(Stat.Perception,IntegerOccupationValidations.GreaterThan,25),
                                new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,25),
                                new OccupationStatValidator(Stat.Charisma,IntegerOccupationValidations.GreaterThan,25),
                                new OccupationOrValidator
                                (
                                    new OccupationValidator[]
                                    {
                                        new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion, "Abbot","Bishop"),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.PossibleInclusion, "Courtier","Manorial Lord","Priest")
                                    }
                                )
                            }
                        );
                    break;
                // Oblate: 22 experience points; +1 Intelligence and minus 1 Charisma. Its nine
                // automatic skills put SpeakLatin and ReadWrite at 4. All nineteen potential
                // skills are set, with ReadWrite at 9.
                case "Oblate":
                    occData.ExperiencePoints = 22;
                    occData.Name = "Oblate";
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = -1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 3;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 4;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 4;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] =4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 2;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 6;
                    occData.PotentialSkillBonus[Skill.Religion] = 6;
                    occData.PotentialSkillBonus[Skill.Virtue] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 8;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 6;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 4;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 3;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 4;

                    // Formulae is 1 here and for Professor and Alchemist, and 2 for Master
                    // Alchemist; no other case sets it.
                    occData.Formulae = 1;

                    // An And of Intelligence GreaterThan 12 and an Exclusion history list of ten:
                    // Novice Monk/Nun, Monk/Nun, Friar, Priest, Abbot, Bishop, Clerk, Professor,
                    // Physician and Alchemist. Oblate does not appear on its own list.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,12),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Exclusion,
                                                               "Novice Monk/Nun", "Monk/Nun","Friar","Priest","Abbot","Bishop","Clerk","Professor","Physician","Alchemist")
                            }
                        );
                    break;
                // Student: 24 experience points; +1 Perception and +1 Intelligence. Its eleven
                // automatic skills put ReadWrite at 5. All nineteen potential skills are set, with
                // ReadWrite at 8.
                case "Student":
                    occData.ExperiencePoints = 24;
                    occData.Name = "Student";
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 2;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 3;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 2;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 5;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 2;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] =4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 4;
                    occData.PotentialSkillBonus[Skill.Virtue] = 2;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 7;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 8;
                    occData.PotentialSkillBonus[Skill.Heal] = 5;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 4;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 4;
                    occData.PotentialSkillBonus[Skill.Ride] = 3;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 2;

                    // An Or of two branches. The first is age EqualTo 15 on its own, with no
                    // social-class condition. The second is an And of Intelligence GreaterThan 12,
                    // ReadWrite GreaterThan 6 and a PastInclusion list of sixteen occupations that
                    // ends with Student itself. Thief is the only other case whose age-15 branch
                    // has no class check.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                
                                new OccupationAndValidator(
                                    new OccupationValidator[]{
                                        new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,12),
                                        new OccupationSkillValidator(Skill.ReadWrite,IntegerOccupationValidations.GreaterThan,6),
                                        new OccupationHistoryValidator
                                        (PreviousOccupationValidations.PastInclusion,"Recruit","Soldier","Veteran","Hermit","Friar","Novice Monk/Nun","Monk/Nun","Oblate"
                                                                                 ,"Peddler","Local Trader","Travelling Merchant","Apprentice Craftsman","Journeyman Craftsman"
                                                                                 ,"Noble Heir","Swindler","Student")
                                    }
                                )
                            }
                        );
                    break;
                // Clerk: 27 experience points; minus 1 Strength, +1 Perception and +1
                // Intelligence. Its ten automatic skills put ReadWrite highest at 4. Among its
                // nineteen potential skills, SpeakLatin and ReadWrite reach 9 and WoodWise sits at
                // 1.
                case "Clerk":
                    occData.ExperiencePoints = 27;
                    occData.Name = "Clerk";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 2;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 2;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 4;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 2;
                    occData.PotentialSkillBonus[Skill.Religion] = 4;
                    occData.PotentialSkillBonus[Skill.Virtue] = 3;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 8;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 2;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 3;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 5;
                    occData.PotentialSkillBonus[Skill.Ride] = 3;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 1;


                    // The most deeply nested tree here, an Or over two Ands. The first And pairs
                    // age EqualTo 15 with class WealthyUrban. The second holds Intelligence
                    // GreaterThan 12, ReadWrite GreaterThan 15, and an inner Or of an Inclusion
                    // list of fourteen occupations and a PossibleInclusion list of Oblate,
                    // Monk/Nun and Travelling Merchant. Its ReadWrite floor of 15 lies between
                    // Student's 6 and Professor's 20.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationAndValidator(
                                    new OccupationValidator[] {
                                        new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.EqualTo, Childhoods.WealthyUrban)
                                    }
                                ),
                                new OccupationAndValidator(
                                    new OccupationValidator[]{
                                        new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,12),
                                        new OccupationSkillValidator(Skill.ReadWrite,IntegerOccupationValidations.GreaterThan,15),
                                        new OccupationOrValidator
                                        (
                                            new OccupationValidator[] 
                                            {
                                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Noble Heir","Courtier","Captain","Knight",
                                                                                "Schulz","Priest","Abbot","Bishop","Student","Clerk","Professor","Alchemist","Master Alchemist",
                                                                                "Merchant Proprietor"),
                                                new OccupationHistoryValidator(PreviousOccupationValidations.PossibleInclusion,"Oblate","Monk/Nun","Travelling Merchant")
                                            }
                                        )
                                    }
                                )
                            }
                        );
                    break;
                // Physician: 21 experience points; minus 1 Endurance and Strength, +1 Perception
                // and Intelligence. Its ten automatic skills put Heal at 5. Among its nineteen
                // potential skills, Heal reaches 9 and WeaponEdged 8, well above its other weapon
                // potentials of 3.
                case "Physician":
                    occData.ExperiencePoints = 21;
                    occData.Name = "Physician";
                    occData.StatBonus[Stat.Endurance] = -1;
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 2;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 2;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 1;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 2;
                    occData.AutomaticSkillBonus[Skill.Heal] = 5;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 6;
                    occData.PotentialSkillBonus[Skill.Religion] = 5;
                    occData.PotentialSkillBonus[Skill.Virtue] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 8;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 8;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 8;
                    occData.PotentialSkillBonus[Skill.Heal] = 9;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 5;
                    occData.PotentialSkillBonus[Skill.Ride] = 7;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 2;
                                      
                    // An And of Heal GreaterThan 15 and an Inclusion history list of six: Student,
                    // Clerk, Professor, Physician, Alchemist and Master Alchemist.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]{
                                new OccupationSkillValidator(Skill.Heal,IntegerOccupationValidations.GreaterThan,15),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,
                                                               "Student","Clerk","Professor","Physician","Alchemist","Master Alchemist")
                            }
                        );
                    break;
                // Professor: 24 experience points; minus 1 Endurance and Strength, +1 Perception
                // and +2 Intelligence. Its eight automatic skills put SpeakCommon at 5. In its
                // nineteen potential skills, SpeakCommon, SpeakLatin and ReadWrite reach 9 and all
                // seven weapon groups sit at 3.
                case "Professor":
                    occData.ExperiencePoints = 24;
                    occData.Name = "Professor";
                    occData.StatBonus[Stat.Endurance] = -1;
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 2;

                    occData.AutomaticSkillBonus[Skill.Alchemy] = 2;
                    occData.AutomaticSkillBonus[Skill.Religion] = 2;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 5;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 3;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 3;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 6;
                    occData.PotentialSkillBonus[Skill.Religion] = 7;
                    occData.PotentialSkillBonus[Skill.Virtue] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 7;
                    occData.PotentialSkillBonus[Skill.Artifice] = 6;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 4;
                    occData.PotentialSkillBonus[Skill.Ride] = 2;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 3;

                    // One formula, as for Oblate and Alchemist.
                    occData.Formulae = 1;

                    // An And of ReadWrite GreaterThan 20, the highest ReadWrite floor here, and an
                    // Inclusion history list of seven occupations that includes Professor itself.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]{
                                new OccupationSkillValidator(Skill.ReadWrite,IntegerOccupationValidations.GreaterThan,20),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,
                                                               "Abbot","Bishop","Clerk","Professor","Physician","Alchemist","Master Alchemist")
                            }
                        );
                    break;
                // Alchemist: 22 experience points; minus 1 Strength, +1 Perception and +1
                // Intelligence. Its nine automatic skills put Alchemy at 3 and SpeakCommon and
                // ReadWrite at 4. Its nineteen potential skills raise Alchemy to 7 and SpeakLatin
                // and ReadWrite to 9.
                case "Alchemist":
                    occData.ExperiencePoints = 22;
                    occData.Name = "Alchemist";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;

                    occData.AutomaticSkillBonus[Skill.Alchemy] = 3;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 2;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 4;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 7;
                    occData.PotentialSkillBonus[Skill.Religion] = 5;
                    occData.PotentialSkillBonus[Skill.Virtue] = 4;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 7;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 3;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 5;
                    occData.PotentialSkillBonus[Skill.Ride] = 3;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 4;

                    occData.Formulae = 1;

                    // An And of Intelligence GreaterThan 30 and an Or of two history validators:
                    // an Inclusion list of seven occupations, and a PossibleInclusion list of
                    // Oblate, Monk/Nun, Friar and Physician. Master Alchemist raises the
                    // Intelligence floor to 35 and narrows its history to Alchemist alone.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]{
                                 new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,30),
                                new OccupationOrValidator
                                (
                                    new OccupationValidator[]
                                    {
                                        new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Priest","Abbot","Bishop","Student","Clerk",
                                                                       "Professor","Alchemist"),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.PossibleInclusion,"Oblate","Monk/Nun","Friar","Physician")
                                    }
                                )
                            }
                        );
                    break;
                // Master Alchemist: 20 experience points and the same stat bonuses as Professor:
                // minus 1 Endurance and Strength, +1 Perception and +2 Intelligence. Its nine
                // automatic skills put Alchemy at 4 and SpeakCommon and ReadWrite at 5. Its
                // nineteen potential skills put Alchemy at 8 and all seven weapon groups at 2.
                case "Master Alchemist":
                    occData.ExperiencePoints = 20;
                    occData.Name = "Master Alchemist";
                    occData.StatBonus[Stat.Endurance] = -1;
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 2;

                    occData.AutomaticSkillBonus[Skill.Alchemy] = 4;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 5;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 2;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 5;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 2;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 2;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 2;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 2;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 2;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 2;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 2;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 8;
                    occData.PotentialSkillBonus[Skill.Religion] = 5;
                    occData.PotentialSkillBonus[Skill.Virtue] = 4;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 9;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 5;
                    occData.PotentialSkillBonus[Skill.Artifice] = 5;
                    occData.PotentialSkillBonus[Skill.Stealth] = 3;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 5;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    // Two formulae, the most any case sets.
                    occData.Formulae = 2;

                    // An And of Intelligence GreaterThan 35, the highest stat floor in this
                    // method, and an Inclusion history of Alchemist alone.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]{
                                new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,35),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,
                                                               "Alchemist")
                            }
                        );
                    break;
                // Vagabond: 27 experience points; +1 Endurance, +1 Agility and minus 1 Charisma.
                // Its nine automatic skills put StreetWise at 3. Its seventeen potential skills
                // skip WeaponDevice and SpeakLatin, with Stealth and StreetWise at 8.
                case "Vagabond":
                    occData.ExperiencePoints = 27;
                    occData.Name = "Vagabond";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Agility] = 1;
                    occData.StatBonus[Stat.Charisma] = -1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 2;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 3;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 2;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 1;
                    occData.PotentialSkillBonus[Skill.Religion] = 1;
                    occData.PotentialSkillBonus[Skill.Virtue] = 2;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 3;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 1;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 8;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 2;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 7;

                    // A Nor of three children: an And of age EqualTo 15 with class Nobility, a
                    // PastInclusion list of nine occupations and an Inclusion list of seven.
                    // Laborer has the same shape and age branch, the same nine past names in a
                    // slightly different order, and the same Inclusion list minus Journeyman
                    // Craftsman.
                    occData.OccupationValidatior = new OccupationNorValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[]
                                    {
                                        new OccupationCharacteristicValidator(Characteristics.Age,IntegerOccupationValidations.EqualTo,15),
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass,IntegerOccupationValidations.EqualTo,Childhoods.Nobility)
                                    }
                                ),
                                new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion,"Captain","Knight","Noble Heir","Courtier","Schulz","Priest",
                                                                "Professor","Travelling Merchant","Alchemist"),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Manorial Lord","Abbot","Bishop","Merchant Proprietor","Master Alchemist",
                                                               "Journeyman Craftsman","Master Craftsman")
                            }
                        );
                    break;
                // Peddler: 23 experience points; +1 Perception and +1 Intelligence. Its ten
                // automatic skills put WeaponImpact, SpeakCommon, StreetWise and WoodWise at 4.
                // Its nineteen potential skills top out at 8 for SpeakCommon and StreetWise.
                case "Peddler":
                    occData.ExperiencePoints = 23;
                    occData.Name = "Peddler";
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 4;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 4;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 5;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 3;
                    occData.PotentialSkillBonus[Skill.Religion] = 1;
                    occData.PotentialSkillBonus[Skill.Virtue] = 2;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 8;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 2;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 6;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 6;
                    occData.PotentialSkillBonus[Skill.Stealth] = 6;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 7;

                    occData.StartingArmor.Add("LeatherVitals");

                    // An And of two negative history checks: PastExclusion over eight occupations,
                    // the only PastExclusion in this method, and Exclusion over eight more. The
                    // sixteen names match Vagabond's Nor lists, except that Schulz moves from the
                    // past list to the plain one. There is no age or class branch.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[]{
                                new OccupationHistoryValidator(PreviousOccupationValidations.PastExclusion,"Captain","Knight","Noble Heir",
                                                               "Courtier","Priest","Professor",
                                                               "Travelling Merchant","Alchemist")
                                ,
                                new OccupationHistoryValidator(PreviousOccupationValidations.Exclusion,"Manorial Lord","Abbot","Bishop",
                                                               "Merchant Proprietor","Schulz","Master Alchemist",
                                                               "Journeyman Craftsman","Master Craftsman")                               
                            }
                        );
                    break;
                // Local Trader: 22 experience points; minus 1 Strength and +1 to Perception,
                // Intelligence and Charisma. Its nine automatic skills put WeaponEdged,
                // SpeakCommon and StreetWise at 4. All nineteen potential skills are set, with
                // SpeakCommon at 9.
                case "Local Trader":
                    occData.ExperiencePoints = 22;
                    occData.Name = "Local Trader";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 4;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 2;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 4;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 2;
                    occData.PotentialSkillBonus[Skill.Religion] = 2;
                    occData.PotentialSkillBonus[Skill.Virtue] = 3;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 2;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 8;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 4;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 6;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    occData.StartingArmor.Add("LeatherVitals");

                    // An Or of two Ands. The first pairs age EqualTo 15 with any of Nobility,
                    // WealthyUrban, TownTrades or CountryCrafts. The second holds SpeakCommon
                    // GreaterThan 5, Intelligence GreaterThan 12, and an Inclusion list of
                    // seventeen occupations that includes Local Trader itself, Peddler, Travelling
                    // Merchant and Merchant Proprietor. Only Apprentice Craftsman's age branch
                    // lists more classes.
                    occData.OccupationValidatior = new OccupationOrValidator
                    (
                        new OccupationValidator[]
                        {                            
                            new OccupationAndValidator
                            (
                                new OccupationValidator[]{
                                    new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                
                                    new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.EqualTo,Childhoods.Nobility, Childhoods.WealthyUrban
                                                                          ,Childhoods.TownTrades,Childhoods.CountryCrafts)
                                }
                            ), new OccupationAndValidator
                            (
                                new OccupationValidator[]{
                                    new OccupationSkillValidator(Skill.SpeakCommon, IntegerOccupationValidations.GreaterThan, 5),
                                    new OccupationStatValidator(Stat.Intelligence, IntegerOccupationValidations.GreaterThan, 12),
                                    new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Captain","Noble Heir",
                                                                   "Courtier","Monk/Nun","Priest","Abbot","Bishop","Clerk","Professor","Alchemist","Journeyman Craftsman",
                                                                   "Master Craftsman", "Swindler","Peddler", "Local Trader", "Travelling Merchant", "Merchant Proprietor")
                                }
                            )
                        }
                    );
                    break;
                // Travelling Merchant: 18 experience points; +1 to Perception, Intelligence and
                // Charisma. It sets eighteen automatic skills, every skill this method uses except
                // Virtue, mostly at 1. All nineteen potential skills are set, with SpeakCommon and
                // ReadWrite at 9.
                case "Travelling Merchant":
                    occData.ExperiencePoints = 18;
                    occData.Name = "Travelling Merchant";
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponFlail] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponPolearm] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 1;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 2;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 3;
                    occData.AutomaticSkillBonus[Skill.Ride] = 2;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 3;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 5;
                    occData.PotentialSkillBonus[Skill.Religion] = 4;
                    occData.PotentialSkillBonus[Skill.Virtue] = 4;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 4;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 3;
                    occData.PotentialSkillBonus[Skill.Stealth] = 3;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 8;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    // ChainmailVitals with LeatherLimbs; Soldier starts with the same vitals piece
                    // and Manorial Lord with this same pair.
                    occData.StartingArmor.Add("ChainmailVitals");
                    occData.StartingArmor.Add("LeatherLimbs");

                    // An Or of two Ands. The first pairs age EqualTo 15 with class Nobility or
                    // WealthyUrban. The second holds SpeakCommon GreaterThan 20, Intelligence
                    // GreaterThan 15 and an Inclusion list of eight occupations. That second And
                    // repeats Merchant Proprietor's whole validator check for check, so a change
                    // to either may need copying to the other.
                    occData.OccupationValidatior = new OccupationOrValidator
                    (
                        new OccupationValidator[]
                        {                            
                            new OccupationAndValidator
                            (
                                new OccupationValidator[]{
                                    new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                
                                    new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.EqualTo,Childhoods.Nobility, Childhoods.WealthyUrban)
                                }
                            ),                            
                            new OccupationAndValidator
                            (
                                new OccupationValidator[] {
                                    new OccupationSkillValidator(Skill.SpeakCommon, IntegerOccupationValidations.GreaterThan, 20),
                                    new OccupationStatValidator(Stat.Intelligence, IntegerOccupationValidations.GreaterThan, 15),
                                    new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Noble Heir",
                                                             "Manorial Lord","Professor","Master Alchemist",
                                                             "Master Craftsman", "Local Trader", "Travelling Merchant", "Merchant Proprietor")
                                }
                            )
                        }
                    );
                    break;
                // Merchant Proprietor: 23 experience points; minus 1 Endurance and Strength, +1
                // Perception, Intelligence and Charisma. Its seven automatic skills put
                // SpeakCommon highest at 6. Among its nineteen potential skills, SpeakCommon,
                // ReadWrite and StreetWise reach 9 and WoodWise sits at 1. No armor is added.
                case "Merchant Proprietor":
                    occData.ExperiencePoints = 23;
                    occData.Name = "Merchant Proprietor";
                    occData.StatBonus[Stat.Endurance] = -1;
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 6;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 1;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 4;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 4;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 6;
                    occData.PotentialSkillBonus[Skill.Religion] = 4;
                    occData.PotentialSkillBonus[Skill.Virtue] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 5;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 3;
                    occData.PotentialSkillBonus[Skill.Artifice] = 3;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 9;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 1;

                    // An And of SpeakCommon GreaterThan 20, Intelligence GreaterThan 15 and an
                    // Inclusion list of eight occupations that includes Merchant Proprietor
                    // itself. Unlike Travelling Merchant, it has no age-15 alternative.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationSkillValidator(Skill.SpeakCommon, IntegerOccupationValidations.GreaterThan, 20),
                                new OccupationStatValidator(Stat.Intelligence, IntegerOccupationValidations.GreaterThan, 15),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Noble Heir",
                                                                "Manorial Lord","Professor","Master Alchemist",
                                                                "Master Craftsman", "Local Trader", "Travelling Merchant", "Merchant Proprietor")
                            }
                        );
                    break;
                // Laborer: 31 experience points, the most of any case here; +1 Endurance, +1
                // Strength and minus 1 Intelligence. Its nine automatic skills go no higher than
                // 2. Its seventeen potential skills skip WeaponFlail and WeaponDevice, with
                // WeaponImpact at 8.
                case "Laborer":
                    occData.ExperiencePoints = 31;
                    occData.Name = "Laborer";
                    occData.StatBonus[Stat.Endurance] = 1;
                    occData.StatBonus[Stat.Strength] = 1;
                    occData.StatBonus[Stat.Intelligence] = -1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 2;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 2;
                    occData.AutomaticSkillBonus[Skill.Ride] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 2;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 1;
                    occData.PotentialSkillBonus[Skill.Religion] = 2;
                    occData.PotentialSkillBonus[Skill.Virtue] = 4;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 1;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 4;
                    occData.PotentialSkillBonus[Skill.Heal] = 5;
                    occData.PotentialSkillBonus[Skill.Artifice] = 4;
                    occData.PotentialSkillBonus[Skill.Stealth] = 6;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 7;
                    occData.PotentialSkillBonus[Skill.Ride] = 3;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 6;

                    // The same Nor shape as Vagabond: an And of age EqualTo 15 with class
                    // Nobility, a PastInclusion list of nine, and an Inclusion list of six.
                    // Peasant's age branch names WealthyUrban where this one names Nobility.
                    occData.OccupationValidatior = new OccupationNorValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[]{
                                        new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.EqualTo,Childhoods.Nobility)
                                    }
                                ),
                                new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion,"Captain","Knight","Noble Heir",
                                                       "Courtier","Schulz","Priest","Professor","Alchemist","Travelling Merchant")
                                ,
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Manorial Lord","Abbot","Bishop",
                                                       "Merchant Proprietor","Master Alchemist","Master Craftsman")                               
                            }
                        );
                    break;
                // Apprentice Craftsman: 28 experience points; +1 Agility, +1 Intelligence and
                // minus 1 Charisma. Its ten automatic skills put Artifice at 5, and its nineteen
                // potential skills put Artifice and StreetWise at 6. The validator is an Or of
                // three Ands. The first pairs age 15 with any of five social classes, the widest
                // class set here, with Nobility not among them. The second uses a PastInclusion
                // list of eleven occupations, and the third uses Vagabond's seven-name Inclusion
                // list.
                case "Apprentice Craftsman":
                    occData.ExperiencePoints = 28;
                    occData.Name = "Apprentice Craftsman";
                    occData.StatBonus[Stat.Agility] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = -1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 2;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 5;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 5;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 3;
                    occData.PotentialSkillBonus[Skill.Virtue] = 3;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 2;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 5;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 6;
                    occData.PotentialSkillBonus[Skill.Stealth] = 4;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 6;
                    occData.PotentialSkillBonus[Skill.Ride] = 2;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 2;

                    // Both non-age routes also demand Exclusion of "Apprentice Craftsman", so one
                    // apprenticeship cannot follow straight on another.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[]{
                                        new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.EqualTo,Childhoods.CountryCommoner, Childhoods.CountryCrafts,
                                                                        Childhoods.TownTrades, Childhoods.UrbanCommoner, Childhoods.WealthyUrban)
                                    }
                                ),
                                new OccupationAndValidator(
                                    new OccupationValidator[]{
                                        new OccupationHistoryValidator(PreviousOccupationValidations.PastInclusion,"Captain","Knight","Noble Heir",
                                                               "Courtier","Schulz","Priest","Clerk","Physician","Professor","Alchemist","Travelling Merchant"),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.Exclusion,"Apprentice Craftsman")
                                    }
                                ),
                                new OccupationAndValidator(
                                    new OccupationValidator[]{
                                        new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Manorial Lord","Abbot","Bishop",
                                                                       "Merchant Proprietor","Master Alchemist","Journeyman Craftsman","Master Craftsman"),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.Exclusion,"Apprentice Craftsman")
                                    }
                                )
                            }
                        );
                    break;
                // Journeyman Craftsman: 26 experience points; minus 1 Strength, +1 Agility and +1
                // Perception. Its twelve automatic skills put Artifice at 5. All nineteen
                // potential skills are set, with Artifice at 8.
                case "Journeyman Craftsman":
                    occData.ExperiencePoints = 26;
                    occData.Name = "Journeyman Craftsman";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Agility] = 1;
                    occData.StatBonus[Stat.Perception] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponBow] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 1;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 2;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 5;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 2;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 7;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 4;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 3;
                    occData.PotentialSkillBonus[Skill.Religion] = 2;
                    occData.PotentialSkillBonus[Skill.Virtue] = 3;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 6;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 3;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 6;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 8;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 6;
                    occData.PotentialSkillBonus[Skill.Ride] = 4;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 2;

                    // An Or of two branches. The first is an And of age EqualTo 15 with class
                    // CountryCrafts or TownTrades. The second is an Inclusion list of five: the
                    // three craftsman grades, Physician and Alchemist. Neither branch has a stat
                    // or skill check.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[]{
                                        new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.EqualTo,Childhoods.CountryCrafts, Childhoods.TownTrades)
                                    }
                                ),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Apprentice Craftsman","Journeyman Craftsman","Master Craftsman"
                                                               ,"Physician","Alchemist")
                            }
                        );
                    break;
                // Master Craftsman: 20 experience points; minus 1 Endurance and +1 to Perception,
                // Intelligence and Charisma. Its ten automatic skills put Artifice at 5. Its
                // eighteen potential skills have no SpeakLatin, and ReadWrite and Artifice reach
                // 9.
                case "Master Craftsman":
                    occData.ExperiencePoints = 20;
                    occData.Name = "Master Craftsman";
                    occData.StatBonus[Stat.Endurance] = -1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 1;
                    occData.AutomaticSkillBonus[Skill.WeaponDevice] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 2;
                    occData.AutomaticSkillBonus[Skill.Religion] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = 2;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 2;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 5;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 3;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 3;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 4;
                    occData.PotentialSkillBonus[Skill.Religion] = 3;
                    occData.PotentialSkillBonus[Skill.Virtue] = 5;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 8;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 9;
                    occData.PotentialSkillBonus[Skill.Heal] = 4;
                    occData.PotentialSkillBonus[Skill.Artifice] = 9;
                    occData.PotentialSkillBonus[Skill.Stealth] = 2;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 6;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 1;

                    // An And of Intelligence GreaterThan 12 and an Inclusion list of Journeyman
                    // Craftsman, Master Craftsman and Merchant Proprietor; Apprentice Craftsman is
                    // not on it.
                    occData.OccupationValidatior = new OccupationAndValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationStatValidator(Stat.Intelligence, IntegerOccupationValidations.GreaterThan, 12),
                                new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Journeyman Craftsman","Master Craftsman"
                                                                       ,"Merchant Proprietor")
                            }
                        );
                    break;
                // Thief: 22 experience points; +1 Agility and Intelligence, minus 1 Charisma. Its
                // eleven automatic skills put Stealth at 6 and Virtue at minus 1. Its eighteen
                // potential skills have no SpeakLatin, and Stealth reaches 9.
                case "Thief":
                    occData.ExperiencePoints = 22;
                    occData.Name = "Thief";
                    occData.StatBonus[Stat.Agility] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = -1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 3;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 3;
                    occData.AutomaticSkillBonus[Skill.WeaponThrowing] = 2;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = -1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 2;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 6;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 3;
                    occData.AutomaticSkillBonus[Skill.Ride] = 1;
                    occData.AutomaticSkillBonus[Skill.WoodWise] = 1;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 3;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 5;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 6;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 1;
                    occData.PotentialSkillBonus[Skill.Religion] = 1;
                    occData.PotentialSkillBonus[Skill.Virtue] = 1;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 4;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 2;
                    occData.PotentialSkillBonus[Skill.Heal] = 2;
                    occData.PotentialSkillBonus[Skill.Artifice] = 7;
                    occData.PotentialSkillBonus[Skill.Stealth] = 9;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 1;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 3;

                    // LeatherVitals with LeatherLimbs, the only two-piece set in this method that
                    // uses plain leather for both pieces.
                    occData.StartingArmor.Add("LeatherVitals");
                    occData.StartingArmor.Add("LeatherLimbs");

                    // An Or of two branches: age EqualTo 15 alone, with no class check, and an And
                    // of StreetWise GreaterThan 10 with an Inclusion list of seventeen
                    // occupations. Swindler uses the same seventeen names in the same order, but
                    // raises the StreetWise floor to 15 and adds an Intelligence check.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[]
                            {
                                new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                        
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[] 
                                    {
                                        new OccupationSkillValidator(Skill.StreetWise,IntegerOccupationValidations.GreaterThan, 10),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Soldier","Veteran","Priest","Friar",
                                                                      "Hunter","Bandit","Thief","Vagabond","Laborer","Peddler","Local Trader",
                                                                      "Travelling Merchant","Student","Clerk","Professor","Alchemist","Journeyman Craftsman"
                                        )
                                    }
                                )
                            }
                        );
                    break;
                // Swindler: 26 experience points and five stat entries: minus 1 Strength and +1 to
                // Agility, Perception, Intelligence and Charisma. That nets +3, matched only by
                // Knight and Travelling Merchant. Its eleven automatic skills include Virtue at
                // minus 1. Its nineteen potential skills reach 9 for SpeakCommon and 8 for
                // WeaponEdged and WeaponThrowing.
                case "Swindler":
                    occData.ExperiencePoints = 26;
                    occData.Name = "Swindler";
                    occData.StatBonus[Stat.Strength] = -1;
                    occData.StatBonus[Stat.Agility] = 1;
                    occData.StatBonus[Stat.Perception] = 1;
                    occData.StatBonus[Stat.Intelligence] = 1;
                    occData.StatBonus[Stat.Charisma] = 1;

                    occData.AutomaticSkillBonus[Skill.WeaponEdged] = 2;
                    occData.AutomaticSkillBonus[Skill.WeaponImpact] = 1;
                    occData.AutomaticSkillBonus[Skill.Alchemy] = 1;
                    occData.AutomaticSkillBonus[Skill.Virtue] = -1;
                    occData.AutomaticSkillBonus[Skill.SpeakCommon] = 4;
                    occData.AutomaticSkillBonus[Skill.SpeakLatin] = 1;
                    occData.AutomaticSkillBonus[Skill.ReadWrite] = 1;
                    occData.AutomaticSkillBonus[Skill.Heal] = 1;
                    occData.AutomaticSkillBonus[Skill.Artifice] = 1;
                    occData.AutomaticSkillBonus[Skill.Stealth] = 1;
                    occData.AutomaticSkillBonus[Skill.StreetWise] = 4;

                    occData.PotentialSkillBonus[Skill.WeaponEdged] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponImpact] = 6;
                    occData.PotentialSkillBonus[Skill.WeaponFlail] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponPolearm] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponThrowing] = 8;
                    occData.PotentialSkillBonus[Skill.WeaponBow] = 4;
                    occData.PotentialSkillBonus[Skill.WeaponDevice] = 6;
                    occData.PotentialSkillBonus[Skill.Alchemy] = 2;
                    occData.PotentialSkillBonus[Skill.Religion] = 1;
                    occData.PotentialSkillBonus[Skill.Virtue] = 1;
                    occData.PotentialSkillBonus[Skill.SpeakCommon] = 9;
                    occData.PotentialSkillBonus[Skill.SpeakLatin] = 1;
                    occData.PotentialSkillBonus[Skill.ReadWrite] = 5;
                    occData.PotentialSkillBonus[Skill.Heal] = 2;
                    occData.PotentialSkillBonus[Skill.Artifice] = 2;
                    occData.PotentialSkillBonus[Skill.Stealth] = 7;
                    occData.PotentialSkillBonus[Skill.StreetWise] = 8;
                    occData.PotentialSkillBonus[Skill.Ride] = 1;
                    occData.PotentialSkillBonus[Skill.WoodWise] = 2;

                    // An Or of two Ands. The first pairs age EqualTo 15 with class Nobility,
                    // WealthyUrban or TownTrades. The second holds StreetWise GreaterThan 15,
                    // Intelligence GreaterThan 25 and the seventeen-name Inclusion list shared
                    // with Thief. The only Intelligence floors above 25 here are Alchemist's 30
                    // and Master Alchemist's 35.
                    occData.OccupationValidatior = new OccupationOrValidator
                        (
                            new OccupationValidator[] 
                            {
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[]{
                                        new OccupationCharacteristicValidator(Characteristics.Age, IntegerOccupationValidations.EqualTo, 15),                                        
                                        new OccupationCharacteristicValidator(Characteristics.SocialClass, IntegerOccupationValidations.EqualTo,Childhoods.Nobility
                                                                                      ,Childhoods.WealthyUrban,Childhoods.TownTrades)
                                    }
                                ),
                                new OccupationAndValidator
                                (
                                    new OccupationValidator[] 
                                    {
                                        new OccupationSkillValidator(Skill.StreetWise,IntegerOccupationValidations.GreaterThan,15),
                                        new OccupationStatValidator(Stat.Intelligence,IntegerOccupationValidations.GreaterThan,25),
                                        new OccupationHistoryValidator(PreviousOccupationValidations.Inclusion,"Soldier","Veteran","Priest","Friar",
                                                                              "Hunter","Bandit","Thief","Vagabond","Laborer","Peddler","Local Trader",
                                                                              "Travelling Merchant","Student","Clerk","Professor","Alchemist","Journeyman Craftsman"
                                        )
                                    }
                                )
                            }
                        );
                    break;
                // Any string without a case lands here and leaves the new Occupation untouched;
                // this method sets no name, experience, bonus, armor or validator for it. A
                // mistyped argument, or an Occupations field value that no case matches, therefore
                // yields a blank occupation rather than an error.
                default:
                    break;
            }
            // Returns the object built for this call. Nothing is cached or added to
            // OccupationList, so GetOccupation's results and the loaded dictionary stay separate
            // until an export writes an occupation to the data folder and a later load reads it
            // back.
            return occData;
        }
    }
}
