/*
 * Wraps an IntegerFilterValue so a view can bind to its comparison and its number. Each setter
 * writes through to the wrapped value only when the new value differs, then raises
 * OnPropertyChanged. A comparison change also re-announces ShouldShowValue, which is computed from
 * the comparison.
 */
using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    /// <summary>
    /// View model for a whole-number filter condition.
    /// </summary>
    public sealed class IntegerFilterValueViewModel : FilterValueViewModel
    {
        /// <summary>
        /// Reads the base's FilterValue as an IntegerFilterValue; any other type there makes this
        /// cast throw InvalidCastException.
        /// </summary>
        public IntegerFilterValue IntegerFilterValue => (IntegerFilterValue)FilterValue;

        public IntegerFilterValue.IntegerFilterComparison Comparison
        {
            // The wrapped value uses one method name for both directions: with no argument it
            // reads, with one argument it writes.
            get => IntegerFilterValue.Comparison();
            set
            {
                // Assigning the comparison already in effect changes nothing and raises no
                // notification.
                if (IntegerFilterValue.Comparison() != value)
                {
                    IntegerFilterValue.Comparison(value);
                    OnPropertyChanged(nameof(Comparison));
                    // ShouldShowValue is derived from Comparison, so it must be announced here
                    // too. Switching from IsEmpty to any non-empty comparison flips it from false
                    // to true.
                    OnPropertyChanged(nameof(ShouldShowValue));
                }
            }
        }

        /// <summary>
        /// The empty checks need no number, so the value box is hidden for them.
        /// </summary>
        public bool ShouldShowValue => Comparison != IntegerFilterValue.IntegerFilterComparison.IsEmpty &&
                                       Comparison != IntegerFilterValue.IntegerFilterComparison.IsNotEmpty;

        public int Value
        {
            get => IntegerFilterValue.Value();
            set
            {
                if (IntegerFilterValue.Value() != value)
                {
                    IntegerFilterValue.Value(value);
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// A null argument is replaced by a fresh IntegerFilterValue, so this constructor never
        /// hands the base null.
        /// </summary>
        public IntegerFilterValueViewModel(DataFilterItemViewModel parent, IntegerFilterValue integerFilterValue = null)
            : base(parent, integerFilterValue ?? new IntegerFilterValue())
        {
        }
    }
}
