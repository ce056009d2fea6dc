/*
 * Draws the combat screen and converts points between window, map-pixel and tile coordinates.
 * Think derives the camera from the scroll offsets in CombatState. Draw paints tiles, entities
 * sorted by depth, damage numbers and one stat block per hero slot onto offscreen surfaces, then
 * blits them to the window, adding the result banner once the battle is decided and its delay has
 * passed. The map surface sits MAP_OFFSET_X pixels right of the window edge, and the hit-testing
 * methods undo that shift to match mouse points to heroes, enemies, stat blocks or floor points.
 */
using System;
using System.Linq;
using System.Drawing;
using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Primitives;
using SdlDotNet.Graphics.Sprites;
using Darklands.UI.Controls;
using Darklands.Common;
using Darklands.Common.Data;
using Font = SdlDotNet.Graphics.Font;

namespace Darklands.Combat
{
    class CombatVideo
    {
        /// <summary>
        /// The map surface is blitted this many pixels right of the window's left edge, beside the
        /// stat column of the same width.
        /// </summary>
        public const int MAP_OFFSET_X = 120, MAP_OFFSET_Y = 0;
        public const int MAP_SURFACE_X = 520, MAP_SURFACE_Y = 400;
        public const int STATBLOCK_WIDTH = 120, STATBLOCK_HEIGHT = 80;
        /// <summary>
        /// Each tile unit spans TILE_WIDTH by TILE_HEIGHT pixels, and each row further down is
        /// shifted TILE_OFFSET pixels left, which skews the grid.
        /// </summary>
        private const int TILE_WIDTH = 32, TILE_HEIGHT = 16, TILE_OFFSET = 16;
        private const double SCROLL_SPEED = 10;
        private const float ACTOR_CAPTURE_DISTANCE = 1.0f;

        private Surface mapSurface, statSurface;
        private Surface walkCursor = new Surface("Graphics\\FX\\WalkCursor.png");
        private Surface dontWalkCursor = new Surface("Graphics\\FX\\DontWalkCursor.png");
        private Surface targetOverlay = new Surface("Graphics\\FX\\Target.png");
        private Font bigfont = new Font("Graphics\\Arial.ttf", 16);
        private Font resultFont = new Font("Graphics\\Arial.ttf", 30);

        private CombatState state;

        private Text mapCoords;
        private Text calculatedScreenCoords;
        private Text actualScreenCoords;

        /// <summary>
        /// Builds three debug labels beside the cursor: the map point ScreenToMap derives from it,
        /// the screen point MapToScreen maps back from that, and the cursor's own screen point.
        /// </summary>
        public void SetCoords(Point location)
        {
            Point mapLocation = ScreenToMap(location, state.cameraLocation, state.map.height);
            Point screenLocation = MapToScreen(mapLocation, state.cameraLocation, state.map.height);

            mapCoords = new Text();
            calculatedScreenCoords = new Text();
            actualScreenCoords = new Text();

            mapCoords.DisplayText = mapLocation.X + ", " + mapLocation.Y;
            calculatedScreenCoords.DisplayText = screenLocation.X + ", " + screenLocation.Y;
            actualScreenCoords.DisplayText = location.X + ", " + location.Y;

            mapCoords.Location = new Point(location.X + 7, location.Y - 17);
            calculatedScreenCoords.Location = new Point(location.X + 7, location.Y + 17);
            actualScreenCoords.Location = new Point(location.X + 7, location.Y + 34);
        }

        /// <summary>
        /// Inverse of the static MapToScreen, in map-pixel units where map Y is twice the screen Y.
        /// With camera (500,-100), map height 20 and mouse (300,200), mapY = (200-100)*2 = 200 and
        /// mapX = 300+500-120+100-320 = 460.
        /// </summary>
        public static Point ScreenToMap(Point mouseLocation, Point cameraPosition, int mapHeight)
        {
            int mapY = (mouseLocation.Y + cameraPosition.Y) * 2;
            int mapX = mouseLocation.X + cameraPosition.X - CombatVideo.MAP_OFFSET_X
                        + (mapY / 2) - TILE_OFFSET * mapHeight;                        

            return new Point(mapX, mapY);
        }

