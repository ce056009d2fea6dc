/*
 * Picks animation frames by number. A Sequence keys each surface by the frame where it starts, and
 * an Animator holds named frames and sequences.
 */
using System;
using SdlDotNet.Graphics;
using System.Collections.Generic;

namespace Darklands.Common
{
    public class Sequence
    {
        /// <summary>
        /// Keys must rise along the list, and each surface shows from its key until the next key.
        /// </summary>
        public LinkedList<KeyValuePair<Int32, Surface>> sections;
        
        public Int32 length;
        public Boolean repeat;

        public Sequence()
        {
            repeat = true;
            length = 0;
            sections = new LinkedList<KeyValuePair<Int32, Surface>>();
        }
        public Surface Frame(Int32 frameId)
        {
            // With length 0 the modulo throws, so length must be set first.
            if (repeat)
                frameId = frameId % length;

            LinkedListNode<KeyValuePair<Int32, Surface>> iter = sections.First;

            // With keys 0 and 10 and length 20, frame 25 wraps to 5 and gives the first surface,
            // and frame 12 gives the second.
            while(iter.Next != null)
            {
                if (iter.Next.Value.Key > frameId)
                    return iter.Value.Value;
                iter = iter.Next;
            }

            return sections.Last.Value.Value;
        }

        public Boolean Frame(Int32 frameId, out Surface surface)
        {
            // Tests the raw number before any wrap, so past the end this returns false and the
            // last surface even when repeat is set.
            if (frameId >= length)
            {
                surface = sections.Last.Value.Value;
                return false;
            }

            surface = Frame(frameId);
            return true;
        }
    }

    public class Animator
    {
        public Dictionary<String, Surface> frames = new Dictionary<String, Surface>();
        public Dictionary<String, Sequence> sequences = new Dictionary<String, Sequence>();

        public Sequence this[String s]
        {
            get
            {
                return sequences[s];
            }
            set
            {
                sequences[s] = value;
            }
        }
    }
}
