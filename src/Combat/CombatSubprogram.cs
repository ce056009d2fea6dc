/*
 * Runs one combat encounter. A constructor fills a CombatState with heroes, one enemy per hero and
 * a 32 by 32 passable map; the host then calls Update each frame and forwards input events and
 * Draw calls to the CombatInput and CombatVideo objects that share that state. Update advances
 * entities and damage sprites and decides victory or defeat. After a result it keeps simulating
 * for one delay, waits out a second delay, and then raises SubprogramFinished for the main menu.
 */
namespace Darklands.Combat {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using SdlDotNet.Core;
    using SdlDotNet.Graphics;
    using SdlDotNet.Graphics.Sprites;
    using SdlDotNet.Input;
    using Darklands.Common;
    using Darklands.Common.Equipment;

    /// <summary>
    /// Central subprogram for running combat.
    /// </summary>
    public class CombatSubprogram : ISubprogram, IDisposable, IUpdateable {
        /// <summary>
        /// The enemy name table in LoadEnemies holds five names, so enemies can be built for at
        /// most this many heroes.
        /// </summary>
        public static int MAX_HEROES = 5;
        public event EventHandler<SubprogramFinishedEventArgs> SubprogramFinished;

        CombatVideo video;
        /// <summary>
        /// Created by the private constructor and shared with video, input and, through the static
        /// Entity.state, every entity.
        /// </summary>
        CombatState state;
        CombatInput input;

        /// <summary>
        /// Returns the pause state of the combat subprogram.
        /// </summary>
        public bool IsPaused {
            get { return state.paused; }
        }

        /// <summary>
        /// Constructor for initializing combat from the world map.
        /// </summary>
        /// <param name="heroes">List of the player's heroes on the world map.</param>
        public CombatSubprogram(List<Character> heroes)
            : this(true) {
            // All heroes share one Animator and stand in a column at x 600, 50 apart from y 300.
            // Each list entry takes the next state.heroes slot, so the list must fit that array.
            Animator animator = CombatResourceLoader.LoadCombatSprite("E03");
            int heroCount = 0;
            foreach (Character character in heroes) {
                Ally ally = new Ally(character, Direction.West);
                state.heroes[heroCount] = ally;
                ally.speed = .35f;
                ally.location = new Point(600, 300 + heroCount * 50);
                ally.animation = animator;
                ally._weaponDesignator = "SW";
                ally.command = ActorCommand.Wait;
                ally.action = Actor.ActionType.Wait;
                state.entities.Add(ally);
                ++heroCount;
            }
            // Enemies come after the heroes because LoadEnemies counts filled hero slots; setting
            // isLoaded here lets Draw work before the first Update.
            LoadEnemies();
            isLoaded = true;
        }

        /// <summary>
        /// Test constructor.
        /// </summary>
        public CombatSubprogram()
            : this(true) {
            // Builds four fixed heroes with longsword and leather armor; isLoaded stays false here
            // until the first Update sets it.
            string[] names = new string[] { "Aldric", "Bertram", "Conrad", "Dietmar" };
            Animator animator = CombatResourceLoader.LoadCombatSprite("E03");
            for (int a = 0; a < 4; ++a) {
                Ally ally = new Ally(new Character(true), Direction.West);
                ally.character.EquipedWeapon = EquipmentDataProvider.GetNewWeapon("Longsword", 25);
                ally.character.VitalsArmor = EquipmentDataProvider.GetNewArmor("LeatherVitals", 25);
                ally.character.LimbArmor = EquipmentDataProvider.GetNewArmor("LeatherLimbs", 15);
                ally.character.NickName = names[a];
                state.heroes[a] = ally;
                ally.speed = .35f;
                ally.location = new Point(25 + a, 20 - a);
                ally.animation = animator;
                ally._weaponDesignator = "SW";
                state.entities.Add(ally);
            }
            LoadEnemies();
        }

        public Random rand = new Random();
        
        bool isLoaded = false;
        /// <summary>
        /// Constructor that sets up combat without any predefined information.
        /// </summary>
        CombatSubprogram(bool notUsed) {
            // Runs before either public constructor's body. Entity.state is static, so building
            // another CombatSubprogram points every entity at the newest state.
            state = new CombatState();
            Entity.state = state;
            video = new CombatVideo(state);
            state.map = new Map(32, 32);
            state.video = video;
            input = new CombatInput(state);
            // Marks tiles in 2 by 2 blocks, which needs even map sizes such as the 32 used here;
            // every tile ends up passable.
            for (int a = 0; a < state.map.width; a += 2) {
                for (int b = 0; b < state.map.height; b += 2) {
                    bool passable = true;
                    for (int c = 0; c < 2; ++c)
                        for (int d = 0; d < 2; ++d) state.map.tiles[a + c, b + d].passable = passable;
                }
            }
        }