        /// <summary>
        /// Turns a map-pixel point back into window coordinates. With the same camera and height,
        /// (460,200) gives Y = (-200-200)/-2 = 200 and X = 460-500-100+320+120 = 300, the mouse
        /// point that ScreenToMap started from. Negative infinity in either coordinate is treated
        /// as 0, and Convert.ToInt32 rounds rather than truncates.
        /// </summary>
        public static Point MapToScreen(PointF location, Point cameraPosition, int mapHeight)
        {
            location.X = float.IsNegativeInfinity(location.X) ? 0 : location.X;
            location.Y = float.IsNegativeInfinity(location.Y) ? 0 : location.Y;
            int mapPixelY = Convert.ToInt32((cameraPosition.Y * 2 - location.Y) / -2);
            int mapPixelX = Convert.ToInt32(location.X - cameraPosition.X - location.Y / 2 + TILE_OFFSET * mapHeight + CombatVideo.MAP_OFFSET_X);

            return new Point(mapPixelX, mapPixelY);
        }

        /// <summary>
        /// Tile-unit projection onto the map surface, without the MAP_OFFSET_X shift: X = x*32 +
        /// (height - y)*16 - camera X and Y = y*16 - camera Y. FloorAtScreenPosition inverts it.
        /// </summary>
        public Point MapToScreen(PointF from)
        {
            return new Point(
                    (int)(from.X * TILE_WIDTH + (state.map.height - from.Y) * TILE_OFFSET)
                    - state.cameraLocation.X,
                    (int)(from.Y * TILE_HEIGHT)
                    - state.cameraLocation.Y);
        }

        public CombatVideo(CombatState state)
        {            
            mapSurface = new Surface(CombatVideo.MAP_SURFACE_X, CombatVideo.MAP_SURFACE_Y);
            statSurface = new Surface(CombatVideo.STATBLOCK_WIDTH, CombatVideo.MAP_SURFACE_Y);
            bigfont.Bold = true;
            this.state = state;
        }

        /// <summary>
        /// The camera position in pixels is the scroll offset times SCROLL_SPEED, so offsets
        /// (50,-10) give (500,-100).
        /// </summary>
        public void Think()
        {            
            state.cameraLocation.X = (int)(state.scrollOffsetX * SCROLL_SPEED);
            state.cameraLocation.Y = (int)(state.scrollOffsetY * SCROLL_SPEED);
        }

        public void Draw(Surface surface)
        {
            surface.Fill(Color.Blue);
            mapSurface.Fill(Color.Black);

            // Steps two tiles at a time. The (height - y - 2) term places each block 32 pixels
            // left of where MapToScreen would put tile (x, y). A block whose corner lies past the
            // right or bottom edge of the map surface is skipped.
            for (int x = 0; x < state.map.width; x+=2)
            {
                for (int y = 0; y < state.map.height; y+=2)
                {
                    Point offset = new Point(
                            x * TILE_WIDTH + (state.map.height - y - 2) * TILE_OFFSET
                            - state.cameraLocation.X,
                            y * TILE_HEIGHT
                            - state.cameraLocation.Y);

                    if (offset.X > MAP_SURFACE_X || offset.Y > MAP_SURFACE_Y)
                        continue;

                    DrawTile(mapSurface, state.map.tiles[x, y], offset);
                }
            }

            // Sorting by Position.Y draws entities lower on the screen last, so they overlap the
            // ones behind them.
            foreach (Entity e in
                        from x in state.entities
                        orderby x.Position.Y ascending
                        select x)
            {
                DrawEntity(mapSurface, e);
            }

            foreach (DamageSprite d in
                        state.damageSprites)
            {
                d.Draw(mapSurface);
            }

            // Every hero slot gets a stat block, including empty slots, which DrawStatBlock shows
            // as a bare background.
            for (int i = 0; i < CombatSubprogram.MAX_HEROES; i++)
            {
                DrawStatBlock(statSurface, state.heroes[i], i);
            }

            surface.Blit(mapSurface, new Point(CombatVideo.MAP_OFFSET_X, CombatVideo.MAP_OFFSET_Y));
            surface.Blit(statSurface, new Point(0, 0));

            // The banner appears only once the battle is decided and resultTimer has reached
            // RESULT_DELAY.
            if (state.result != CombatResult.InProgress)
                if (state.resultTimer >= CombatState.RESULT_DELAY)
                    DrawResult(surface);
        }

        

