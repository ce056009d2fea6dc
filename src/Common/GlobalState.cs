using System.Collections.Generic;
using SdlDotNet.Graphics;


namespace Darklands.Common
{
    public static class GlobalState
    {
        public const int MAX_HEROES = 5;

        public static List<Character> heroes; 

        // Time as measured in minutes since midnight
        public static int time;

        // Date as measured in days
        public static int date;

        // The 'site' the party is currently at
        public static int site;

        // The active character.
        public static int leader = 0;

        // The world
        public static World world;

        public static Site Site
        {
            // site indexes world.places, so world must be loaded first.
            get { return world.places[GlobalState.site]; }
            set { GlobalState.site = value.siteIndex; }
        }

        public static bool neverSeenMouseFocus = true;

        /// <summary>
        /// Days roll over before time wraps. For example, time 1400 plus 100 gives 1500, so date
        /// goes up by one and time becomes 60.
        /// </summary>
        public static void AdvanceTime(int minutes)
        {
            time += minutes;
            date += time / DLCommon.DAY;
            time %= DLCommon.DAY;

            Video.WindowCaption = string.Format("Darklands Remake: Day {0} Time {1}", date, DLCommon.MinutesToMTime(time));
        }
    }
}
