/*
 * A weapon list that can also be indexed by name, ignoring case. No match gives null, and more
 * than one match throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Darklands.Common.Equipment
{
    public class WeaponList : List<Weapon>
    {
        public Weapon this[String name]
        {
            get
            {
                return this.SingleOrDefault(w => w.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase));
            }
        }
    }
}
