/*
 * Tracks a multiset of used ids and finds the smallest unused id at or after a start value. Ids
 * with a nonzero count are stored as maximal runs of consecutive values in an AVL tree keyed by
 * run start, so runs never overlap or touch. Add merges a new id with neighbouring runs, Remove
 * splits its run, and FindFree needs one floor lookup because the value after a maximal run is
 * free.
 */
using System;
using System.Collections.Generic;

namespace GrasshopperNorbeviaLink.LocalDB
{
    internal sealed class UsedIdIndex
    {
        private Range _root;
        /// <summary>
        /// The tree changes only when a count goes from 0 to 1 or from 1 to 0.
        /// </summary>
        private readonly Dictionary<int, int> _counts = new Dictionary<int, int>();

        private sealed class Range
        {
            internal int Start;
            internal int End;
            internal int Height = 1;
            internal Range Left;
            internal Range Right;

            internal Range(int start, int end)
            {
                Start = start;
                End = end;
            }
        }

        /// <summary>
        /// With runs [1,3] and [5,7], FindFree(2) finds [1,3] and returns 4; FindFree(4) finds the
        /// same run, which ends before 4, so 4 is returned.
        /// </summary>
        internal int FindFree(int start)
        {
            var range = Floor(start);
            if (range == null || range.End < start) return start;
            int next = range.End + 1;
            return range.End == int.MaxValue ? FindFree(next) : next;
        }

        internal void Add(int id)
        {
            if (_counts.TryGetValue(id, out int count))
            {
                _counts[id] = count + 1;
                return;
            }
            _counts.Add(id, 1);

            var before = Floor(id);
            var after = Ceiling(id);
            int start = id;
            int end = id;
            // The long arithmetic avoids overflow at int.MaxValue. With runs [1,3] and [5,7],
            // Add(4) removes both and inserts [1,7].
            if (before != null && before.End + 1L == id)
            {
                start = before.Start;
                _root = Remove(_root, before.Start);
            }
            if (after != null && id + 1L == after.Start)
            {
                end = after.End;
                _root = Remove(_root, after.Start);
            }
            _root = Insert(_root, new Range(start, end));
        }

        internal void Remove(int id)
        {
            if (!_counts.TryGetValue(id, out int count)) return;
            if (count > 1)
            {
                _counts[id] = count - 1;
                return;
            }
            _counts.Remove(id);

            // A counted id is always covered, so Floor finds its run; removing 4 from [1,7] leaves
            // [1,3] and [5,7].
            var range = Floor(id);
            int start = range.Start;
            int end = range.End;
            _root = Remove(_root, start);
            if (start < id) _root = Insert(_root, new Range(start, id - 1));
            if (id < end) _root = Insert(_root, new Range(id + 1, end));
        }

        private Range Floor(int id)
        {
            Range best = null;
            var node = _root;
            while (node != null)
            {
                if (node.Start <= id)
                {
                    best = node;
                    node = node.Right;
                }
                else
                {
                    node = node.Left;
                }
            }
            return best;
        }

        /// <summary>
        /// In Add the id is uncovered, so this is the next run to its right.
        /// </summary>
        private Range Ceiling(int id)
        {
            Range best = null;
            var node = _root;
            while (node != null)
            {
                if (node.Start >= id)
                {
                    best = node;
                    node = node.Left;
                }
                else
                {
                    node = node.Right;
                }
            }
            return best;
        }

        private static int Height(Range node)
        {
            return node?.Height ?? 0;
        }

        private static void Update(Range node)
        {
            node.Height = 1 + Math.Max(Height(node.Left), Height(node.Right));
        }

        private static Range RotateLeft(Range node)
        {
            var right = node.Right;
            node.Right = right.Left;
            right.Left = node;
            Update(node);
            Update(right);
            return right;
        }

        private static Range RotateRight(Range node)
        {
            var left = node.Left;
            node.Left = left.Right;
            left.Right = node;
            Update(node);
            Update(left);
            return left;
        }

        /// <summary>
        /// Keeps child heights within one; when the taller child leans inward it is rotated first
        /// so one rotation here suffices.
        /// </summary>
        private static Range Balance(Range node)
        {
            if (node == null) return null;
            Update(node);
            if (Height(node.Left) - Height(node.Right) > 1)
            {
                if (Height(node.Left.Left) < Height(node.Left.Right))
                    node.Left = RotateLeft(node.Left);
                return RotateRight(node);
            }
            if (Height(node.Right) - Height(node.Left) > 1)
            {
                if (Height(node.Right.Right) < Height(node.Right.Left))
                    node.Right = RotateRight(node.Right);
                return RotateLeft(node);
            }
            return node;
        }

        private static Range Insert(Range node, Range added)
        {
            if (node == null) return added;
            if (added.Start < node.Start)
                node.Left = Insert(node.Left, added);
            else
                node.Right = Insert(node.Right, added);
            return Balance(node);
        }

        private static Range Remove(Range node, int start)
        {
            if (node == null) return null;
            if (start < node.Start)
            {
                node.Left = Remove(node.Left, start);
            }
            else if (start > node.Start)
            {
                node.Right = Remove(node.Right, start);
            }
            else
            {
                // With two children, the in-order successor's run is copied here and the successor
                // is deleted from the right subtree.
                if (node.Left == null) return node.Right;
                if (node.Right == null) return node.Left;
                var successor = node.Right;
                while (successor.Left != null) successor = successor.Left;
                node.Start = successor.Start;
                node.End = successor.End;
                node.Right = Remove(node.Right, successor.Start);
            }
            return Balance(node);
        }
    }
}
