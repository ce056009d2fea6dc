/*
 * A read-only pair of a value and its priority. Only code in the same assembly can build one with
 * values, through the internal constructor.
 */
using System;
namespace Darklands.Common
{
    [Serializable()]
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct PriorityQueueItem<TValue, TPriority>
    {
        private TValue _value;
        private TPriority _priority;
        public TValue Value { get { return _value; } }
        public TPriority Priority { get { return _priority; } }
        internal PriorityQueueItem(TValue val, TPriority pri) { _value = val; _priority = pri; }
    }
}
