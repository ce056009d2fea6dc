using System;
using System.Collections.Generic;
using System.Xml.Linq;
using SdlDotNet.Graphics.Primitives;
using System.Drawing;
using System.Linq;

namespace Darklands.Common
{
    public static class DLCommon
    {
        public const int HOUR = 60; // One hour has 60 minutes.
        public const int DAY = 1440; // A day has 1440 minutes.

        // Converts from MTime (a string in the form [D]HHMM) to minutes.
        public static int MTimeToMinutes(this string mtime)
        {
            int ret = 0;

            if(mtime.Length > 0)
            {
                ret += int.Parse(mtime.Substring(mtime.Length - 1));
                mtime = mtime.Substring(0, mtime.Length - 1);
            }

            if (mtime.Length > 0)
            {
                ret += 10 * int.Parse(mtime.Substring(mtime.Length - 1));
                mtime = mtime.Substring(0, mtime.Length - 1);
            }

            if (mtime.Length > 0)
            {
                ret += HOUR * int.Parse(mtime.Substring(mtime.Length - 1));
                mtime = mtime.Substring(0, mtime.Length - 1);
            }

            if (mtime.Length > 0)
            {
                ret += 10 * HOUR * int.Parse(mtime.Substring(mtime.Length - 1));
                mtime = mtime.Substring(0, mtime.Length - 1);
            }

            if (mtime.Length > 0)
                ret += int.Parse(mtime) * DAY;

            return ret;
        }

        /// <summary>
        /// Inverse of MTimeToMinutes. 3630 gives "21230", and 75 gives "0115". The day count is
        /// added only when minutes reach a full day.
        /// </summary>
        public static string MinutesToMTime(int minutes)
        {
            string ret = "";
            string mod;

            if (minutes >= DAY)
                ret += (minutes / DAY).ToString();

            mod = ((minutes / HOUR) % (DAY / HOUR)).ToString();
            while (mod.Length < 2)
                mod = "0" + mod;
            ret += mod;

            mod = (minutes % HOUR).ToString();
            while (mod.Length < 2)
                mod = "0" + mod;
            ret += mod;

            return ret;
        }

        /// <summary>
        /// range has the form "HHMM-HHMM", with each side 1 to 4 digits, so it never includes days.
        /// Both ends are inclusive. If the first bound is not smaller, the bounds are swapped, so
        /// the test is always between the lower and higher value.
        /// </summary>
        public static bool TestWithinTime(this string range, int test)
        {
            string[] split = range.Split(new char[] {'-'});

            if (split.Length != 2)
                throw new Exception("Invalid time range");

            if (split[0].Length > 4 || split[1].Length > 4 || split[0].Length == 0 || split[1].Length == 0)
                throw new Exception("Invalid time format, must be in 1-4 digit military format");

            int time1 = MTimeToMinutes(split[0]);
            int time2 = MTimeToMinutes(split[1]);

            if (time1 < time2)
                return test >= time1 && test <= time2;
            else 
                return test <= time1 && test >= time2;
        }

        /// <summary>
        /// Casts truncate toward zero, so -0.5 becomes 0.
        /// </summary>
        public static Point Devolve(this PointF p)
        {
            return new Point((int)p.X, (int)p.Y);
        }

        public static bool HasAttribute(this XElement xe, XName key)
        {
            return xe.Attributes(key).Count() > 0;
        }

        public static string AttributeDefault(this XElement xe, XName key, String def)
        {
            if (HasAttribute(xe, key))
                return xe.Attribute(key).Value;
            return def;
        }

        public static string[] DIRECTION_NAMES = new[] { "North", "Northeast", "East", "Southeast", "South", "Southwest", "West", "Northwest" };

        /// <summary>
        /// Screen coordinates with Y growing downward, so the angle runs clockwise from east.
        /// Adding pi/8 centers each 45-degree sector on its direction. A target straight below
        /// gives pi/2+pi/8 &lt;= 3pi/4, which is South. Equal points give angle 0, which is East.
        /// </summary>
        public static Direction FacingBetween(PointF from, PointF to)
        {
            double diffx = (to.X - from.X);
            double diffy = (to.Y - from.Y);
            double angle;
            double delta = Math.PI / 8;

            angle = Math.Atan2(diffy, diffx);

            // Atan2 returns values in -pi..pi; shifting negatives puts the range at 0..2pi for the
            // sector tests.
            if (angle < 0)
                angle += 2 * Math.PI;

            if (angle + delta <= Math.PI / 4)
                return Direction.East;
            else if (angle + delta <= Math.PI / 2)
                return Direction.Southeast;
            else if (angle + delta <= 3 * Math.PI / 4)
                return Direction.South;
            else if (angle + delta <= Math.PI)
                return Direction.Southwest;
            else if (angle + delta <= 5 * Math.PI / 4)
                return Direction.West;
            else if (angle + delta <= 3 * Math.PI / 2)
                return Direction.Northwest;
            else if (angle + delta <= 7 * Math.PI / 4)
                return Direction.North;
            else if (angle + delta <= 2 * Math.PI)
                return Direction.Northeast;
            else
                return Direction.East;
        }
    }
    