        bool isFirstUpdate = true;
        void LoadEnemies() {
            Animator animator = CombatResourceLoader.LoadCombatSprite("E03");
            // One name for each of the MAX_HEROES hero slots.
            string[] names = new string[] { "1", "2", "3", "4", "5" };
            // One enemy per non-null hero slot: three heroes give enemies named 1, 2 and 3 at
            // (100,150), (120,170) and (140,190); more than five would run past the names array.
            int heroCount = 0;
            foreach (Ally ally in state.heroes)
                if (ally != null) ++heroCount;
            for (int a = 0; a < heroCount; ++a) {
                Enemy enemy = new Enemy(new Character(true), Direction.East);
                enemy.character.EquipedWeapon = EquipmentDataProvider.GetNewWeapon("Club", 25);
                enemy.character.VitalsArmor = EquipmentDataProvider.GetNewArmor("LeatherVitals", 25);
                enemy.character.LimbArmor = EquipmentDataProvider.GetNewArmor("LeatherLimbs", 15);
                enemy.character.NickName = names[a];
                enemy.speed = .35f;
                enemy.location = new Point(100 + a * 20, 150 + a * 20);
                enemy.action = Actor.ActionType.Wait;
                enemy.animation = animator;
                enemy._weaponDesignator = "CL";
                // Overrides the Wait set above, so enemies start out looking for a target.
                enemy.action = Actor.ActionType.FindTarget;
                state.enemies.Add(enemy);
                state.entities.Add(enemy);
            }
        }

        /// <summary>
        /// Updates the state of the combat system.
        /// </summary>
        /// <param name="ticksElapsed">Time elapsed since last update in ms</param>
        /// <returns>Boolean indicating if the state was modified.</returns>
        public bool Update(int ticksElapsed) {
            // Simulates while unpaused, or on the very first call even if paused, and keeps
            // simulating until resultTimer reaches RESULT_DELAY after a result is set.
            if ((!(state.paused) || isFirstUpdate) &&
                (state.result == CombatResult.InProgress || state.resultTimer < CombatState.RESULT_DELAY)) {
                if (isFirstUpdate) {
                    isFirstUpdate = false;
                    isLoaded = true;
                }
                for (int k = 0; k < state.entities.Count; ++k) state.entities[k].Update(ticksElapsed);
                for (int k = 0; k < state.damageSprites.Count; ++k) {
                    state.damageSprites[k].Update(ticksElapsed);
                    // Damage sprites are dropped once their ttl falls below zero.
                    if (state.damageSprites[k].ttl < 0) state.damageSprites.RemoveAt(k);
                }
                if (state.result == CombatResult.InProgress) {
                    state.resultTimer = 0;
                    // Defeat is checked first, so if the last hero and last enemy fall in the same
                    // update the result is Defeat; resultTimer stays 0 while the fight is
                    // undecided.
                    if ((from x in state.heroes where x != null && x.IsConscious select x).ToList().Count < 1) {
                        state.result = CombatResult.Defeat;
                    } else if ((from x in state.enemies where x != null && x.IsConscious select x).ToList().Count < 1) {
                        state.result = CombatResult.Victory;
                    }
                } else {
                    state.resultTimer += ticksElapsed;
                }
            } else {
                // Reached while paused or once the post-result delay has run: unpaused,
                // resultVisibleTimer counts past RESULT_DELAY, and after that SubprogramFinished
                // is raised on each further call.
                if (!(state.paused)) {
                    if (state.result != CombatResult.InProgress && state.resultVisibleTimer <= CombatState.RESULT_DELAY) {
                        state.resultVisibleTimer += ticksElapsed;
                    } else {
                        if (SubprogramFinished != null) {
                            SubprogramFinished(this, new SubprogramFinishedEventArgs(Subprograms.MainMenu));
                        }
                    }
                }
            }
            // Input and video think on every call, paused or not, and Update always reports a
            // change.
            input.Think();
            video.Think();
            return true;
        }

        /// <summary>
        /// Handles keyboard events passed to the subprogram.
        /// </summary>
        /// <param name="sender">Subprogram that requested this handler.</param>
        /// <param name="e">Arguments given to the handler.</param>
        public void KeyboardHandler(object sender, KeyboardEventArgs e) {
            input.KeyboardHandler(e);
        }

        /// <summary>
        /// Handles mouse clicks passed to the subprogram.
        /// </summary>
        /// <param name="sender">Subprogram that requested this handler.</param>
        /// <param name="e">Arguments given to the handler.</param>
        public void MouseButtonHandler(object sender, MouseButtonEventArgs e) {
            input.MouseButtonHandler(e);
        }

        /// <summary>
        /// Draws the current combat state to the given surface.
        /// </summary>
        public void Draw(Surface surface) {
            // Nothing is drawn until a constructor or the first Update has set isLoaded.
            if (isLoaded) {
                video.Draw(surface);
            }
        }

        /// <summary>
        /// Handles mouse movement passed to the subprogram.
        /// </summary>
        /// <param name="sender">Subprogram that requested this handler.</param>
        /// <param name="e">Arguments given to the handler.</param>
        public void MouseMotionHandler(object sender, MouseMotionEventArgs e) {
            input.MouseMotionHandler(e);
        }

        bool disposed = false;

        /// <summary>
        /// The disposed flag turns repeated calls into no-ops.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                }
                disposed = true;
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
