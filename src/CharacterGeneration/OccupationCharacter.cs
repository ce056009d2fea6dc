/*
 * OccupationCharacter wraps a Character and the occupation being applied to it during character
 * generation, and turns experience points into stat and skill points. Assigning CurrentOccupation
 * adjusts the record returned by Clone for the character's age and rebuilds CurrentStats as
 * MaximumStats plus the adjusted stat bonus. The increase and decrease methods then spend or
 * refund that occupation's ExperiencePoints one point at a time, with prices that rise with the
 * current value. Because the setter rebuilds CurrentStats, points bought before a new occupation
 * is assigned are lost. DecreaseSkill uses BaseSkillLevels as its floor, so that property must be
 * set before skills are lowered.
 */
namespace Darklands.CharacterGeneration
{
    using System.Collections.Generic;
    using System.Linq;

    using Darklands.Common;
    using Darklands.Common.Data;

    using Darklands.CharacterGeneration.DataModel;

    public class OccupationCharacter
    {
        /// <summary>
        /// Backing field for CurrentOccupation; it stays null until the getter or setter first
        /// runs.
        /// </summary>
        private Occupation currentOccupation;

        ///<summary>
        ///The character
        ///</summary>
        public Character Character { get; private set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OccupationCharacter"/> class. 
        /// </summary>
        public OccupationCharacter(Character character) 
        {
            // Starts with an empty stack of previous occupation names.
            PreviousOccupations = new Stack<string>();
            Character = character;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OccupationCharacter() : this(new Character())
        {
        }

        /// <summary>
        /// Gets or sets the current occupation.
        /// </summary>
        /// <value>The current occupation record.</value>
        public Occupation CurrentOccupation
        {
            get
            {
                // A blank Occupation is created on first read so callers never see null; this path
                // bypasses the setter, so no aging effects are applied and CurrentStats is not
                // rebuilt.
                if (currentOccupation == null)
                {
                    currentOccupation = new Occupation();
                }

                return currentOccupation;
            }

            set
            {
                // The aging adjustments are made on the object returned by Clone, not on value
                // itself; a null value throws here.
                Occupation newOccupation = (Occupation)value.Clone();
                this.CalculateAgingEffects(newOccupation);
                // Rebuilds every current stat from the maximum plus the adjusted bonus, so points
                // bought under the previous occupation are dropped without a refund.
                Character.CurrentStats = StatArray.Sum(Character.MaximumStats, newOccupation.StatBonus);
                currentOccupation = newOccupation;
            }
        }
        
        /// <summary>
        /// Calculates the aging effects on a new occupation
        /// </summary>
        /// <param name="newOccupation">The new occupation</param>
        private void CalculateAgingEffects(Occupation newOccupation)
        {
            int i;

            // This zeroing runs before the per-age penalties below, so at 45 and later Endurance
            // and Strength bonuses end up negative: at age 45 Endurance becomes 0 - 3 = -3
            // whatever the occupation granted. At exactly 40 the bonus is kept and only reduced by
            // 2.
            if (this.Character.Age > 40)
            {
                newOccupation.StatBonus[Stat.Endurance] = 0;
                newOccupation.StatBonus[Stat.Strength] = 0;
            }
            
            // Only the exact ages tested here change anything; an age such as 33 gets no
            // adjustment.
            if (this.Character.Age == 15)
            {
                newOccupation.ExperiencePoints += 20;
                // Adds 2 to every automatic skill bonus, so a skill bonus of 3 becomes 5.
                for (i = 0; i < newOccupation.AutomaticSkillBonus.Length; i++)
                {
                    newOccupation.AutomaticSkillBonus[i] = newOccupation.AutomaticSkillBonus[i] + 2;   
                } 
            }

            if (this.Character.Age == 20)
            {
                newOccupation.ExperiencePoints += 5;
            }
            
            if (this.Character.Age == 30)
            {
                newOccupation.StatBonus[Stat.Endurance] = newOccupation.StatBonus[Stat.Endurance] - 1;
                newOccupation.StatBonus[Stat.Strength] = newOccupation.StatBonus[Stat.Strength] - 1;
                newOccupation.StatBonus[Stat.Agility] = newOccupation.StatBonus[Stat.Agility] - 1;
            }

            if (this.Character.Age == 35)
            {
                newOccupation.StatBonus[Stat.Endurance] = newOccupation.StatBonus[Stat.Endurance] - 2;
                newOccupation.StatBonus[Stat.Strength] = newOccupation.StatBonus[Stat.Strength] - 1;
                newOccupation.StatBonus[Stat.Agility] = newOccupation.StatBonus[Stat.Agility] - 2;
            }
            
            if (this.Character.Age == 40)
            {
                newOccupation.StatBonus[Stat.Endurance] = newOccupation.StatBonus[Stat.Endurance] - 2;
                newOccupation.StatBonus[Stat.Strength] = newOccupation.StatBonus[Stat.Strength] - 2;
                newOccupation.StatBonus[Stat.Agility] = newOccupation.StatBonus[Stat.Agility] - 2;
            }
            
            if (this.Character.Age == 45)
            {
                newOccupation.StatBonus[Stat.Endurance] = newOccupation.StatBonus[Stat.Endurance] - 3;
                newOccupation.StatBonus[Stat.Strength] = newOccupation.StatBonus[Stat.Strength] - 2;
                newOccupation.StatBonus[Stat.Agility] = newOccupation.StatBonus[Stat.Agility] - 2;
                newOccupation.StatBonus[Stat.Perception] = newOccupation.StatBonus[Stat.Perception] - 1;
                newOccupation.StatBonus[Stat.Charisma] = newOccupation.StatBonus[Stat.Charisma] - 1;
            }

            if (this.Character.Age == 50)
            {
                newOccupation.StatBonus[Stat.Endurance] = newOccupation.StatBonus[Stat.Endurance] - 3;
                newOccupation.StatBonus[Stat.Strength] = newOccupation.StatBonus[Stat.Strength] - 2;
                newOccupation.StatBonus[Stat.Agility] = newOccupation.StatBonus[Stat.Agility] - 3;
                newOccupation.StatBonus[Stat.Perception] = newOccupation.StatBonus[Stat.Perception] - 1;
                newOccupation.StatBonus[Stat.Charisma] = newOccupation.StatBonus[Stat.Charisma] - 1;
            }

            if (this.Character.Age == 55)
            {
                newOccupation.StatBonus[Stat.Endurance] = newOccupation.StatBonus[Stat.Endurance] - 3;
                newOccupation.StatBonus[Stat.Strength] = newOccupation.StatBonus[Stat.Strength] - 3;
                newOccupation.StatBonus[Stat.Agility] = newOccupation.StatBonus[Stat.Agility] - 3;
                newOccupation.StatBonus[Stat.Perception] = newOccupation.StatBonus[Stat.Perception] - 2;
                newOccupation.StatBonus[Stat.Intelligence] = newOccupation.StatBonus[Stat.Intelligence] - 1;
                newOccupation.StatBonus[Stat.Charisma] = newOccupation.StatBonus[Stat.Charisma] - 2;
            }

            if (this.Character.Age == 60)
            {
                newOccupation.StatBonus[Stat.Endurance] = newOccupation.StatBonus[Stat.Endurance] - 5;
                newOccupation.StatBonus[Stat.Strength] = newOccupation.StatBonus[Stat.Strength] - 4;
                newOccupation.StatBonus[Stat.Agility] = newOccupation.StatBonus[Stat.Agility] - 4;
                newOccupation.StatBonus[Stat.Perception] = newOccupation.StatBonus[Stat.Perception] - 3;
                newOccupation.StatBonus[Stat.Intelligence] = newOccupation.StatBonus[Stat.Intelligence] - 2;
                newOccupation.StatBonus[Stat.Charisma] = newOccupation.StatBonus[Stat.Charisma] - 3;
            }

            if (this.Character.Age == 65)
            {
                newOccupation.StatBonus[Stat.Endurance] = newOccupation.StatBonus[Stat.Endurance] - 6;
                newOccupation.StatBonus[Stat.Strength] = newOccupation.StatBonus[Stat.Strength] - 6;
                newOccupation.StatBonus[Stat.Agility] = newOccupation.StatBonus[Stat.Agility] - 4;
                newOccupation.StatBonus[Stat.Perception] = newOccupation.StatBonus[Stat.Perception] - 3;
                newOccupation.StatBonus[Stat.Intelligence] = newOccupation.StatBonus[Stat.Intelligence] - 2;
                newOccupation.StatBonus[Stat.Charisma] = newOccupation.StatBonus[Stat.Charisma] - 3;
            }
        }
        
        /// <summary>
        /// Gets or sets the previous occupations of the character.
        /// </summary>
        /// <value>
        /// The previous occupations.
        /// </value>
        public Stack<string> PreviousOccupations { get; set; }
        
        /// <summary>
        /// Gets or sets the Childhood of the character.
        /// </summary>
        public Childhoods Childhood { get; set; }

        /// <summary>
        /// Gets or sets the base skill levels of the character.
        /// </summary>
        /// <value>
        /// The base skill levels.
        /// </value>
        public SkillArray BaseSkillLevels { get; set; }

        /// <summary>
        /// Applies the automatic occupation bonuses to the character.
        /// </summary>
        public void ApplyAutomaticOccupationBonuses()
        {
            // Adds the current occupation's automatic skill bonus to the character's skills and
            // stores the result back, so calling this twice applies the bonus twice.
            Character.Skills = SkillArray.Sum(Character.Skills, CurrentOccupation.AutomaticSkillBonus);
        }
        
        /// <summary>
        /// Increases the stat a single point. No warnings are raise and the caller assumes the risk of
        /// including out of range validation on the parameters.
        /// </summary>
        /// <param name="stat">The stat to increase.</param>
        public void IncreaseStat(Stat stat)
        {
            // Price per point depends on the current value: 1 point below 29, 2 points from 29 to
            // 38, 3 points at 39. A raise the remaining points cannot pay for does nothing. For
            // example, at 28 with 1 point left the stat becomes 29 and points drop to 0; at 29
            // with 1 point left nothing changes.
            if (Character.CurrentStats[stat] < 39)
            {
                if (Character.CurrentStats[stat] < 29 && this.CurrentOccupation.ExperiencePoints > 0)
                {
                    this.CurrentOccupation.ExperiencePoints -= 1;
                    Character.CurrentStats[stat]++;                    
                }
                else if (this.CurrentOccupation.ExperiencePoints > 1)
                {
                    this.CurrentOccupation.ExperiencePoints -= 2;
                    Character.CurrentStats[stat]++;
                }                
            }
            else
            if (Character.CurrentStats[stat] <= 39 && this.CurrentOccupation.ExperiencePoints > 2)
            {
                // Only reached when the stat is exactly 39, which lifts it to 40; at 40 or above
                // neither branch applies, so 40 is the highest value this method produces.
                this.CurrentOccupation.ExperiencePoints -= 3;
                Character.CurrentStats[stat]++;
            }
        }
        
        /// <summary>
        /// Decreases the stat a single point. No warnings are raise and the caller assumes the risk of
        /// including out of range validation on the parameters.
        /// </summary>
        /// <param name="stat">The stat to decrease.</param>
        public void DecreaseStat(Stat stat)
        {
            // Refunds mirror the prices in IncreaseStat: lowering from 29 or below returns 1, from
            // 30 to 39 returns 2, and from 40 or above returns 3. Lowering 30 to 29 returns the 2
            // points that raising 29 to 30 cost.
            if (Character.CurrentStats[stat] < 40)
            {
                // A stat never drops under its MaximumStats value plus the occupation's bonus, so
                // bought points are the only ones refunded.
                if (Character.CurrentStats[stat] > Character.MaximumStats[stat] + this.CurrentOccupation.StatBonus[stat])
                {
                    if (Character.CurrentStats[stat] <= 29)
                    {
                        // Covers values up to 29, matching the 1-point price of raising 28 to 29.
                        this.CurrentOccupation.ExperiencePoints += 1;
                        Character.CurrentStats[stat]--;
                    }
                    else
                    {
                        this.CurrentOccupation.ExperiencePoints += 2;
                        Character.CurrentStats[stat]--; 
                    }                  
                }
            }
            else if (Character.CurrentStats[stat] > Character.MaximumStats[stat] + this.CurrentOccupation.StatBonus[stat])
            {
                // Lowering from 40 returns the 3 points paid to raise 39 to 40.
                this.CurrentOccupation.ExperiencePoints += 3;
                Character.CurrentStats[stat]--;
            }            
        }
        
        /// <summary>
        /// Increases the skill a single point
        /// </summary>
        /// <param name="skill">The skill to increase</param>
        public void IncreaseSkill(Skill skill)
        {
            // A raise needs both a remaining potential point for this skill and at least 1
            // experience point; each successful raise uses one of each.
            if (this.CurrentOccupation.PotentialSkillBonus[skill] > 0 && this.CurrentOccupation.ExperiencePoints > 0)
            {
                // Cost rises with the skill value: 1 point below 49, 2 from 49 to 78, 3 from 79 to
                // 98.
                // A raise that the remaining points cannot pay for, or past 99, does not happen and
                // uses no potential point.
                if (this.Character.Skills[skill] < 79)
                {
                    if (this.Character.Skills[skill] < 49)
                    {
                        // The outer check already guarantees at least 1 experience point, so no
                        // further test is needed here.
                        this.Character.Skills[skill]++;
                        this.CurrentOccupation.ExperiencePoints -= 1;
                        this.CurrentOccupation.PotentialSkillBonus[skill]--;
                    }
                    else if (this.CurrentOccupation.ExperiencePoints > 1)
                    {
                        // For example, at 49 with 2 points left the skill becomes 50, points drop
                        // to 0 and one potential point is used; with only 1 point left nothing
                        // changes.
                        this.Character.Skills[skill]+=1;
                        this.CurrentOccupation.ExperiencePoints -= 2;
                        this.CurrentOccupation.PotentialSkillBonus[skill]--;
                    }
                }
                else if(this.Character.Skills[skill] < 99 && this.CurrentOccupation.ExperiencePoints > 2)
                {
                    // Costs 3 points; the last possible raise is from 98 to 99, so 99 is the
                    // highest value this method produces.
                    this.Character.Skills[skill]+=1;
                    this.CurrentOccupation.ExperiencePoints -= 3;
                    this.CurrentOccupation.PotentialSkillBonus[skill]--;
                }
            }
        }
        
        /// <summary>
        /// Decreases the skill a single point
        /// </summary>
        /// <param name="skill">The skill to decrease</param>
        public void DecreaseSkill(Skill skill)
        {
            // BaseSkillLevels is the floor, so only points above the base can be removed; it must
            // be assigned before this method is called.
            if (this.Character.Skills[skill] > this.BaseSkillLevels[skill])
            {
                // Refunds mirror IncreaseSkill: from 49 or below returns 1, from 50 to 79 returns
                // 2, from 80 or above returns 3. Lowering 79 to 78 returns 2, the price of raising
                // 78 to 79.
                if (this.Character.Skills[skill] <= 79)
                {
                    if (this.Character.Skills[skill] <= 49)
                    {
                        this.Character.Skills[skill]--;
                        this.CurrentOccupation.ExperiencePoints += 1;     
                    }
                    else
                    {
                        this.Character.Skills[skill]--;
                        this.CurrentOccupation.ExperiencePoints += 2;
                    }
                }
                else
                {
                    this.Character.Skills[skill]--;
                    this.CurrentOccupation.ExperiencePoints += 3;
                }
                // Gives back the potential point that IncreaseSkill used, so an increase followed
                // by a decrease leaves skill, points and potential bonus as they were.
                this.CurrentOccupation.PotentialSkillBonus[skill]++;
            }
        }
    }
}
