using System;
using Darklands.Common;
using Equipment = Darklands.Common.Equipment;

namespace Darklands.Combat
{
    /// <summary>
    /// Resolves melee attacks. Skills and modifiers are fractions (0.1 = 10%), and the rolls share
    /// one Random.
    /// </summary>
    static class CombatCalculator
    {
        static Random rand;
        static CombatCalculator()
        {
            rand = new Random();
        }

        /// <summary>
        /// What level of penetration does our hit have?
        /// </summary>
        public enum PenetrationLevel { None, Partial, Full }

        /// <summary>
        /// Check if we hit the enemy we're currently attacking.
        /// </summary>
        public static bool CheckMeleeHit(Actor attacker, out int enduranceDamage, out int strengthDamage, out bool knockback, out int damageScore)
        {
            damageScore = 0;
            enduranceDamage = 0;
            strengthDamage = 0;
            knockback = false;

            /* Calculate skill: Has positive modifiers if skill > minimum strength required, less if the character lacks strength.
             * Also penalized if the skill is lower than the recommended skill.
             * 
             * For the defender, it is the same formula for his RELEVANT weapon skill.
             */ 

            double attackSkill = CalculateSkill(attacker);
            double defenseSkill = CalculateSkill(attacker.target);

            // Tactical modifiers (according to DQFN)

            // modifier = 1 pt for each opponent beyond 1 meleeing the character (of any type)
            double modifier = 0.0;
            // Each extra engager on the attacker costs 10% and each extra on the target adds 10%.
            // With 3 on the target and 1 on the attacker: +0.2.
            modifier -= (attacker.EngagedBy.Count - 1) * 0.1;
            modifier += (attacker.target.EngagedBy.Count - 1) * 0.1;

            // -5% if attacker is vulnerable
            if (attacker.command.Equals(ActorCommand.Vulnerable))
                modifier -= 0.05;

            // berserk penalty for attacker
            double penalty;
            if (attacker.command.Equals(ActorCommand.Berserk))
            {
                // Berserk penalty is capped at 0.1; for example, skill 0.6 gives 0.02+0.15=0.17,
                // which is capped to 0.1.
                penalty = 0.02 + attackSkill * 0.25;
                modifier -= penalty > 0.1 ? 0.1 : penalty;
            }

            // -0.05 * parry modifier if defender parries
            if (attacker.target.command.Equals(ActorCommand.Parry))
            {
                modifier -= 0.05 * (defenseSkill * 0.25);
            }

            // berserk bonus for defender
            if (attacker.target.command.Equals(ActorCommand.Berserk))
            {
                penalty = defenseSkill * 0.25;
                modifier += penalty > 0.1 ? 0.1 : penalty;
            }

            // 50% base attack score, +/- 2/3 * (skill difference) +/- modifier
            var attackValue = 0.5 + (attackSkill - defenseSkill) * (2.0 / 3.0) + modifier;

            // Random roll in range [0.0, 1.0>
            var attackRoll = rand.NextDouble();

            // If the random roll is lower than attackvalue the attack lands.
            if (attackRoll > attackValue) return false;



            // Critical when the roll lands within 0.01 of the hit threshold.
            bool critical = Math.Abs(attackRoll - attackValue) < 0.01;

            // If the attack lands then we continue to decide where it hit, generate a random location in [0, 1]
            Equipment.ArmorCoverageArea locationArea = (Equipment.ArmorCoverageArea)rand.Next(0, 2);

            // .. and based on that determine which body coverage location was hit.
            Equipment.Armor armor = null;
            switch (locationArea)
            {
                case Equipment.ArmorCoverageArea.Vitals:
                    armor = attacker.target.character.VitalsArmor;
                    break;
                case Equipment.ArmorCoverageArea.Limbs:
                    armor = attacker.target.character.LimbArmor;
                    break;
            }

            // If attack has +5 pierce modifier while being vulnerable, add.
            PenetrationLevel penetration = PenetrationLevel.Full;

            Equipment.Weapon weapon = attacker.character.EquipedWeapon;
            // Vulnerable adds 1-4 penetration, since Next's upper bound is exclusive.
            int attackPenetration = weapon.Penetration;

            if (attacker.command.Equals(ActorCommand.Vulnerable))
            {
                attackPenetration += rand.Next(1, 5);
            }

            // Attack vs. armour comparison.
            if (armor != null)
            {
                // piercing value < armour thickness = no penetration
                if (attackPenetration < armor.Thickness) penetration = PenetrationLevel.None;
                // piercing value == armour thickness = Partial penetration
                else if (attackPenetration == armor.Thickness) penetration = PenetrationLevel.Partial;
                // piercing value > armour thickness = Full penetration
            }

            DoDamage(penetration, weapon, attacker.character, armor, out enduranceDamage, out strengthDamage, out damageScore);
            // If damage > some small value, then attack does knockback.
            knockback = damageScore > 10;

            return true;
        }

