using System;
using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    /// <summary>
    /// Base for the editor of one condition's value; Parent is the condition it belongs to, and
    /// through it the provider of selectable values.
    /// </summary>
    public abstract class FilterValueViewModel : ReportingBaseViewModel
    {
        protected FilterValueViewModel(DataFilterItemViewModel parent, FilterValue filterValue)
        {
            Parent = parent;
            FilterValue = filterValue;
        }

        /// <summary>
        /// Picks the view model matching the runtime type of the filter value; a type with no
        /// editor here, including null, throws InvalidOperationException.
        /// </summary>
        public static FilterValueViewModel Create(DataFilterItemViewModel parent, FilterValue filterValue)
        {
            switch (filterValue)
            {
                case EntityFilterValue entityFilterValue:
                    return new EntityFilterValueViewModel(parent, entityFilterValue);
                case BoolFilterValue boolFilterValue:
                    return new BoolFilterValueViewModel(parent, boolFilterValue);
                case DateTimeFilterValue dateTimeFilterValue:
                    return new DateTimeFilterValueViewModel(parent, dateTimeFilterValue);
                case IntegerFilterValue integerFilterValue:
                    return new IntegerFilterValueViewModel(parent, integerFilterValue);
                case DoubleFilterValue doubleFilterValue:
                    return new DoubleFilterValueViewModel(parent, doubleFilterValue);
                case StringFilterValue stringFilterValue:
                    return new StringFilterValueViewModel(parent, stringFilterValue);
                case LookupFilterValue lookupFilterValue:
                    return new LookupFilterValueViewModel(parent, lookupFilterValue);
                default:
                    throw new InvalidOperationException();
            }
        }

        public DataFilterItemViewModel Parent { get; }

        public FilterValue FilterValue { get; }
    }
}
