using System.Collections;
using System.Collections.Generic;
using Darklands.CharacterGeneration.DataModel;

namespace Darklands.CharacterGeneration.Collections
{
    /// <summary>
    /// Occupations in the order they were added, also found by name.
    /// </summary>
    public class OccupationCollection : IEnumerable<Occupation>
    {
        private readonly List<Occupation> occupations = new List<Occupation>();

        public Occupation this[string name]
        {
            get { return occupations.Find(o => o.Name == name); }
        }

        public void Add(Occupation occupation)
        {
            occupations.Add(occupation);
        }

        public IEnumerator<Occupation> GetEnumerator()
        {
            return occupations.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
