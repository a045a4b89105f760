/*
 * Exposes a BoolFilterValue to a bindable view. Each property reads through to the model's
 * accessor methods and, only when the value really changes, writes it back and raises a
 * notification for that property alone.
 */
using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    public sealed class BoolFilterValueViewModel : FilterValueViewModel
    {
        public BoolFilterValue BoolFilterValue => (BoolFilterValue)FilterValue;

        public BoolFilterValue.BoolFilterComparison Comparison 
        { 
            get => BoolFilterValue.Comparison();
            set
            {
                if (BoolFilterValue.Comparison() != value)
                {
                    BoolFilterValue.Comparison(value);
                    OnPropertyChanged(nameof(Comparison));
                }
            }
        }

        public bool Value
        {
            get => BoolFilterValue.Value();
            set
            {
                if (BoolFilterValue.Value() != value)
                {
                    BoolFilterValue.Value(value);
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// With no model passed in, a new BoolFilterValue is created, so the BoolFilterValue cast
        /// always has a model to work on.
        /// </summary>
        public BoolFilterValueViewModel(DataFilterItemViewModel parent, BoolFilterValue? boolFilterValue = null)
            : base(parent, boolFilterValue ?? new BoolFilterValue())
        {
        }
    }
}
