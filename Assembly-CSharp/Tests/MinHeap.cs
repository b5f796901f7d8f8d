/*
 * Holds search nodes in a .NET PriorityQueue keyed by cost, lowest first. Check HasNext before
 * ExtractFirst, because Dequeue throws on an empty queue.
 */
using System.Collections.Generic;

namespace Tests
{
    public class MinHeap
    {
        private PriorityQueue<SearchNode, int> queue = new PriorityQueue<SearchNode, int>();

        public void Add(SearchNode node)
        {
            // The priority is read once, here, so changing node.cost later does not reorder the
            // node.
            queue.Enqueue(node, node.cost);
        }

        /// <summary>
        /// Removes and returns the node of lowest cost.
        /// </summary>
        public SearchNode ExtractFirst()
        {
            return queue.Dequeue();
        }

        public bool HasNext()
        {
            return queue.Count > 0;
        }
    }
}