        /// <summary>
        /// Centers the result text on (320,200) inside two dark gray boxes one pixel apart, each
        /// wider than the text by margin on every side. A new TextSprite is made on each call, and
        /// its surface is disposed once it has been blitted.
        /// </summary>
        public void DrawResult(Surface surface)
        {
            int margin = 4;
            TextSprite resultMessage = new TextSprite(
                String.Format("Battle Results: {0}", state.result.ToString()),
                resultFont, Color.White);
            
            surface.Draw(
                new Box(
                    new Point(320 - resultMessage.Width / 2 - margin, 200 - resultMessage.Height / 2 - margin),
                    new Point(320 + resultMessage.Width / 2 + margin, 200 + resultMessage.Height / 2 + margin)
                    ), Color.DarkGray);
            surface.Draw(
                new Box(
                    new Point(320 - resultMessage.Width / 2 - margin + 1, 200 - resultMessage.Height / 2 - margin + 1),
                    new Point(320 + resultMessage.Width / 2 + margin - 1, 200 + resultMessage.Height / 2 + margin - 1)
                    ), Color.DarkGray);

            surface.Blit(resultMessage, new Point(320 - resultMessage.Width / 2, 200 - resultMessage.Height / 2));
            resultMessage.Surface.Dispose();

        }

        /// <summary>
        /// Every tile gets the shared tile image; an impassable tile also gets a red outline
        /// plotted one pixel at a time along its four edges.
        /// </summary>
        public void DrawTile(Surface surface, MapTile tile, Point offset)
        {
            surface.Blit(Map.tile, offset);

            if (tile.passable)
                return;

            Color c = tile.passable ? Color.White : Color.Red;

            for (int i = 0; i < TILE_WIDTH * 2; i++)
                surface.Draw(new Point(TILE_WIDTH + offset.X + i, offset.Y), c);

            for (int i = 0; i < TILE_WIDTH; i++)
                surface.Draw(new Point(TILE_WIDTH + offset.X - i, offset.Y + i), c);

            for (int i = 0; i < TILE_WIDTH * 2; i++)
                surface.Draw(new Point(TILE_WIDTH + offset.X + i - TILE_WIDTH, offset.Y + TILE_WIDTH - 1), c);

            for (int i = 0; i < TILE_WIDTH; i++)
                surface.Draw(new Point(TILE_WIDTH + offset.X - i + TILE_WIDTH * 2 - 1, offset.Y + i - 1), c);
        }
        
        /// <summary>
        /// The sprite is anchored by its bottom center at the entity's Position and moved left by
        /// MAP_OFFSET_X. Pixels matching the set TransparentColor are not drawn.
        /// </summary>
        public void DrawEntity(Surface surface, Entity entity)
        {
            Point offset;

            entity.sprite.Position = new Point(entity.Position.X - entity.sprite.Width / 2 - CombatVideo.MAP_OFFSET_X,
                                                entity.Position.Y - entity.sprite.Height);
            entity.sprite.Transparent = true;
            entity.sprite.TransparentColor = Color.FromArgb(0xD0, 0xE4, 0xF4);
            surface.Blit(entity.sprite, entity.sprite.Position);

            // Draw boundaries
            if (state.SelectedHero == entity)
            {
                surface.Draw(new Box(entity.Boundaries.Location, entity.Boundaries.Size), Color.White);
            }            

            // Draw a marker over our target
            if (state.SelectedHero != null && state.SelectedHero.target == entity)
            {
                offset = entity.Position;
                offset.X -= 130;
                offset.Y -= 58;
                surface.Blit(targetOverlay, offset);
            }

            if (state.SelectedHero == entity && state.SelectedHero.target == null && state.SelectedHero.action == Actor.ActionType.Walk)
            {
                // While the selected hero walks with no target, its ground goal is projected
                // through the static MapToScreen and marked with the walk cursor, drawn during
                // that hero's own turn in the depth order.
                offset = MapToScreen(state.SelectedHero.groundGoal, state.cameraLocation, state.map.height);
                offset.X -= 130;
                offset.Y -= 55;
                surface.Blit(walkCursor, offset);                
            }
        }
        
