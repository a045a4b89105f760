/*
 * Orders entity data for display by a list of sorts, applying each sort in turn until one tells
 * the two items apart. Entity-typed attributes are compared by their formatted display text, and
 * other attributes use the entity data's own comparison. The generic form first maps each item to
 * its entity data and then applies the same rules.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.query.sort
{
	public class UiSortEvaluator : IComparer<EntityData>
    {
		private readonly List<Sort> _sorts;
		private readonly IAttributeFormatter _attributeFormatter;

		public UiSortEvaluator(IEnumerable<Sort> sortCollection, IAttributeFormatter attributeFormatter) {
			// Copies the sorts, so later changes to the passed sequence do not affect ordering.
			_sorts = new List<Sort>(sortCollection);
			_attributeFormatter = attributeFormatter;
		}

		public int Compare(EntityData left, EntityData right)
		{
			// Null items sort before non-null ones, and two nulls compare equal.
			if (left == null && right != null)
			{
				return -1;
			}
			if (left != null && right == null)
			{
				return 1;
			}
			if (left == null && right == null)
			{
				return 0;
			}
			foreach (var sort in _sorts)
			{
				var leftNonDateAttributeType = left.ResolveAttributeType(sort.Path());
				var rightNonDateAttributeType = right.ResolveAttributeType(sort.Path());
				int value = 0;
				// If either side resolves the path to an entity, both sides are compared by
				// display text using string.CompareTo, which is culture-sensitive.
				if (leftNonDateAttributeType == AttributeType.Entity || rightNonDateAttributeType == AttributeType.Entity)
				{
                    var leftDisplayValue = _attributeFormatter.AttributeToString(left, sort.Path(), true);
                    var rightDisplayValue = _attributeFormatter.AttributeToString(right, sort.Path(), true);

                    // A null display value on either side is treated as an empty string.
                    value = (leftDisplayValue ?? string.Empty).CompareTo(rightDisplayValue ?? string.Empty);
                }
                else
				{
					value = left.CompareTo(sort.Path(), right);
				}
				if (value != 0)
				{
					// Descending negates the result: left "B" against right "A" gives a positive
					// value ascending and a negative one descending.
					if (sort.Direction() == SortDirection.Descending)
					{
						return 0 - value;
					}
					return value;
				}
			}

			// Items that are equal under every sort, or a sort list that is empty, give 0.
			return 0;
		}
	}

	public class UiSortEvaluator<T> : UiSortEvaluator, IComparer<T>
	{
		private readonly Func<T, EntityData> _selectFunc;

        public UiSortEvaluator(Func<T, EntityData> selectFunc, IEnumerable<Sort> sortCollection, IAttributeFormatter attributeFormatter) : base(sortCollection, attributeFormatter)
        {
			_selectFunc = selectFunc;
		}

		/// <summary>
		/// Null results from the selector follow the same null-first rule as the base comparison.
		/// </summary>
		public int Compare(T x, T y)
		{
			var selectedEntityDataX = _selectFunc(x);
			var selectedEntityDataY = _selectFunc(y);

			return base.Compare(selectedEntityDataX, selectedEntityDataY);
		}
	}
}
