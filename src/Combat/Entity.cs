/*
 * Abstract base for combat actors that advances a sprite animation and moves toward a target point
 * on each Update. Update adds ticks × speed × CombatSpeed to a running fraction, moves the
 * sequence step on by its whole part, and shows that frame. It then steps location toward
 * nextLocation by speed + 0.5 units, a distance that does not depend on ticksElapsed. All entities
 * share the static state: its CombatSpeed drives Update, and its camera and map height drive
 * Position. Facing follows the direction of movement and keeps its last value when the entity
 * stands still.
 */
using System;
using System.Xml.Serialization;

using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Sprites;

using Darklands.Common;

namespace Darklands.Combat
{
    public abstract class Entity : IUpdateable
    {
        /// <summary>
        /// Shared by every entity. Position also reads it, so it must be assigned before Position
        /// is used as well.
        /// </summary>
        public static CombatState state;
        public Sprite sprite = new Sprite();
        public Animator animation;
        public Sequence sequence;
        public int sequenceStep;
        public float speed;
        public System.Drawing.PointF location;
        public System.Drawing.PointF nextLocation;
        public float progress;

        protected Direction _facing = Direction.North;

        private int size;
        /// <summary>
        /// Holds the part of a step below one between Update calls.
        /// </summary>
        private float stepFraction;

        public abstract bool IsBlocking();

        public abstract bool Scenic();

        public System.Drawing.Rectangle Boundaries
        {
            get
            {
                // A 14×50 box centred on the sprite's centre, so a centre of (100, 200) gives the
                // rectangle at (93, 175) with size 14×50.
                return new System.Drawing.Rectangle(sprite.Center.X - 7, sprite.Center.Y - 25, 14, 50);
            }
        }

        public Entity(Direction facing)
        {
            _facing = facing;
        }

        public virtual bool Update(int ticksElapsed)
        {
            // The fraction left over is kept for the next call, so 16 ticks × speed 0.05 ×
            // CombatSpeed 1 = 0.8 still advances the sequence every other call. The static state
            // must be set before any Update.
            stepFraction += ticksElapsed * speed * state.CombatSpeed;
            sequenceStep += (int)Math.Truncate(stepFraction);
            stepFraction -= (float)Math.Truncate(stepFraction);
            sprite.Surface = sequence.Frame(sequenceStep);
            System.Drawing.PointF vec = GetVector(location, nextLocation);
            float mag = (float)Math.Sqrt(vec.X * vec.X + vec.Y * vec.Y);
            // Anything under 1 unit away snaps to nextLocation; this also keeps the division below
            // off zero.
            if (mag < 1)
            {
                location = nextLocation;
                return true;
            }
            vec.X /= mag;
            vec.Y /= mag;
            // The step is speed + 0.5 per call whatever ticksElapsed is, so speed 0.05 moves 0.55
            // units each Update.
            location.X += vec.X * (speed + 0.5f);
            location.Y += vec.Y * (speed + 0.5f);
            return true;

        }

        protected System.Drawing.PointF GetVector(System.Drawing.PointF pointA, System.Drawing.PointF pointB)
        {
            return new System.Drawing.PointF(pointB.X - pointA.X, pointB.Y - pointA.Y);
        }

        protected int GetVectorLength(System.Drawing.PointF v)
        {
            // The result is truncated, so a length of 2.9 comes back as 2.
            return (int)Math.Sqrt(v.X * v.X + v.Y * v.Y);
        }

        public virtual Direction Facing
        {
            get
            {
                // When the entity is already at its target, the stored facing is kept: either the
                // constructor's value or the last direction it moved.
                if (location != nextLocation)
                    _facing = DLCommon.FacingBetween(location, nextLocation);
                return _facing;
            }
        }

        public System.Drawing.Point Position
        {
            get
            {
                return CombatVideo.MapToScreen(location, state.cameraLocation, state.map.height);
            }
        }

        public int Size
        {
            // Only subclasses can read the size, but any caller can set it.
            protected get { return size; }

            set { size = value; }
        }


    }
}