        /// <summary>
        /// Draws the slot's background at position * STATBLOCK_HEIGHT (slot 2 starts at y 160) and
        /// stops there for an empty slot. An occupied slot also gets its portrait and name. A
        /// conscious actor further gets its order letter and its Strength, Endurance and Divine
        /// Favor as numbers and bars, plus thinner bars for the same three stats of its target.
        /// </summary>
        public void DrawStatBlock(Surface surface, Actor actor, int position)
        {
            int blockOffset = position * CombatVideo.STATBLOCK_HEIGHT;

            surface.Blit(DLVideo.fx["StatBlockLight"], new Point(0, blockOffset));
            if (actor == null)
                return;

            int statBarX = 44;
            int statBarY = 26 + blockOffset;
            int statBarWidth = 4;
            int statBarHeight = 30;
            int statBarSpace = 26;
            int targetBarX = 50;
            int targetBarWidth = 2;
            int numberX = 12;
            int statNumberX = 46;
            int numberY = 58 + blockOffset;
            int nameX = 10;
            int nameY = 4 + blockOffset;
            int charX = 24;
            int charY = 8 + 10 + blockOffset;

            Surface character =
                    actor.animation[actor.GetPortraitSequenceString()]
                         .Frame(0);
            surface.Blit(character,
                            new Point(charX - character.Width / 2, charY));

            Color gridColor = Color.FromArgb(85, 85, 255);
            Color fullBarColor = Color.FromArgb(0, 170, 0);
            Color selHeroColor = Color.FromArgb(255, 255, 85);
            Color deSelHeroColor = Color.FromArgb(192, 192, 192);

            Color charColor;
            // With no hero selected, or for the selected slot, the name is yellow for the leader
            // and white otherwise; every other slot's name is gray.
            if (this.state.selectedHeroIndex == -1 || position == this.state.selectedHeroIndex)
                charColor = position == state.leader ? selHeroColor : Color.White;
            else
                charColor = deSelHeroColor;

            TextSprite charName = new TextSprite(actor.character.NickName, bigfont, charColor);
            surface.Blit(charName, new Point(nameX, nameY));
            charName.Surface.Dispose();

            string status = "-";
            // An unconscious actor shows only its portrait and name.
            if (actor.IsConscious)
            {
                // One letter per order; Wait and any order not listed show a dash.
                switch (actor.command)
                {
                    case ActorCommand.Walk:
                        status = "W";
                        break;
                    case ActorCommand.Flee:
                        status = "F";
                        break;
                    case ActorCommand.Attack:
                        status = "A";
                        break;
                    case ActorCommand.Berserk:
                        status = "B";
                        break;
                    case ActorCommand.Vulnerable:
                        status = "V";
                        break;
                    case ActorCommand.Parry:
                        status = "P";
                        break;
                    case ActorCommand.Ranged:
                        status = "M";
                        break;
                    default:
                        status = "-";
                        break;
                }

                TextSprite statusStr = new TextSprite(status, bigfont, charColor);
                surface.Blit(statusStr, new Point(numberX, numberY));
                statusStr.Surface.Dispose();

                int stat = actor.character.CurrentStats[Stat.Strength];
                TextSprite enStr = new TextSprite(stat.ToString(), bigfont, charColor);
                surface.Blit(enStr,
                    new Point(statNumberX - enStr.Width / 2, numberY));
                enStr.Surface.Dispose();

                stat = actor.character.CurrentStats[Stat.Endurance];
                TextSprite ftStr = new TextSprite(stat.ToString(), bigfont, charColor);
                surface.Blit(ftStr,
                    new Point(statNumberX - ftStr.Width / 2 + 1 * statBarSpace, numberY));
                ftStr.Surface.Dispose();

                stat = actor.character.CurrentStats[Stat.DivineFavor];
                TextSprite dfStr = new TextSprite(stat.ToString(), bigfont, charColor);
                surface.Blit(dfStr,
                    new Point(statNumberX - dfStr.Width / 2 + 2 * statBarSpace, numberY));
                dfStr.Surface.Dispose();

                // Each bar is statBarHeight rows tall, with white rows at the top for the missing
                // share and colored rows below. Strength 12 of 20 gives a ratio of 0.6, so
                // (int)(30*0.4) = 12 white rows above 18 colored ones.
                double enRatio = ((double)actor.character.CurrentStats[Stat.Strength]) / actor.character.MaximumStats[Stat.Strength];
                int height = (int)(statBarHeight * (1.0 - enRatio));
                for (int i = 0; i < statBarWidth; i++)
                {
                    for (int j = 0; j < statBarHeight; j++)
                    {
                        surface.Draw(
                            new Point(statBarX + i, statBarY + j),
                            (j < height) ? Color.White : gridColor);
                    }
                }

                double ftRatio = ((double)actor.character.CurrentStats[Stat.Endurance]) / actor.character.MaximumStats[Stat.Endurance];
                height = (int)(statBarHeight * (1.0 - ftRatio));
                for (int i = 0; i < statBarWidth; i++)
                {
                    for (int j = 0; j < statBarHeight; j++)
                    {
                        surface.Draw(
                            new Point(statBarX + statBarSpace + i, statBarY + j),
                            (j < height) ? Color.White : fullBarColor);
                    }
                }

                double dfRatio = ((double)actor.character.CurrentStats[Stat.DivineFavor]) / actor.character.MaximumStats[Stat.DivineFavor];
                height = (int)(statBarHeight * (1.0 - dfRatio));
                for (int i = 0; i < statBarWidth; i++)
                {
                    for (int j = 0; j < statBarHeight; j++)
                    {
                        surface.Draw(
                            new Point(statBarX + 2 * statBarSpace + i, statBarY + j),
                            (j < height) ? Color.White : selHeroColor);
                    }
                }

                // The target's bars are two pixels wide and start at x 50, just right of the
                // hero's own bar for the same stat (x 44 to 47), so each pair sits side by side.
                if (actor.target != null)
                {
                    double targetEnRatio = ((double)actor.target.character.CurrentStats[Stat.Strength]) /
                            actor.target.character.MaximumStats[Stat.Strength];
                    height = (int)(statBarHeight * (1.0 - targetEnRatio));
                    for (int i = 0; i < targetBarWidth; i++)
                    {
                        for (int j = 0; j < statBarHeight; j++)
                        {
                            surface.Draw(
                                new Point(targetBarX + i, statBarY + j),
                                (j < height) ? Color.White : gridColor);
                        }
                    }

                    double targetFtRatio = ((double)actor.target.character.CurrentStats[Stat.Endurance]) / actor.target.character.MaximumStats[Stat.Endurance];
                    height = (int)(statBarHeight * (1.0 - targetFtRatio));
                    for (int i = 0; i < targetBarWidth; i++)
                    {
                        for (int j = 0; j < statBarHeight; j++)
                        {
                            surface.Draw(
                                new Point(targetBarX + statBarSpace + i, statBarY + j),
                                (j < height) ? Color.White : fullBarColor);
                        }
                    }

                    double targetDfRatio = ((double)actor.target.character.CurrentStats[Stat.DivineFavor]) / actor.target.character.MaximumStats[Stat.DivineFavor];
                    height = (int)(statBarHeight * (1.0 - targetDfRatio));
                    for (int i = 0; i < targetBarWidth; i++)
                    {
                        for (int j = 0; j < statBarHeight; j++)
                        {
                            surface.Draw(
                                new Point(targetBarX + 2 * statBarSpace + i, statBarY + j),
                                (j < height) ? Color.White : selHeroColor);
                        }
                    }
                }
            }
        }        

