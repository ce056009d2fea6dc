using System;
using System.Collections.Generic;
using System.Drawing;
using SdlDotNet.Graphics;
using Darklands.Common;

namespace Darklands.Combat
{
    /// <summary>
    /// Grid of tiles plus reusable A* buffers sized width by height; one search at a time per
    /// instance, since the buffers are shared.
    /// </summary>
    public class Map
    {
        public const int TILE_RESOLUTION = 2;

        public static Surface tile;

        public MapTile[,] tiles;
        public readonly int width;
        public readonly int height;
        private double[,] aStarCost;
        private Point[,] aStarFrom;
        private PriorityQueue<Point, double> aStarQueue;

        public Map(int width, int height)
        {
            this.width = width;
            this.height = height;
            // The tile surface is static, so every new Map reloads it and replaces the one other
            // instances draw with.
            tile = new Surface("Graphics\\Tiles\\cityNew.png");
            tiles = new MapTile[width, height];
            aStarCost = new double[width, height];
            aStarFrom = new Point[width, height];
            Comparison<double> comparison = delegate(double x, double y)
            {
                // Reversed ordering: a smaller value compares as greater, so the queue hands out
                // the lowest priority first.
                return x == y ? 0 : (x < y ? 1 : -1);
            };
            aStarQueue = new PriorityQueue<Point, double>(comparison);
        }

        public IEnumerable<KeyValuePair<Point, double>> GetNeighbors(Point origin, bool mustBePassable)
        {
            Dictionary<Point, double> cost = new Dictionary<Point, double>();
            for (int i = -1; i <= 1; i++)
                for (int j = -1; j <= 1; j++)
                {
                    int x = i + origin.X;
                    int y = j + origin.Y;

                    // invalid tile
                    if (x < 0 || x >= width || y < 0 || y >= height || (i == 0 && j == 0))
                        continue;

                    // A diagonal step also needs both orthogonal tiles it cuts past to be
                    // passable. For a straight step one of those is the origin itself, so only the
                    // origin and target count.
                    bool diagonalPassable = tiles[x, y].passable && tiles[origin.X, y].passable && tiles[x, origin.Y].passable;

                    // If the origin itself is impassable, this check is skipped, so an actor
                    // standing on a blocked tile can still step off it.
                    if (mustBePassable && !diagonalPassable && tiles[origin.X, origin.Y].passable)
                        continue; // only allow movement between two spaces that are otherwise passable.

                    // Diagonal steps cost about sqrt(2), so two straight steps (2) cost more than
                    // one diagonal (1.414).
                    cost[new Point(x, y)] = i != 0 && j != 0 ? 1.414 : 1;
                }

            return cost;
        }

        /// <summary>
        /// Light-weight means that we don't check water .. etc.. and let Melee/missile do it for us.
        /// </summary>
        public bool IsBlocked(PointF tile, CombatState state, Entity mover, bool entitiesOnly)
        {
            if (!entitiesOnly)
            {
                if (tile.X < 0 || tile.X >= width || tile.Y < 0 || tile.Y >= height) return true;
            }

            foreach (Entity e in state.entities)
            {
                // The mover never blocks itself.
                if (e == mover) continue;

                if (!e.IsBlocking()) continue;
                if (e.location == tile || e.nextLocation == tile) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the steps from the first move up to and including the target, without origin, or
        /// null if the target can't be reached. The target tile may hold a blocking entity, so a
        /// path can end on an enemy.
        /// </summary>
        public LinkedList<Point> AStar(CombatState state, Entity mover, Point origin, Point target)
        {
            // Reset pathfinding table. 
            for (int i = 0; i < width; i++)
                for (int j = 0; j < height; j++)
                    aStarCost[i, j] = Double.PositiveInfinity;

            // Reset path queue.
            aStarQueue.Clear();

            // Add the neighbors of origin, but not origin itself since it's unnecessary 
            aStarCost[origin.X, origin.Y] = double.NegativeInfinity;

            foreach (var neighbor in GetNeighbors(origin, true))
            {
                if (!neighbor.Key.Equals(target) && IsBlocked(neighbor.Key, state, mover, true))
                    continue; // blocked, skip.

                aStarQueue.Enqueue(neighbor.Key, neighbor.Value);
                aStarFrom[neighbor.Key.X, neighbor.Key.Y] = origin;
                aStarCost[neighbor.Key.X, neighbor.Key.Y] = neighbor.Value;
            }

            // Process queue until it's empty or the target comes out of it, its cost then final.
            while (aStarQueue.Count > 0)
            {
                var item = aStarQueue.Dequeue();
                if (item.Value.Equals(target))
                    break;

                // item.Priority also holds the heuristic, so the stored cost is the one to build on.
                double cost = aStarCost[item.Value.X, item.Value.Y];
                foreach (var neighbor in GetNeighbors(item.Value, true))
                {
                    if (aStarCost[neighbor.Key.X, neighbor.Key.Y] > cost + neighbor.Value)
                    {
                        // The target is exempt from the blocking check so an occupied goal can
                        // still be reached.
                        if (!neighbor.Key.Equals(target) && IsBlocked(neighbor.Key, state, mover, true))
                            continue; // blocked, skip.

                        aStarCost[neighbor.Key.X, neighbor.Key.Y] = cost + neighbor.Value;
                        aStarFrom[neighbor.Key.X, neighbor.Key.Y] = item.Value;
                        // Reenqueue with the sum of the priority and a heuristic for
                        // how close to the target this is element is guessed to be.
                        double heuristic = Math.Sqrt(
                              (neighbor.Key.X - target.X) * (neighbor.Key.X - target.X) +
                              (neighbor.Key.Y - target.Y) * (neighbor.Key.Y - target.Y)
                          );
                        aStarQueue.Enqueue(neighbor.Key, cost + neighbor.Value + heuristic);
                    }
                }
            }
            // A route wasn't found
            if (aStarCost[target.X, target.Y] == double.PositiveInfinity) return null;

            // Convert the node list into a route of points to move from start to end (inclusive)
            LinkedList<Point> workingPath = new LinkedList<Point>();
            Point loc = target;
            // Follows aStarFrom back until the origin's negative-infinity marker; every tile on
            // the path has a finite cost, so the loop ends there.
            while (aStarCost[loc.X, loc.Y] > double.NegativeInfinity)
            {
                workingPath.AddFirst(loc);
                loc = aStarFrom[loc.X, loc.Y];
            }
            return workingPath;
        }
    }
}
