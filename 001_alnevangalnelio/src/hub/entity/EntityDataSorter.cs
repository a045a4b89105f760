/*
 * Compares two EntityData values by the value found at a sort path, for use with List.Sort and
 * similar APIs. The data type given at construction selects the comparison: Date compares only the
 * calendar day, DateTime the full timestamp, Integer the number, and every other type a string. In
 * each case a descending Sort flips the sign of the result.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query.sort;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
    public class EntityDataSorter : Comparer<EntityData>
    {
        private EntityAttributeDataType _dataType;
        private Sort _sort;
        public EntityDataSorter(EntityAttributeDataType dataType, Sort sort)
        {
            _dataType = dataType;
            _sort = sort;
        }

        public override int Compare(EntityData left, EntityData right)
        {
            switch (_dataType)
            {
                case EntityAttributeDataType.Date:
                    // Date ignores the time of day: 10:00 and 18:00 on the same day compare as
                    // equal.
                    return sortDate(left, right, true);

                case EntityAttributeDataType.DateTime:
                    return sortDate(left, right, false);

                case EntityAttributeDataType.Integer:
                    return sortInteger(left, right);

                default:
                    return sortText(left, right);
            }
        }

        private int sortInteger(EntityData left, EntityData right)
        {
            var leftValue = left.ResolveInteger(_sort.Path());
            var rightValue = right.ResolveInteger(_sort.Path());

            var retval =  leftValue.CompareTo(rightValue);

            if (_sort.Direction() == SortDirection.Descending)
            {
                // Descending flips the result: left 3 and right 7 give -1 ascending and 1
                // descending, so 7 sorts first.
                retval *= -1;
            }

            return retval;
        }
        private int sortDate(EntityData left, EntityData right, bool onlyDate = false)
        {
            var leftValue = left.ResolveDate(_sort.Path());
            var rightValue = right.ResolveDate(_sort.Path());

            if (onlyDate)
            {
                leftValue = leftValue.Date;
                rightValue = rightValue.Date;
            }

            var retval = leftValue.CompareTo(rightValue);

            if (_sort.Direction() == SortDirection.Descending)
            {
                retval *= -1;
            }

            return retval;
        }

        private int sortText(EntityData left, EntityData right)
        {
            var leftString = left.ResolveString(_sort.Path());
            var rightString = right.ResolveString(_sort.Path());

            if (_sort.Direction() == SortDirection.Ascending)
            {
                // Uses the default culture-sensitive string.Compare, in which a null string sorts
                // before any non-null string.
                return string.Compare(leftString, rightString);
            }
            else
            {
                return -1 * string.Compare(leftString, rightString);
            }
        }
    }
}