    /// <summary>
    /// The character object, contains all relevant information about a character or NPC.
    /// </summary>
    [Serializable]
    public class Character: ICloneable
    {
        private Equipment.Armor vitalsArmor;
        private Equipment.Armor limbArmor;
        /// <summary>
        /// A time-based number assigned to the character upon initialization.
        /// </summary>
        public double Id { get; set; }
        
        /// <summary>
        /// The full name of the character.
        /// </summary>
        public string FullName { get; set; }
        
        /// <summary>
        /// The nickname of the character.
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// The age of the character.
        /// </summary>
        public int Age { get; set; }
        
        /// <summary>
        /// One of several known genders.
        /// </summary>
        public Genders Gender { get; set; }

        /// <summary>
        /// The 'actual' stats of the character.
        /// </summary>
        public Data.StatArray CurrentStats { get; set; }

        /// <summary>
        /// The maximum attainable stat for the character.
        /// </summary>
        public Data.StatArray MaximumStats { get; set; }

        /// <summary>
        /// The skill array of the character.
        /// </summary>
        public Data.SkillArray Skills { get; set; }

        /// <summary>
        /// The list of known formula letters.
        /// </summary>
        public List<string> Formulae { get; set; }
        /// <summary>
        /// Names of known saints.
        /// </summary>
        public List<string> Saints { get; set; }

        /// <summary>
        /// The currently active weapon. Used in combat.
        /// </summary>
        public Equipment.Weapon EquipedWeapon { get; set; }
        /// <summary>
        /// Created empty on first read, so callers never see null armor.
        /// </summary>
        public Equipment.Armor VitalsArmor 
        {
            get 
            {
                if (vitalsArmor == null)
                {
                    vitalsArmor = new Equipment.Armor(Equipment.ArmorCoverageArea.Vitals);
                }
                return vitalsArmor;
            }
            set { vitalsArmor = value; }
        }
        public Equipment.Armor LimbArmor
        {
            get 
            {
                if (limbArmor == null)
                {
                    limbArmor = new Equipment.Armor(Equipment.ArmorCoverageArea.Limbs);
                }
                return limbArmor;
            }
            set { limbArmor = value; }
        }
        
        /// <summary>
        /// The encumbrance of the character based on the weapon and armor he has equiped
        /// and his endurance and strength.
        /// </summary>
        public Encumbrance Encumbrance
        {
            get 
            {
                // Uses maximum, not current, Strength and Endurance. With Str 20 and End 25,
                // capacity is 45: under 22 is None, under 45 Light, under 67 Laden, otherwise
                // Overloaded. EquipedWeapon must be set before reading.
                double maxWeight = MaximumStats[Stat.Strength] + MaximumStats[Stat.Endurance];
                double equipWeight = EquipedWeapon.Weight + VitalsArmor.Weight + LimbArmor.Weight;

                if (equipWeight < Math.Truncate(maxWeight * 0.5))
                {
                    return Encumbrance.None;
                }
                else if (equipWeight < maxWeight)
                {
                    return Encumbrance.Light;
                }
                else if (equipWeight < Math.Truncate(maxWeight * 1.5))
                {
                    return Encumbrance.Laden;
                }
                else
                {
                    return Encumbrance.Overloaded;
                }
            }
        }
        /// <summary>
        /// Constructor. Sets up an all-zero character.
        /// </summary>
        public Character()
        {
            
            CurrentStats = new Data.StatArray();
            MaximumStats = new Data.StatArray();
            Skills = new Data.SkillArray();
            Formulae = new List<string>();
            Saints = new List<string>();
            // Id comes from the OLE Automation date of the creation moment.
            Id = DateTime.Now.ToOADate();
        }

        /// <summary>
        /// Calls the default constructor, but sets up a character with all 25s for stats and 20s for skills.
        /// This should probably not be called by anything other than debug.
        /// </summary>
        public Character(bool defaults) : this()
        {
            // Set up all 25s
            for (int i = 0; i < MaximumStats.Length; i++)
            {
                MaximumStats[i] = 25;
            }

            // Then set some exceptions
            MaximumStats[Stat.Endurance] = 25;
            MaximumStats[Stat.Strength] = 20;
            MaximumStats[Stat.Agility] = 20;
            MaximumStats[Stat.DivineFavor] = 99;

            for (int i = 0; i < Skills.Length; i++)
            {
                Skills[i] = 20;
            }

            Skills[Skill.WeaponEdged] = 40;
            Skills[Skill.WeaponImpact] = 40;

            // Current stats start as a separate copy of the maximums, so changing one does not
            // change the other.
            CurrentStats = (Data.StatArray)MaximumStats.Clone();
        }

        /// <summary>
        /// Clones a character object, copying its stats and skills.
        /// </summary>
        /// <returns>A clone of the object calling the method</returns>
        public object Clone()
        {
            return this.Clone(true);
        }
        protected object Clone(bool notUsed)
        {
            // MemberwiseClone shares every reference field. Only the stat and skill arrays are
            // copied below; Formulae, Saints and equipment stay shared with the original.
            Character clone = (Character)this.MemberwiseClone();

            clone.CurrentStats = (Data.StatArray)this.CurrentStats.Clone();
            clone.MaximumStats = (Data.StatArray)this.MaximumStats.Clone();
            clone.Skills = (Data.SkillArray)this.Skills.Clone();

            return clone;
        }
    }
}
