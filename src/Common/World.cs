/*
 * Holds the world's sites in a list, which is empty when a World is created.
 */
using System.Collections.Generic;
using Darklands.Common;

namespace Darklands.Common
{
    public class World
    {
        public List<Site> places;

        public World()
        {
            this.places = new List<Site>();
        }
    }
}
