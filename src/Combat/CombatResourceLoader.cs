/*
 * Builds one Animator for a combat figure from bitmaps in an embedded resource set. It first loads
 * every frame as a scaled surface under a text key, then strings those frames into timed sequences
 * keyed by action, direction and animation set. The resource keys share the given prefix plus a
 * part code, and an embedded "animations" string lists the animation sets and how many walk and
 * combat frames each has. Frames must be stored before the sequence loops that look them up, which
 * is why each load loop runs ahead of its sequence loop.
 */
namespace Darklands.Combat {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Resources;
    using SdlDotNet.Graphics;
    using SdlDotNet.Graphics.Sprites;
    using SdlDotNet.Input;
    using Darklands.Common;

    static class CombatResourceLoader {
        /// <summary>
        /// The resource set's base name is fixed, so file only chooses the key prefix inside it;
        /// each call builds a new Animator and loads every frame again.
        /// </summary>
        public static Animator LoadCombatSprite(string file) {
            ResourceManager rm = new ResourceManager("Darklands.Combat.Graphics.Animations.E03", typeof(CombatResourceLoader).Assembly);
            Animator sprite = new Animator();
            // This lookup runs before IgnoreCase is switched on below, so it matches the key's
            // case as written, while the bitmap lookups after it ignore case.
            string animations = (string)rm.GetObject("animations");

            rm.IgnoreCase = true;

            // Each direction has deadCount knockout frames, and the sprite numbering below is
            // derived from this count, so it must match the frames stored under the DY code.
            int deadCount = 2;
            string path_deadPrefix = file + "DY";
            // Load dead
            for (int a = 0; a < deadCount; ++a) {
                // Sprites are numbered from 1 in four blocks of 2 * deadCount, one block per pair
                // of opposite directions, and within a block the two directions alternate frame by
                // frame. With deadCount 2, north gets 1 and 3, south 2 and 4, northeast 5 and 7,
                // southwest 6 and 8, east 9 and 11, west 10 and 12, southeast 13 and 15, and
                // northwest 14 and 16.
                sprite.frames["ko_north_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_deadPrefix, 1 + a * 2)), false);
                sprite.frames["ko_south_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_deadPrefix, 2 + a * 2)), false);
                sprite.frames["ko_northeast_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_deadPrefix, deadCount * 2 + 1 + a * 2)), false);
                sprite.frames["ko_southwest_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_deadPrefix, deadCount * 2 + 2 + a * 2)), false);
                sprite.frames["ko_east_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_deadPrefix, deadCount * 4 + 1 + a * 2)), false);
                sprite.frames["ko_west_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_deadPrefix, deadCount * 4 + 2 + a * 2)), false);
                sprite.frames["ko_southeast_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_deadPrefix, deadCount * 6 + 1 + a * 2)), false);
                sprite.frames["ko_northwest_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_deadPrefix, deadCount * 6 + 2 + a * 2)), false);
            }
            // Each knockout frame starts this far after the previous one: with 2 frames the
            // sequence is 200 long, with frames starting at 0 and 100.
            int sectionLength = 100;
            // dead
            for (int a = 0; a < DLCommon.DIRECTION_NAMES.Length; ++a) {
                Sequence sequence = new Sequence();
                sequence.repeat = false;
                sequence.length = deadCount * sectionLength;
                string direction = DLCommon.DIRECTION_NAMES[a].ToLower();
                for (int b = 0; b < deadCount; ++b) {
                    sequence.sections.AddLast(new LinkedListNode<KeyValuePair<int, Surface>>(
                         new KeyValuePair<int, Surface>(
                            b * sectionLength,
                            sprite.frames["ko_" + direction + "_" + b]
                         )
                    ));
                }
                sprite.sequences.Add("ko_" + direction, sequence);
            }

            // Walk and combat
            string[] animationParams = animations.Split(new char[] { ',' });
            // Each comma-separated entry must be a name, a walk count and a combat count separated
            // by single spaces; a missing field or a doubled space makes the indexing or int.Parse
            // throw.
            foreach (string animation in animationParams) {
                string[] properties = animation.Split(new char[] { ' ' });
                string animationName = properties[0];
                int walkCount = int.Parse(properties[1]);
                int combatCount = int.Parse(properties[2]);
                // Walk frames are read under the WK code plus the set name, in the same block
                // layout as the knockout frames, with walkCount in place of deadCount.
                string path_walkPrefix = file + "WK" + animationName;
                // Load walk
                for (int a = 0; a < walkCount; ++a) {
                    sprite.frames["walk_north_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_walkPrefix, 1 + a * 2)), false);
                    sprite.frames["walk_south_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_walkPrefix, 2 + a * 2)), false);
                    sprite.frames["walk_northeast_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_walkPrefix, walkCount * 2 + 1 + a * 2)), false);
                    sprite.frames["walk_southwest_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_walkPrefix, walkCount * 2 + 2 + a * 2)), false);
                    sprite.frames["walk_east_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_walkPrefix, walkCount * 4 + 1 + a * 2)), false);
                    sprite.frames["walk_west_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_walkPrefix, walkCount * 4 + 2 + a * 2)), false);
                    sprite.frames["walk_southeast_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_walkPrefix, walkCount * 6 + 1 + a * 2)), false);
                    sprite.frames["walk_northwest_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_walkPrefix, walkCount * 6 + 2 + a * 2)), false);
                }

                // Combat frames use the CB code and the same layout, with combatCount.
                string path_combatPrefix = file + "CB" + animationName;
                // Load combat
                for (int a = 0; a < combatCount; ++a) {
                    sprite.frames["combat_north_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_combatPrefix, 1 + a * 2)), false);
                    sprite.frames["combat_south_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_combatPrefix, 2 + a * 2)), false);
                    sprite.frames["combat_northeast_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_combatPrefix, combatCount * 2 + 1 + a * 2)), false);
                    sprite.frames["combat_southwest_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_combatPrefix, combatCount * 2 + 2 + a * 2)), false);
                    sprite.frames["combat_east_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_combatPrefix, combatCount * 4 + 1 + a * 2)), false);
                    sprite.frames["combat_west_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_combatPrefix, combatCount * 4 + 2 + a * 2)), false);
                    sprite.frames["combat_southeast_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_combatPrefix, combatCount * 6 + 1 + a * 2)), false);
                    sprite.frames["combat_northwest_" + animationName + "_" + a] = DLVideo.LoadScaledSurface((Bitmap)rm.GetObject(string.Format("{0}_Sprite{1}", path_combatPrefix, combatCount * 6 + 2 + a * 2)), false);
                }
                // walk, combat strikes, combat duel
                int walkSectionLength = 30;
                // Walk frames start every 30 units and strike frames every 12, so a set with 8
                // walk and 8 combat frames gets a walk cycle 240 long and a strike 96 long.
                int combatSectionLength = 80;
                int combatStrikeLength = 12;
                int combatIdle = combatCount / 2;
                for (int a = 0; a < DLCommon.DIRECTION_NAMES.Length; ++a) {
                    string direction = DLCommon.DIRECTION_NAMES[a].ToLower();
                    Sequence sequence;
                    // walk
                    sequence = new Sequence();
                    // The walk sequence leaves repeat at Sequence's default, unlike the knockout
                    // and strike sequences, which set it to false.
                    sequence.length = walkCount * walkSectionLength;
                    for (int b = 0; b < walkCount; ++b) {
                        sequence.sections.AddLast(new LinkedListNode<KeyValuePair<int, Surface>>(
                             new KeyValuePair<int, Surface>(
                                b * walkSectionLength,
                                sprite.frames["walk_" + direction + "_" + animationName + "_" + b]
                             )
                        ));
                    }
                    sprite.sequences.Add("walk_" + direction + "_" + animationName, sequence);
                    // Walk stand
                    sequence = new Sequence();
                    // A one-frame sequence that holds walk frame 1, the second frame, as the
                    // standing pose; this lookup needs walkCount of at least 2.
                    sequence.length = 1;
                    sequence.sections.AddLast(new LinkedListNode<KeyValuePair<int, Surface>>(
                         new KeyValuePair<int, Surface>(
                            1,
                            sprite.frames["walk_" + direction + "_" + animationName + "_" + 1]
                         )
                    ));
                    sprite.sequences.Add("stand_" + direction + "_" + animationName, sequence);
                    // Combat strikes
                    sequence = new Sequence();
                    sequence.repeat = false;
                    sequence.length = combatCount * combatStrikeLength;
                    for (int b = 0; b < combatCount; ++b) {
                        sequence.sections.AddLast(new LinkedListNode<KeyValuePair<int, Surface>>(
                             new KeyValuePair<int, Surface>(
                                b * combatStrikeLength,
                                sprite.frames["combat_" + direction + "_" + animationName + "_" + b]
                             )
                        ));
                    }
                    sprite.sequences.Add("strike_" + direction + "_" + animationName, sequence);
                    // Combat duel
                    sequence = new Sequence();
                    int idleSectionLength = 1000; // The # of sections that constitute the duel.
                    // Create the array of distance between each segment
                    List<int> times = new List<int>();
                    // Despite the names, times holds the frame index of each duel section and
                    // actions holds its start offset.
                    List<int> actions = new List<int>();
                    Random random = new Random();
                    for (int b = 0; b < idleSectionLength; ++b) {
                        // Picks combat frame 4, 5 or 6, so a set needs combatCount of at least 7
                        // or the frame lookup below fails.
                        times.Add(4 + random.Next(3));
                        // Offsets build on each other by 20 to 109 per step, so they strictly
                        // increase: draws adding 30 and then 55 place the first two frames at 50
                        // and 125.
                        actions.Add((b == 0 ? 0 : actions[b - 1]) + 20 + (int)(random.NextDouble() * 90));
                    }
                    // The length is 1000 * 80 = 80000 whatever offsets were drawn.
                    sequence.length = times.Count * combatSectionLength;
                    for (int b = 0; b < times.Count; ++b) {
                        sequence.sections.AddLast(new LinkedListNode<KeyValuePair<int, Surface>>(
                             new KeyValuePair<int, Surface>(
                                actions[b],
                                sprite.frames["combat_" + direction + "_" + animationName + "_" + times[b]]
                             )
                        ));
                    }
                    sprite.sequences.Add("duel_" + direction + "_" + animationName, sequence);
                }
            }
            return sprite;
        }
    }
}
