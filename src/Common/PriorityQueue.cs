using System;
using System.Collections.Generic;

namespace Darklands.Common
{
    /// <summary>
    /// Binary heap of values; Dequeue returns the item whose priority the comparison ranks highest.
    /// </summary>
    public class PriorityQueue<TValue, TPriority>
    {
        private readonly List<PriorityQueueItem<TValue, TPriority>> heap = new List<PriorityQueueItem<TValue, TPriority>>();
        private readonly Comparison<TPriority> comparison;

        public PriorityQueue(Comparison<TPriority> comparison)
        {
            this.comparison = comparison;
        }

        public int Count
        {
            get { return heap.Count; }
        }

        public void Enqueue(TValue value, TPriority priority)
        {
            heap.Add(new PriorityQueueItem<TValue, TPriority>(value, priority));
            int child = heap.Count - 1;
            while (child > 0)
            {
                int parent = (child - 1) / 2;
                if (Ranks(parent, child))
                    break;
                Swap(parent, child);
                child = parent;
            }
        }

        public PriorityQueueItem<TValue, TPriority> Dequeue()
        {
            if (heap.Count == 0)
                throw new InvalidOperationException("The priority queue is empty.");
            PriorityQueueItem<TValue, TPriority> top = heap[0];
            heap[0] = heap[heap.Count - 1];
            heap.RemoveAt(heap.Count - 1);
            int parent = 0;
            while (true)
            {
                int best = parent;
                foreach (int child in new[] { 2 * parent + 1, 2 * parent + 2 })
                    if (child < heap.Count && !Ranks(best, child))
                        best = child;
                if (best == parent)
                    break;
                Swap(parent, best);
                parent = best;
            }
            return top;
        }

        public void Clear()
        {
            heap.Clear();
        }

        private bool Ranks(int first, int second)
        {
            return comparison(heap[first].Priority, heap[second].Priority) >= 0;
        }

        private void Swap(int a, int b)
        {
            PriorityQueueItem<TValue, TPriority> item = heap[a];
            heap[a] = heap[b];
            heap[b] = item;
        }
    }
}
