/*
 * Holds the combat state that actors and the renderer read and write, along with the floating
 * damage numbers shown over struck actors. A landing blow creates a DamageSprite, which rises a
 * little on each Update and lets go of its text surface once its 1500 ticks run out.
 */
namespace Darklands.Combat {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Drawing;
    using System.Windows.Forms;
    using SdlDotNet.Core;
    using SdlDotNet.Graphics;
    using SdlDotNet.Graphics.Sprites;
    using SdlDotNet.Input;
    using Darklands.Common;

    internal class DamageSprite {
        internal PointF location;
        internal bool friendly;
        internal int value, ttl;
        internal PointF screenOffset;
        static SdlDotNet.Graphics.Font font;
        TextSprite text;

        /// <summary>
        /// Anchors the number at the entity's horizontal position and the top of its sprite, with a
        /// fixed screen offset that Draw applies.
        /// </summary>
        public DamageSprite(Entity e, bool friendly, int value)
            : this(new PointF(e.Position.X, e.Position.Y - e.sprite.Height), new PointF(8, -48), friendly, value) {
        }

        public DamageSprite(PointF location, PointF screenOffset, bool friendly, int value) {
            this.location = location;
            this.screenOffset = screenOffset;
            this.friendly = friendly;
            this.value = value;
            ttl = 1500;
            // One font serves every damage number.
            if (font == null)
                font = new SdlDotNet.Graphics.Font("Graphics\\Arial.ttf", 16);
            text = new TextSprite(value.ToString(), font, friendly ? Color.White : Color.Red);
        }

        internal void Update(int ticksElapsed) {
            ttl -= ticksElapsed;
            // An expired number is removed right after this update, so its text is let go here.
            if (ttl < 0)
                text.Surface.Dispose();
            // The number rises half a unit per call, however many ticks have passed.
            location.Y -= .5f;
        }

        internal void Draw(Surface s) {
            // Centers the text horizontally on the location, then shifts it left by the map offset,
            // as CombatVideo.DrawEntity does for the sprites.
            Point p = new Point((int)(location.X - text.Width / 2 - CombatVideo.MAP_OFFSET_X), (int)(location.Y + screenOffset.Y));
            s.Blit(text, p);
        }
    }
    
    /// <summary>
    /// Data structure. Stores information about all aspects of combat.
    /// </summary>
    public class CombatState {
        /// <summary>
        /// Ticks that resultTimer must reach before CombatVideo.Draw shows the battle result.
        /// </summary>
        public const int RESULT_DELAY = 2600;

        public int selectedHeroIndex;
        public Random rand;
        public Map map;
        internal CombatVideo video;
        public List<Entity> entities;
        /// <summary>
        /// One slot per possible hero, filled with null in the constructor so that a slot index
        /// stays stable; readers skip null slots.
        /// </summary>
        public List<Ally> heroes;
        public List<Actor> enemies;
        public int leader;
        public bool paused;
        public CombatResult result;
        public int resultTimer = 0, resultVisibleTimer = 0;
        /// <summary>
        /// CombatVideo.Think multiplies these by its scroll speed of 10, so the starting camera
        /// sits at (500, -100).
        /// </summary>
        public int scrollOffsetX = 50, scrollOffsetY = -10;
        public Point cameraLocation = default(Point);
        internal List<DamageSprite> damageSprites;
        float combatSpeed;

        public Point currentCoords { set { } }

        /// <summary>
        /// Constructor. Initializes data structures.
        /// </summary>
        public CombatState() {
            rand = new Random();
            heroes = new List<Ally>();
            enemies = new List<Actor>();
            entities = new List<Entity>();
            leader = 0;
            damageSprites = new List<DamageSprite>();
            for (int a = 0; a < CombatSubprogram.MAX_HEROES; ++a)
                heroes.Add(null);
            paused = true;
            result = CombatResult.InProgress;
            CombatSpeed = 1;
        }

        public float CombatSpeed { get { return combatSpeed; } set { combatSpeed = value; } }
        public Ally SelectedHero {
            get {
                // An index of -1 means no hero is selected and yields null; the default index 0
                // selects the first slot, which may itself be null.
                if (selectedHeroIndex >= 0) return heroes[selectedHeroIndex];
                else return null;
            }
        }
        /// <summary>
        /// Returns the slot index holding this exact actor, or -1 for enemies and for actors in no
        /// slot.
        /// </summary>
        public int GetHeroFromActor(Actor character) {
            for (int a = 0; a < heroes.Count; ++a)
                if (heroes[a] == character) return a;
            return -1;
        }
    }

    
}
