/*
 * Compares entity data by a list of sort keys; a generic subclass first maps each item to its
 * entity data with a selector. The sort list is copied at construction, so later changes to the
 * source sequence do not affect comparisons.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.query.sort
{
    public class SortEvaluator : IComparer<EntityData>
    {
        readonly List<Sort> _sorts;

        public Comparer<EntityData> Comparer { get; private set; }

        /// <summary>
        /// Sort条件を利用して汎用的な比較処理を構築します。
        /// </summary>
        /// <param name="sortCollection">ソートする列構成</param>
        public SortEvaluator(IEnumerable<Sort> sortCollection)
        {
            _sorts = new List<Sort>(sortCollection);
        }

        public SortEvaluator(params Sort[] sorts)
        {
            _sorts = new List<Sort>(sorts);
        }

        public int Compare(EntityData left, EntityData right)
        {
            // Nulls sort first: null comes before non-null, and two nulls are equal.
            if (left == null && right != null)
                return -1;

            if (left != null && right == null)
                return 1;

            if (left == null && right == null)
                return 0;

            // Keys are tried in order and the first non-zero result wins. Descending negates it,
            // so 1 becomes -1, and if every key ties the result is 0.
            foreach (var s in _sorts)
            {
                var result = left.CompareTo(s.Path(), right);
                if (result != 0)
                {
                    if (s.Direction() == SortDirection.Descending)
                        return 0 - result;
                    return result;
                }
            }

            return 0;
        }

    }

    public class SortEvaluator<T> : SortEvaluator, IComparer<T>
    {
        readonly Func<T, EntityData> _selectFunc;

        public SortEvaluator(Func<T, EntityData> selectFunc, IEnumerable<Sort> sortCollection) : base(sortCollection)
        {
            _selectFunc = selectFunc;
        }

        public SortEvaluator(Func<T, EntityData> selectFunc, params Sort[] sorts) : base(sorts)
        {
            _selectFunc = selectFunc;
        }

        public int Compare(T x, T y)
        {
            // Selector results go through the base null rules, so a selector that returns null
            // places that item first.
            EntityData actualX = _selectFunc(x);
            EntityData actualY = _selectFunc(y);

            return base.Compare(actualX, actualY);
        }
    }
}