        private static float Distance(PointF a, PointF b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        /// <summary>
        /// Returns the stat block slot under a point in the left column (y 170 gives 170 / 80 = 2),
        /// or -1 for any point right of the column.
        /// </summary>
        public int StatblockAtScreenPosition(Point p)
        {
            if (p.X >= CombatVideo.STATBLOCK_WIDTH)
                return -1;
            return p.Y / CombatVideo.STATBLOCK_HEIGHT;
        }

        /// <summary>
        /// Hit-tests the map surface by shifting the point left by MAP_OFFSET_X. When several
        /// heroes' Boundaries contain the point, the one with the largest sprite Y, drawn in front,
        /// wins; null means none.
        /// </summary>
        public Actor HeroAtScreenPosition(Point p)
        {
            return (from h in state.heroes
                    where h != null && h.Boundaries.Contains(
                            new Point(p.X - CombatVideo.MAP_OFFSET_X, p.Y))
                    orderby h.sprite.Position.Y ascending
                    select h).LastOrDefault();
        }

        /// <summary>
        /// Same test as HeroAtScreenPosition, over the enemies list.
        /// </summary>
        public Actor EnemyAtScreenPosition(Point p)
        {
            return (from h in state.enemies
                    where h != null && h.Boundaries.Contains(
                            new Point(p.X - CombatVideo.MAP_OFFSET_X, p.Y))
                    orderby h.sprite.Position.Y ascending
                    select h).LastOrDefault();
        }

        /// <summary>
        /// Inverts the instance MapToScreen from a window point. Camera (500,-100), map height 20
        /// and point (300,200) give absolute (680,100), then tile Y 100/16 = 6.25, row shift
        /// (20-6.25)*16 = 220, and tile X (680-220)/32 = 14.375.
        /// </summary>
        public PointF FloorAtScreenPosition(Point p)
        {
            float AbsoluteScreenX = state.cameraLocation.X + p.X - CombatVideo.MAP_OFFSET_X;
            float AbsoluteScreenY = state.cameraLocation.Y + p.Y;
            float MapY = AbsoluteScreenY / TILE_HEIGHT;
            float MapScreenOffsetX = (state.map.height - MapY) * TILE_OFFSET;
            float MapX = (AbsoluteScreenX - MapScreenOffsetX) / TILE_WIDTH;

            return new PointF(MapX, MapY);
        }
    }
}