        private static void DoDamage(PenetrationLevel penetration, Equipment.Weapon weapon, Common.Character character, Equipment.Armor armor, out int enduranceDamage, out int strengthDamage, out int damageScore)
        {
            // Damage calculation is fun.
            double damage = weapon.Damage;

            switch (penetration)
            {
                case PenetrationLevel.None:
                    // Integer-style cuts: 17 damage becomes 2 with no penetration and 5 with
                    // partial.
                    damage = Math.Truncate(damage / 8.0);
                    break;
                case PenetrationLevel.Partial:
                    damage = Math.Truncate(damage / 3.0);
                    break;
                // PenetrationLevel.Full does nothing to damage.
            }

            // Higher strength gives more damage. Lower strength gives less.
            // If strength is above weapon's max: ((S - max) / 5) + 1)
            damage += character.MaximumStats[Stat.Strength] > weapon.MaxStrength ? Math.Truncate((character.MaximumStats[Stat.Strength] - weapon.MaxStrength) / 5.0) + 1.0 : 0.0;
            // If strength is below weapon's min: -((min - S) / 5) + 1)
            damage -= character.MaximumStats[Stat.Strength] < weapon.MinStrength ? Math.Truncate((weapon.MinStrength - character.MaximumStats[Stat.Strength]) / 5.0) + 1.0 : 0.0;

            // If weapon quality is higher than armor quality, +(difference / 10) (round down). Otherwise, -(difference / 10)
            if (armor != null && !armor.Name.Equals("None", StringComparison.CurrentCultureIgnoreCase))
            {
                damage += weapon.Quality > armor.Quality ? Math.Truncate((weapon.Quality - armor.Quality) / 10.0) : 0.0;
                damage -= weapon.Quality < armor.Quality ? Math.Truncate((armor.Quality - weapon.Quality) / 10.0) : 0.0;
            }

            // Cap at 40, never go below 0 damage.
            damage = damage > 40.0 ? 40.0 : damage;
            damage = damage < 0 ? 0.0 : damage;

            enduranceDamage = GetEnduranceDamage(damage);

            // Strength damage is a random share of the endurance damage, larger with deeper penetration.
            strengthDamage = GetStrengthDamage(enduranceDamage, penetration);

            damageScore = (int)damage;
        }

        /// <summary>
        /// Damage 0-7 uses fixed ranges; 8-20 gives damage-5 to damage; above 20 gives damage-9 to
        /// damage+2. Example: 12 yields 7-12.
        /// </summary>
        private static int GetEnduranceDamage(double damage)
        {
            if (damage == 0.0) // 0 -> 0-1
                return rand.Next(0, 2);
            if (damage == 1.0) // 1 -> 1-2
                return rand.Next(1, 3);
            if (damage == 2.0) // 2 -> 1-3
                return rand.Next(1, 4);
            if (damage == 3.0) // 3 -> 2-3
                return rand.Next(2, 4);
            if (damage == 4.0) // 4 -> 2-4
                return rand.Next(2, 5);
            if (damage == 5.0) // 5 -> 2-5
                return rand.Next(2, 6);
            if (damage == 6.0) // 6 -> 2-6
                return rand.Next(2, 7);
            if (damage == 7.0) // 7 -> 3-7
                return rand.Next(3, 8);
            // After 7, we use [damage - 5, damage]
            if (damage <= 20)
                return (int)damage - rand.Next(0, 6);

            // After 20, we use [damage - 9, damage + 2]
            return (int)damage + rand.Next(-9, 3);
        }

