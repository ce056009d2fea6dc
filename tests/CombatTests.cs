/*
 * Exercises the combat code through xUnit facts: whole battles driven by CombatSubprogram updates
 * and input handlers, and single rules checked on a hand-built duel. Fighter and Duel build that
 * duel. Duel sets the static Entity.state to a fresh CombatState, so each test that calls it
 * replaces the state shared by all entities. Private members such as
 * CombatCalculator.CalculateSkill and the subprogram's state field are reached by reflection. Each
 * CombatSubprogram a test creates is disposed before the test ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Darklands.Combat;
using Darklands.Common;
using Darklands.Common.Equipment;
using SdlDotNet.Input;
using Xunit;

namespace Darklands.Tests
{
    public class CombatTests
    {
        /// <summary>
        /// Equips the given actor in place with a weapon of the named kind and with vitals and limb
        /// armour of one thickness (weights 3 and 2), then returns that same actor so callers can
        /// cast it back to Ally or Enemy.
        /// </summary>
        private static Actor Fighter(Actor actor, string weapon, int armourThickness)
        {
            actor.character.EquipedWeapon = EquipmentDataProvider.GetNewWeapon(weapon, 25);
            actor.character.VitalsArmor = new Armor { Name = "Test", Area = ArmorCoverageArea.Vitals, Thickness = armourThickness, Weight = 3, Quality = 25 };
            actor.character.LimbArmor = new Armor { Name = "Test", Area = ArmorCoverageArea.Limbs, Thickness = armourThickness, Weight = 2, Quality = 25 };
            return actor;
        }

        /// <summary>
        /// A hero dueling an enemy in melee range, in a fresh combat state.
        /// </summary>
        private static CombatState Duel(int armourThickness, out Actor hero, out Actor enemy)
        {
            TestGame.Start();
            CombatState state = new CombatState();
            // Entity.state is static, so this assignment points every entity, including any built
            // in earlier tests, at the fresh state.
            Entity.state = state;
            state.map = new Map(32, 32);
            // The hero always carries a longsword behind armour 2; only the enemy's armour varies,
            // so the damage tests measure the hero's blows against the chosen thickness.
            hero = Fighter(new Ally(new Character(true), Direction.West), "Longsword", 2);
            enemy = Fighter(new Enemy(new Character(true), Direction.East), "Club", armourThickness);
            state.heroes[0] = (Ally)hero;
            state.enemies.Add(enemy);
            state.entities.AddRange(new Entity[] { hero, enemy });
            // Both actors stand on row 10, ten units apart, with location equal to nextLocation so
            // neither starts mid-move; the hero then gets a Duel action aimed at the enemy.
            hero.location = hero.nextLocation = new PointF(10, 10);
            enemy.location = enemy.nextLocation = new PointF(20, 10);
            hero.target = enemy;
            hero.action = Actor.ActionType.Duel;
            return state;
        }

        [Fact]
        public void UnpausedBattleRunsToAResultAndFinishes()
        {
            TestGame.Start();
            CombatSubprogram battle = new CombatSubprogram();
            SubprogramFinishedEventArgs finished = null;
            battle.SubprogramFinished += (sender, e) => finished = e;
            // One update runs before the Space press, and the assert after it expects Space to
            // leave the battle unpaused.
            battle.Update(40);
            battle.KeyboardHandler(null, TestGame.Press(Key.Space));
            Assert.False(battle.IsPaused);
            // At 40 per update the loop allows up to 1,600,000 units of time and stops as soon as
            // SubprogramFinished has fired.
            for (int i = 0; i < 40000 && finished == null; i++)
                battle.Update(40);
            // The battle is drawn and disposed after the end, so a finished battle must still
            // render and tear down without throwing.
            battle.Draw(new SdlDotNet.Graphics.Surface(640, 400));
            battle.Dispose();

            CombatState state = TestGame.Field<CombatState>(battle, "state");
            Assert.NotNull(finished);
            Assert.NotEqual(CombatResult.InProgress, state.result);
            // On victory the enemies are the losers; otherwise the losers are the filled hero
            // slots, since the heroes collection can hold nulls.
            List<Actor> losers = state.result == CombatResult.Victory ? state.enemies : state.heroes.Where(h => h != null).Cast<Actor>().ToList();
            Assert.All(losers, actor => Assert.Equal(Actor.ActionType.KO, actor.action));
        }

        [Fact]
        public void MeleeDamageFollowsArmourPenetration()
        {
            // Each row reads: enemy armour thickness, lowest and highest endurance damage, and 1
            // when every hit must knock back. With armour 2 hits land 13 to 24 and always knock
            // back; with 30 they fall to 1 to 3 and never do.
            foreach (int[] expected in new[] { new[] { 2, 13, 24, 1 }, new[] { 22, 3, 7, 0 }, new[] { 30, 1, 3, 0 } })
            {
                Actor hero, enemy;
                Duel(expected[0], out hero, out enemy);
                int hits = 0;
                while (hits < 40)
                {
                    int endurance, strength, score;
                    bool knockback;
                    // A miss leaves hits unchanged, so the loop keeps swinging until 40 hits have
                    // been checked.
                    if (!CombatCalculator.CheckMeleeHit(hero, out endurance, out strength, out knockback, out score))
                        continue;
                    hits++;
                    Assert.InRange(endurance, expected[1], expected[2]);
                    // Strength damage must lie between 0 and nine tenths of the endurance damage,
                    // rounded down by integer division: 13 endurance allows at most 11.
                    Assert.InRange(strength, 0, endurance * 9 / 10);
                    Assert.Equal(expected[3] == 1, knockback);
                }
            }
        }

        [Fact]
        public void AttackDelayAddsCommandAndEncumbrance()
        {
            Actor hero, enemy;
            Duel(2, out hero, out enemy);
            // Longsword speed 50; weight 4 + 3 + 2 is under half of strength 20 + endurance 25.
            Assert.Equal(50, hero.AttackDelay());
            // Parry is expected to add 60 to the plain delay of 50.
            hero.command = ActorCommand.Parry;
            Assert.Equal(110, hero.AttackDelay());
            hero.command = ActorCommand.Attack;
            // With the command back to Attack, raising the vitals armour weight to 30 makes the
            // load Light, which is expected to cost the same 60.
            hero.character.VitalsArmor.Weight = 30;
            Assert.Equal(Encumbrance.Light, hero.character.Encumbrance);
            Assert.Equal(110, hero.AttackDelay());
            // Each point of weapon skill short of the weapon's recommendation costs 2%.
            MethodInfo skill = typeof(CombatCalculator).GetMethod("CalculateSkill", BindingFlags.NonPublic | BindingFlags.Static);
            // Every skill is set to the weapon's recommended value, so whichever skill
            // CalculateSkill reads matches it; the second pass sets them all ten below.
            foreach (Skill each in Enum.GetValues(typeof(Skill)))
                hero.character.Skills[each] = hero.character.EquipedWeapon.Skill;
            double trained = (double)skill.Invoke(null, new object[] { hero });
            foreach (Skill each in Enum.GetValues(typeof(Skill)))
                hero.character.Skills[each] = hero.character.EquipedWeapon.Skill - 10;
            // The expected gap is 0.3, of which 0.2 is the ten missing points, compared to six
            // decimal places.
            Assert.Equal(0.1 + 10 * 0.02, trained - (double)skill.Invoke(null, new object[] { hero }), 6);
            // Berserk with a Laden load (armour weight 50) is expected to give 170, 120 above the
            // base delay of 50.
            hero.command = ActorCommand.Berserk;
            hero.character.VitalsArmor.Weight = 50;
            Assert.Equal(Encumbrance.Laden, hero.character.Encumbrance);
            Assert.Equal(170, hero.AttackDelay());
        }

        [Fact]
        public void EnemiesPickTheConsciousHeroWithFewestAttackers()
        {
            Actor hero, enemy;
            CombatState state = Duel(2, out hero, out enemy);
            Ally second = (Ally)Fighter(new Ally(new Character(true), Direction.West), "Club", 2);
            Ally third = (Ally)Fighter(new Ally(new Character(true), Direction.West), "Club", 2);
            state.heroes[1] = second;
            state.heroes[2] = third;
            Enemy other = (Enemy)Fighter(new Enemy(new Character(true), Direction.East), "Club", 2);
            state.enemies.Add(other);
            // The other enemy already targets the hero, so the hero has one attacker while the
            // second and third allies have none.
            other.target = hero;

            // Of the two allies with no attackers the second is chosen; once its endurance is 0 it
            // drops out and the third is chosen.
            Assert.Same(second, enemy.FindTarget());
            second.character.CurrentStats[Stat.Endurance] = 0;
            Assert.Same(third, enemy.FindTarget());
            // The hero already targets the first enemy, so the other one has fewer attackers.
            Assert.Same(other, hero.FindTarget());
            other.character.CurrentStats[Stat.Strength] = 0;
            // With its strength at 0 the other enemy is left out as well, so the first enemy is
            // chosen despite its attacker.
            Assert.Same(enemy, hero.FindTarget());
        }

        [Fact]
        public void AHardHitKnocksTheTargetBackUnlessTheSpotIsBlocked()
        {
            Actor hero, enemy;
            Duel(2, out hero, out enemy);
            int startEndurance = enemy.character.CurrentStats[Stat.Endurance];
            // DoMelee is called with a large argument until it returns true; the asserts below
            // then expect that blow to have knocked the enemy back.
            while (!hero.DoMelee(100000))
            {
            }
            // The hit pushes the enemy from x 20 to x 30, directly away from the hero at x 10,
            // immobilizes it for 1500 and leaves a single damage sprite.
            Assert.Equal(new PointF(30, 10), enemy.nextLocation);
            Assert.Equal(Actor.ActionType.Knockback, enemy.action);
            Assert.Equal(1500, enemy.immobilizeTimer);
            Assert.True(enemy.character.CurrentStats[Stat.Endurance] < startEndurance);
            Assert.Equal(new PointF(8, -48), Entity.state.damageSprites.Single().screenOffset);

            // A push of the same 10 from here would end at x 38, past the edge of the 32-wide duel
            // map, and the enemy is expected to stay at 28.
            enemy.location = enemy.nextLocation = new PointF(28, 10);
            hero.location = hero.nextLocation = new PointF(20, 10);
            while (!hero.DoMelee(100000))
            {
            }
            Assert.Equal(new PointF(28, 10), enemy.nextLocation);
        }

        [Fact]
        public void PathsGoAroundWallsAndOtherActorsButMayEndOnTheTarget()
        {
            Actor hero, enemy;
            CombatState state = Duel(2, out hero, out enemy);
            // Column x 3 is wall except at y 7, so any route from the left half to the right half
            // must pass through (3, 7).
            Map map = new Map(8, 8);
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 8; y++)
                    map.tiles[x, y].passable = x != 3 || y == 7;

            // AStar runs on this local map while taking actor positions from the duel state; the
            // path ends on the goal.
            LinkedList<Point> path = map.AStar(state, hero, new Point(1, 1), new Point(6, 1));
            Assert.Equal(new Point(6, 1), path.Last.Value);
            Assert.Contains(new Point(3, 7), path);
            // The shortest way, one diagonal and six straight steps, not the first way found.
            string[] rows = { ".....#", ".#.##.", "......", "..##..", "......", "#..#.#" };
            // Rows are indexed by y and their characters by x, so rows[y][x] is the tile at (x,
            // y).
            Map small = new Map(6, 6);
            for (int x = 0; x < 6; x++)
                for (int y = 0; y < 6; y++)
                    small.tiles[x, y].passable = rows[y][x] == '.';
            LinkedList<Point> shortest = small.AStar(state, hero, new Point(1, 0), new Point(3, 4));
            // The start point is put in front of the path so each step is compared with the point
            // before it; a diagonal step counts 1.414 and a straight one 1, for an expected total
            // of 7.414.
            Assert.Equal(1.414 + 6, shortest.Zip(new[] { new Point(1, 0) }.Concat(shortest), (a, b) => a.X != b.X && a.Y != b.Y ? 1.414 : 1).Sum(), 6);
            // Every step of the walled-map path must move exactly one tile in x, y or both.
            Assert.All(path.Zip(path.Skip(1), (a, b) => Math.Max(Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y))), step => Assert.Equal(1, step));

            enemy.location = new PointF(3, 7);
            // With the enemy standing in the only gap no path exists and AStar returns null, yet a
            // path may still end on the enemy's own tile.
            Assert.Null(map.AStar(state, hero, new Point(1, 1), new Point(6, 1)));
            Assert.Equal(new Point(3, 7), map.AStar(state, hero, new Point(1, 1), new Point(3, 7)).Last.Value);
            // From the tile beside the goal the path is just the goal itself, which shows the
            // start point is left out.
            Assert.Equal(new[] { new Point(3, 7) }, map.AStar(state, hero, new Point(2, 7), new Point(3, 7)));
            // A tile holding an actor blocks others but not that actor itself, and a point outside
            // the 8 by 8 map counts as blocked.
            Assert.True(map.IsBlocked(new PointF(3, 7), state, hero, false));
            Assert.False(map.IsBlocked(new PointF(3, 7), state, enemy, false));
            Assert.True(map.IsBlocked(new PointF(8, 0), state, hero, false));
        }

        [Fact]
        public void AFleeingHeroLetsGoOfItsTargetAndRunsForTheGround()
        {
            Actor hero, enemy;
            Duel(2, out hero, out enemy);
            // The sprite and weapon designator give the hero an animation to step through during
            // Update.
            hero.animation = CombatResourceLoader.LoadCombatSprite("E03");
            hero._weaponDesignator = "SW";
            hero.speed = 0.05f;
            hero.command = ActorCommand.Flee;
            hero.groundGoal = new Point(0, 10);
            // A single update under Flee is expected to drop the target and move nextLocation onto
            // the ground goal.
            hero.Update(16);
            Assert.Null(hero.target);
            Assert.Equal(new PointF(0, 10), hero.nextLocation);

            // The animation keeps the fractions of its steps: 0.8 and 0.8 make one.
            hero.Update(16);
            Assert.Equal(1, hero.sequenceStep);
        }

        [Fact]
        public void AFullPartyMeetsAsManyEnemies()
        {
            TestGame.Start();
            // A party of five characters is expected to face exactly five enemies.
            CombatSubprogram battle = new CombatSubprogram(Enumerable.Range(0, 5).Select(i => new Character(true)).ToList());
            Assert.Equal(5, TestGame.Field<CombatState>(battle, "state").enemies.Count);
            battle.Dispose();
        }

        [Fact]
        public void ScreenAndMapPointsConvertBothWays()
        {
            Point camera = new Point(500, -100);
            // Each map point must come back unchanged after MapToScreen and ScreenToMap with the
            // same camera and tile size 32.
            foreach (Point map in new[] { new Point(0, 0), new Point(25, 20), new Point(140, 210) })
            {
                Point screen = CombatVideo.MapToScreen(map, camera, 32);
                Assert.Equal(map, CombatVideo.ScreenToMap(screen, camera, 32));
            }
            // Worked values: x is 20 - 500 - 5 + 512 + 120 = 147 and y is 5 + 100 = 105.
            Assert.Equal(new Point(20 - 500 - 10 / 2 + 16 * 32 + 120, 10 / 2 + 100), CombatVideo.MapToScreen(new PointF(20, 10), camera, 32));
        }

        [Fact]
        public void KeysAndClicksGiveTheSelectedHeroItsOrders()
        {
            TestGame.Start();
            CombatSubprogram battle = new CombatSubprogram();
            CombatState state = TestGame.Field<CombatState>(battle, "state");
            // The battle is updated and drawn once before any input is sent.
            battle.Update(40);
            battle.Draw(new SdlDotNet.Graphics.Surface(640, 400));
            try
            {
                battle.KeyboardHandler(null, TestGame.Press(Key.Space));
                Assert.False(battle.IsPaused);
                // Unpausing leaves no hero selected (index -1); pressing Two then selects the hero
                // in slot 1 and pauses again.
                Assert.Equal(-1, state.selectedHeroIndex);
                battle.KeyboardHandler(null, TestGame.Press(Key.Two));
                Assert.True(battle.IsPaused);
                Ally hero = state.SelectedHero;
                Assert.Same(state.heroes[1], hero);

                battle.KeyboardHandler(null, TestGame.Press(Key.A));
                Assert.Equal(ActorCommand.Attack, hero.command);
                Actor enemy = state.enemies[2];
                // The click point is taken from the enemy's boundaries plus MAP_OFFSET_X, so it
                // lands on the third enemy wherever that enemy stands.
                Point onEnemy = new Point(enemy.Boundaries.X + 7 + CombatVideo.MAP_OFFSET_X, enemy.Boundaries.Y + 25);
                battle.MouseButtonHandler(null, TestGame.Click(onEnemy.X, onEnemy.Y));
                Assert.Same(enemy, hero.target);

                battle.KeyboardHandler(null, TestGame.Press(Key.W));
                // Under the Walk order a click on open ground drops the target and sets the goal
                // to the map tile under the click.
                battle.MouseButtonHandler(null, TestGame.Click(400, 300));
                Assert.Null(hero.target);
                Assert.Equal(ActorCommand.Walk, hero.command);
                Assert.Equal(CombatVideo.ScreenToMap(new Point(400, 300), state.cameraLocation, 32), hero.groundGoal);

                // A click at (20, 250) is expected to select the hero in slot 3; Escape later
                // clears the selection.
                battle.MouseButtonHandler(null, TestGame.Click(20, 250));
                Assert.Same(state.heroes[3], state.SelectedHero);
                battle.KeyboardHandler(null, TestGame.Press(Key.RightArrow));
                Assert.Equal(51, state.scrollOffsetX);
                battle.KeyboardHandler(null, TestGame.Press(Key.Escape));
                Assert.Null(state.SelectedHero);
            }
            finally
            {
                battle.Dispose();
            }
        }
    }
}
