/*
 * Armor list with lookup by name.
 */
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.Resources;

using SdlDotNet.Graphics;

namespace Darklands.Common.Equipment
{
    public class ArmorList : List<Armor>
    {
        public Armor this[string name]
        {
            get
            {
                // Gives null when no name matches and throws if two do.
                return this.SingleOrDefault(a => a.Name == name);
            }
        }
    }
}
