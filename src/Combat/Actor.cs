/*
 * Runs each combatant's melee behaviour one tick at a time. Update first picks the animation for
 * the current action. It then stops early for knocked-out, incapacitated or immobilized actors,
 * matches the ordered command against the current target, steers by setting nextLocation, and
 * finally lets DoMelee swing once enough time has built up. Actors point at one another only
 * through the target field; TargettedBy and EngagedBy rebuild the reverse links on each read by
 * scanning the heroes and enemies lists of the shared combat state. Enemy and Ally differ in which
 * side FindTarget searches, and Enemy also switches to a nearby unengaged hero before each update.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Sprites;
using Darklands.Common;
using Darklands.Common.Data;
using System.Diagnostics;

namespace Darklands.Combat
{
    public abstract class Actor : Entity
    {
        /// <summary>
        /// Distance between two locations, strictly below which IsMeleeRange reports the pair as in
        /// melee range.
        /// </summary>
        protected const int PersonalSpaceRadius = 40;
        /// <summary>
        /// FindTarget makes the next Update choose a new target; Knockback is set only on a victim
        /// by DoMelee.
        /// </summary>
        public enum ActionType { Wait, Walk, Knockback, Duel, Strike, Aim, Fire, Reload, KO, FindTarget }

        public Character character;
        /// <summary>
        /// Destination of Walk and Flee orders; PathToTarget copies it straight into nextLocation.
        /// </summary>
        public Point groundGoal;
        public Actor target;
        public ActionType action;
        public ActorCommand command;

        /// <summary>
        /// Suffix of every animation key except the KO one, returned by WeaponDesignator.
        /// </summary>
        public string _weaponDesignator;
        /// <summary>
        /// Ticks left before a knocked-back actor may act again; DoMelee sets it to 1500 and Update
        /// counts it down, returning the action to Wait when it runs out.
        /// </summary>
        public int immobilizeTimer = 0;
        /// <summary>
        /// Time banked toward the next swing; DoMelee carries any excess past the attack delay over
        /// instead of zeroing it.
        /// </summary>
        private int ticks;

        public Actor(Character character, Direction facing) : base(facing)
        {
            this.character = character;
            target = null;
            action = ActionType.Wait;
        }

        /// <summary>
        /// Puts the actor in the KO action, holds it where it stands and drops its target. It also
        /// raises a negative Strength or Endurance to zero (e.g. -3 becomes 0), while a positive
        /// value stays as it is.
        /// </summary>
        public virtual void Die()
        {
            action = Actor.ActionType.KO;
            sequenceStep = 0;
            nextLocation = location;
            target = null;
            character.CurrentStats[Stat.Strength] = Math.Max(character.CurrentStats[Stat.Strength], 0);
            character.CurrentStats[Stat.Endurance] = Math.Max(character.CurrentStats[Stat.Endurance], 0);
        }

        /// <summary>
        /// Attack, Berserk, Parry and Vulnerable are the orders that seek a fight; Walk, Flee and
        /// Wait are not among them.
        /// </summary>
        private bool IsAttackCommand(ActorCommand command)
        {
            return command.Equals(ActorCommand.Attack) ||
                    command.Equals(ActorCommand.Berserk) ||
                    command.Equals(ActorCommand.Parry) ||
                    command.Equals(ActorCommand.Vulnerable);
        }

        /// <summary>
        /// The animation sequence is chosen before base.Update runs, so it reflects the action left
        /// by the previous tick. Each early return below skips every targeting, movement and attack
        /// step that follows it for this tick.
        /// </summary>
        public override bool Update(int ticksElapsed)
        {
            string sequenceName = GetSequenceString();
            sequence = animation[sequenceName];
            if (!base.Update(ticksElapsed)) return false;

            if (action == ActionType.KO)
                return false;

            // An actor whose Strength or Endurance has fallen to zero or below is knocked out
            // here, on its own next update, not by the blow that caused it.
            if (character.CurrentStats[Stat.Strength] <= 0 || character.CurrentStats[Stat.Endurance] <= 0)
            {
                Die();
                return false;
            }

            if (immobilizeTimer > 0)
            {
                // The timer may run past zero: 1500 minus 16-tick updates reaches -4 on the 94th
                // update. Only then does the actor return to Wait, and it still skips the rest of
                // that update.
                if ((immobilizeTimer -= ticksElapsed) <= 0)
                    action = ActionType.Wait;

                return false;
            }

            // An attack order with nothing to attack falls back to Walk if the actor was moving
            // and to Wait otherwise.
            if (IsAttackCommand(command) && target == null)
            {
                if (action.Equals(ActionType.Walk))
                {
                    command = ActorCommand.Walk;
                }
                else
                {
                    command = ActorCommand.Wait;
                }
            }

            // If we don't want to fight, don't try to fight
            if (command != ActorCommand.Flee && !IsAttackCommand(command))
            {
                // An actor that is not locked in a mutual fight still answers whoever is engaging
                // it, taking the first entry of EngagedBy as its target.
                if (target == null || !IsMutuallyEngaging(target))
                {
                    if (EngagedBy.Count > 0)
                    {
                        target = EngagedBy[0];
                    }
                }
            }

            // Walk and Flee head for the ground goal; once the actor stands on it, both command
            // and action drop back to Wait. A fleeing actor lets go of its target, as a Flee order
            // given by a click does, so the target does not take over the path below.
            if (command == ActorCommand.Walk || command == ActorCommand.Flee)
            {
                if (command == ActorCommand.Flee && target != null)
                {
                    target = null;
                    action = ActionType.Walk;
                }
                bool shouldTrack = PathToTarget(groundGoal);
                if (!shouldTrack)
                {
                    command = ActorCommand.Wait;
                    action = ActionType.Wait;
                }
            }            

            // If our target is no longer conscious, forget it
            if (target != null && !target.IsConscious)
            {
                // Setting FindTarget lets the next block choose a replacement during this same
                // update.
                action = ActionType.FindTarget;
                target = null;
            }

            // Find target
            if (action.Equals(ActionType.FindTarget) && target == null)
            {
                // FindTarget may return null when no valid opponent is left; the action still
                // returns to Wait.
                target = FindTarget();
                action = ActionType.Wait;
            }

            // Go to target
            if (target != null)
            {
                if (!IsMeleeRange(target))
                {
                    // Outside melee range the actor heads straight at the target's current
                    // location, so nextLocation follows a moving target every tick.
                    action = ActionType.Walk;
                    PathToTarget(target);
                }
                else
                {
                    if (action != ActionType.Duel)
                    {
                        // Entering melee, including from Strike, switches to Duel and seeds
                        // sequenceStep with a random non-negative value.
                        sequenceStep = state.rand.Next(Int32.MaxValue);
                        action = ActionType.Duel;
                    }

                    // IsEngaging needs Duel or Strike, this same target and melee range, and all
                    // three hold right after the step above.
                    Debug.Assert(IsEngaging(target), "Failed to engage target at melee range");
                }
            }
            else
            {
                // With no target, a Walk action keeps heading for groundGoal even when the command
                // is no longer Walk.
                if (action == ActionType.Walk)
                    PathToTarget(groundGoal);
            }

            // Attack
            if (target != null && IsEngaging(target))
            {
                // A fighting actor holds its position while the swing timer runs; a landed blow
                // ends the update early.
                nextLocation = location;
                bool shouldStop = DoMelee(ticksElapsed);
                if (shouldStop) return false;                
            }

            if (action.Equals(ActionType.Wait))
            {
                nextLocation = location;
            }

            return true;
        }

        /// <summary>
        /// Waits until AttackDelay() * 35 ticks have built up; for example, speed 10 with an Attack
        /// order and a Light load gives (10 + 30 + 30) * 35 = 2450 ticks. It then rolls one blow
        /// through CombatCalculator.CheckMeleeHit, logs it to the console and applies the losses to
        /// the target. It returns true only when the blow hit; a miss or a swing that is not yet
        /// due returns false.
        /// </summary>
        public bool DoMelee(int ticksElapsed)
        {
            Debug.Assert(action == ActionType.Duel || action == ActionType.Strike);

            ticks += ticksElapsed;
            int attackDelay = AttackDelay() * 35;
            
            if (ticks < attackDelay)
            {
                return false; 
            }

            int lostEndurance, lostHits;
            bool knockback;
            int hitModifier;

            bool hit = CombatCalculator.CheckMeleeHit(this, out lostEndurance, out lostHits, out knockback, out hitModifier);
            Console.Write(String.Format("{3}/{4}: {0} strikes {1} and {2}", character.NickName, target.character.NickName, hit ? "hits" : "misses", ticks, attackDelay));
            // Subtracting rather than resetting keeps the remainder: 2500 ticks banked against a
            // 2450 delay leave 50 toward the next swing.
            ticks -= attackDelay;            

            // Not a hit -- we're done here
            if (!hit)
            {
                Console.WriteLine();                
                return false;
            }            

            if (lostEndurance > 0)
            {
                // The floating number shows the loss as a negative value; it is white when the
                // target is a hero and red otherwise.
                DamageSprite dmgSpr = new DamageSprite(target, state.heroes.Contains<Actor>(target), -lostEndurance);
                state.damageSprites.Add(dmgSpr); 
            }

            // Lost endurance comes off Endurance and lost hits off Strength. Either stat may drop
            // below zero here, and the target's own next update then knocks it out.
            target.character.CurrentStats[Stat.Endurance] -= lostEndurance;
            target.character.CurrentStats[Stat.Strength] -= lostHits;

            if (knockback)
            {
                // The victim is pushed away by the same offset that separates it from the
                // attacker: an attacker at (100,100) and a target at (130,100) give a destination
                // of (160,100). If that spot is blocked, the target stays put but is still stunned
                // for 1500 ticks.
                float dx = target.location.X - location.X;
                float dy = target.location.Y - location.Y;
                PointF knockbackDest = new PointF(target.location.X + dx, target.location.Y + dy);
                if (state.map.IsBlocked(knockbackDest, state, target, false))
                    knockbackDest = target.location;

                target.nextLocation = knockbackDest;
                target.action = ActionType.Knockback;
                target.immobilizeTimer = 1500;
            }

            Console.WriteLine(" for " + lostEndurance + (knockback ? " :Kn" : String.Empty));   

            // This is the only place an actor enters Strike; sequenceStep is reset to 0 with it.
            action = ActionType.Strike;
            sequenceStep = 0;            
            return true;
        }

        /// <summary>
        /// No pathfinding: the destination becomes nextLocation directly, and the result stays true
        /// while the actor is not yet standing on it.
        /// </summary>
        public bool PathToTarget(Entity pathTarget)
        {
            PointF dest = pathTarget.location;            

            nextLocation = dest;
            return location != nextLocation;
        }

        public bool PathToTarget(Point pathTarget)
        {            
            nextLocation = pathTarget;
            return location != nextLocation;
        }

        /// <summary>
        /// True only when both actors are in Duel or Strike against each other at melee range.
        /// </summary>
        public bool IsMutuallyEngaging(Actor e)
        {
            return IsEngaging(e) && e.IsEngaging(this);
        }

        public bool IsEngaging(Actor e)
        {
            return ((action == ActionType.Duel || action == ActionType.Strike) && 
                    target == e && 
                    IsMeleeRange(e));
        }

        /// <summary>
        /// Measures the vector between the two locations against PersonalSpaceRadius with a strict
        /// test, so a distance of exactly 40 is out of range.
        /// </summary>
        public bool IsMeleeRange(Entity e)
        {
            PointF vector = GetVector(location, e.location);
            if (GetVectorLength(vector) < PersonalSpaceRadius)
            {
                return true;
            }

            return false;
        }

        public int GetDistanceFrom(Entity entity)
        {
            return GetVectorLength(GetVector(location, entity.location));
        }

        /// <summary>
        /// The subset of TargettedBy that is actually engaging this actor, meaning in Duel or
        /// Strike with it at melee range.
        /// </summary>
        public List<Actor> EngagedBy
        {
            get
            {
                List<Actor> engagedBy = new List<Actor>();
                foreach (Actor a in TargettedBy)
                    if (a.IsEngaging(this)) engagedBy.Add(a);

                return engagedBy;
            }
        }

        /// <summary>
        /// Rebuilt on every read by scanning the non-null hero slots and every enemy for actors
        /// whose target is this one.
        /// </summary>
        public List<Actor> TargettedBy
        {
            get
            {
                List<Actor> targettedBy = new List<Actor>();

                foreach (Actor a in
                        (from x in state.heroes where x != null select x as Actor)
                        .Concat(state.enemies))
                    if (a.target == this) targettedBy.Add(a);

                return targettedBy;
            }
        }

        /// <summary>
        /// Both Strength and Endurance must stay above zero; IsBlocking, IsValidTarget and Update
        /// all rely on this test.
        /// </summary>
        public bool IsConscious
        {
            get
            {
                return character.CurrentStats[Stat.Strength] > 0 &&
                    character.CurrentStats[Stat.Endurance] > 0;
            }
        }

        public override bool IsBlocking()
        {
            return IsConscious;
        }

        public override bool Scenic()
        {
            return false;
        }

        /// <summary>
        /// An actor is a valid target only while it is conscious and on the opposite side from the
        /// one asking.
        /// </summary>
        public virtual bool IsValidTarget(Actor by)
        {
            if (!IsConscious) return false;
            if (IsEnemy() == by.IsEnemy()) return false;
            return true;
        }

        /// <summary>
        /// Reading Facing also updates the stored direction. A walking actor turns toward
        /// nextLocation while it is moving, a dueling or striking actor turns toward its target,
        /// and any other action keeps the last stored direction.
        /// </summary>
        public override Direction Facing 
        {
            get
            {
                switch (action)
                {
                    case Actor.ActionType.Walk:
                        if (location != nextLocation)
                            _facing = DLCommon.FacingBetween(location, nextLocation);
                        break;
                    case Actor.ActionType.Duel:
                    case Actor.ActionType.Strike:
                        if (target != null)
                            _facing = DLCommon.FacingBetween(location, target.location);
                        break;
                }
                return _facing; 
            }            
        }        

        public abstract bool IsEnemy();

        public abstract Actor FindTarget();

        /// <summary>
        /// Adds order and load penalties to the weapon's Speed: Attack +30, Parry +60, Vulnerable
        /// +120, and other orders nothing; Light +30, Laden and Overloaded +120 each, and other
        /// loads nothing. For example, speed 10 with Parry and a Laden load gives 190, which
        /// DoMelee scales to 6650 ticks.
        /// </summary>
        public virtual int AttackDelay()
        {
            int delay = character.EquipedWeapon.Speed;

            switch (command)
            {
                case ActorCommand.Attack:
                    delay += 30;
                    break;
                case ActorCommand.Vulnerable:
                    delay += 120;
                    break;
                case ActorCommand.Parry:
                    delay += 60;
                    break;
            }

            switch (character.Encumbrance)
            {
                case Encumbrance.Light:
                    delay += 30;
                    break;
                case Encumbrance.Laden:
                    delay += 120;
                    break;
                case Encumbrance.Overloaded:
                    delay += 120;
                    break;
            }

            return delay;
        }

        public virtual string WeaponDesignator()
        {
            return _weaponDesignator;
        }

        /// <summary>
        /// Builds the animation key from the action and the lowercased name of Facing, such as
        /// walk_&lt;facing&gt;_&lt;designator&gt;. KO uses ko_&lt;facing&gt; without the weapon,
        /// and Knockback, Wait and every other action use the stand sequence.
        /// </summary>
        public virtual string GetSequenceString()
        {
            string facing = DLCommon.DIRECTION_NAMES[(int)Facing].ToLower();
            switch (action)
            {
                case ActionType.Walk:
                    return String.Format("walk_{0}_{1}", facing, WeaponDesignator());
                case ActionType.Knockback:
                    return String.Format("stand_{0}_{1}", facing, WeaponDesignator());
                case ActionType.Duel:
                    return String.Format("duel_{0}_{1}", facing, WeaponDesignator());
                case ActionType.Strike:
                    return String.Format("strike_{0}_{1}", facing, WeaponDesignator());
                case ActionType.KO:
                    return String.Format("ko_{0}", facing);
                case ActionType.Wait:
                    return String.Format("stand_{0}_{1}", facing, WeaponDesignator());                
                default:
                    return String.Format("stand_{0}_{1}", facing, WeaponDesignator());                   
            }
        }

        /// <summary>
        /// The stat block portrait always uses the south-facing stand sequence for the current
        /// weapon, whatever the actor's facing or action.
        /// </summary>
        public virtual string GetPortraitSequenceString()
        {
            string facing = DLCommon.DIRECTION_NAMES[(int)Direction.South].ToLower();
                return String.Format("stand_{0}_{1}", facing, WeaponDesignator());            
        }

    }

    class Enemy : Actor
    {
        public Enemy(Character character, Direction facing) : base(character, facing) { }

        /// <summary>
        /// Picks the conscious hero that the fewest actors are targeting. The strict comparison
        /// keeps the earliest slot on a tie, and null comes back when no hero is valid.
        /// </summary>
        public override Actor FindTarget()
        {
            int fewestAttackers = int.MaxValue;
            Actor target = null;

            foreach (Actor a in
                        from x in state.heroes where x != null select x as Actor
                        )
                if (a.TargettedBy.Count < fewestAttackers && a.IsValidTarget(this))
                {
                    fewestAttackers = a.TargettedBy.Count;
                    target = a;
                }

            return target;
        }

        public override bool Update(int ticksElapsed)
        {
            // Before the base update, an enemy whose target is out of reach switches to the first
            // hero already within melee range that no actor is engaging.
            if (target != null && !IsMeleeRange(target))
            {
                // Swap target to a target within melee range
                foreach (Ally a in state.heroes)
                {
                    if (a != null && IsMeleeRange(a) && a.EngagedBy.Count < 1)
                    {
                        target = a;
                        break;
                    }
                }
            }

            return base.Update(ticksElapsed);
        }

        public override bool IsEnemy() { return true; }
    }

    public class Ally : Actor
    {
        public Ally(Character character, Direction facing) : base(character, facing) { }

        /// <summary>
        /// Same choice as Enemy.FindTarget but over the enemies list: the fewest targeters wins,
        /// and the earliest one wins a tie.
        /// </summary>
        public override Actor FindTarget()
        {
            int fewestAttackers = int.MaxValue;
            Actor target = null;

            foreach (Actor a in
                        state.enemies
                        )
                if (a.TargettedBy.Count < fewestAttackers && a.IsValidTarget(this))
                {
                    fewestAttackers = a.TargettedBy.Count;
                    target = a;
                }

            return target;
        }
        public override bool IsEnemy() { return false; }
    }
}
