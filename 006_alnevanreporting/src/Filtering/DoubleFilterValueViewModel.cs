/*
 * Exposes a DoubleFilterValue for binding and writes each change back to the model, notifying only
 * on a real change. ShouldShowValue is derived from the comparison, so the value editor hides when
 * the comparison tests for emptiness.
 */
using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    public sealed class DoubleFilterValueViewModel : FilterValueViewModel
    {
        public DoubleFilterValue DoubleFilterValue => (DoubleFilterValue)FilterValue;

        public DoubleFilterValue.DoubleFilterComparison Comparison
        {
            get => DoubleFilterValue.Comparison();
            set
            {
                if (DoubleFilterValue.Comparison() != value)
                {
                    DoubleFilterValue.Comparison(value);
                    OnPropertyChanged(nameof(Comparison));
                    // ShouldShowValue reads Comparison, so it must be raised again for the
                    // editor's visibility to follow.
                    OnPropertyChanged(nameof(ShouldShowValue));
                }
            }
        }

        public bool ShouldShowValue => Comparison != DoubleFilterValue.DoubleFilterComparison.IsEmpty && 
                                       Comparison != DoubleFilterValue.DoubleFilterComparison.IsNotEmpty;

        public double Value
        {
            get => DoubleFilterValue.Value();
            set
            {
                // NaN never equals itself, so assigning NaN writes and notifies every time.
                if (DoubleFilterValue.Value() != value)
                {
                    DoubleFilterValue.Value(value);
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        public DoubleFilterValueViewModel(DataFilterItemViewModel parent, DoubleFilterValue? doubleFilterValue = null)
            : base(parent, doubleFilterValue ?? new DoubleFilterValue())
        {
        }
    }
}