        private static int GetStrengthDamage(int enduranceDamage, PenetrationLevel penetration)
        {
            switch (penetration)
            {
                case PenetrationLevel.None:
                    // Strength loss is 0-20% of endurance without penetration, 20-50% with
                    // partial, 40-90% with full, truncated; for example, 10 endurance at full
                    // gives 4-9.
                    return (int)Math.Truncate(enduranceDamage * ((rand.Next(0, 3)) / 10.0));
                case PenetrationLevel.Partial:
                    return (int)Math.Truncate(enduranceDamage * ((rand.Next(2, 6)) / 10.0));
                case PenetrationLevel.Full:
                    return (int)Math.Truncate(enduranceDamage * ((rand.Next(4, 10)) / 10.0));
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns effective skill as a fraction; it can go below 0 or above 1 once the strength
        /// terms apply.
        /// </summary>
        private static double CalculateSkill(Actor actor)
        {
            Equipment.Weapon weapon = actor.character.EquipedWeapon;
            Skill skill = GetWeaponSkillForWeapon(weapon);
            int charStrength = actor.character.MaximumStats[Stat.Strength];

            // Get skill [0, 1.0>
            double skillLevel = actor.character.Skills[skill] / 100.0;

            double modifier = skillLevel;

            // Relevant weapon skill is reduced by 2% for each point below skill training recommendation

            double skillTrainingRecommendation = weapon.Skill / 100.0;

            if (skillLevel < skillTrainingRecommendation)
                modifier -= (weapon.Skill - actor.character.Skills[skill]) * 0.02;
            // 2% better for each point over max_strength recommendation
            if (charStrength > weapon.MaxStrength)
                modifier += (charStrength - weapon.MaxStrength) * 0.02;
            // 3% WORSE for each point below min_strength recommendation
            if (charStrength < weapon.MinStrength)
                modifier -= (weapon.MinStrength - charStrength) * 0.03;
            return modifier;
        }

        /// <summary>
        /// Decides which weapon skill is relevant for a specific weapon (as opposed to any weapon in the same category as that weapon, e.g. edged weapon)
        /// Edged weapons are trained in impact weapon
        /// </summary>
        private static Skill GetWeaponSkillForWeapon(Equipment.Weapon weapon)
        {
            // All relevant is set to edged weapon to prevent any bugs with un-used weapon skills
            Skill relevant = Skill.WeaponEdged;
            // Categories not listed fall back to WeaponEdged.
            switch (weapon.Category)
            {
                case Equipment.WeaponCategory.Edged:
                    relevant = Skill.WeaponImpact;
                    break;
                case Equipment.WeaponCategory.Impact:
                    relevant = Skill.WeaponImpact;
                    break;
                case Equipment.WeaponCategory.Flail:
                    relevant = Skill.WeaponFlail;
                    break;
                case Equipment.WeaponCategory.Polearm:
                    relevant = Skill.WeaponPolearm;
                    break;
                case Equipment.WeaponCategory.Thrown:
                    relevant = Skill.WeaponThrowing;
                    break;
                case Equipment.WeaponCategory.Bow:
                    relevant = Skill.WeaponBow;
                    break;
                case Equipment.WeaponCategory.MissileDevice:
                    relevant = Skill.WeaponDevice;
                    break;
            }
            return relevant;
        }
    }
}
