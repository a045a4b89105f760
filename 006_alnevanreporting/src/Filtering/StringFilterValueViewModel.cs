/*
 * Edits a string filter by reading and writing the comparison and text through the wrapped
 * StringFilterValue, and tells the view whether a text value applies.
 */
using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    public sealed class StringFilterValueViewModel : FilterValueViewModel
    {
        public StringFilterValue StringFilterValue => (StringFilterValue)FilterValue;

        public StringFilterValue.StringFilterComparison Comparison
        {
            get => StringFilterValue.Comparison();
            // Writes only on a real change, and also notifies ShouldShowValue because visibility
            // depends on the comparison.
            set
            {
                if (!StringFilterValue.Comparison().Equals(value))
                {
                    StringFilterValue.Comparison(value);
                    OnPropertyChanged(nameof(Comparison));
                    OnPropertyChanged(nameof(ShouldShowValue));
                }
            }
        }

        public string Value
        {
            get => StringFilterValue.Value();
            set
            {
                // Notifies only when the text actually differs.
                if (StringFilterValue.Value() != value)
                {
                    StringFilterValue.Value(value);
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// The text box is hidden only for the IsEmpty and IsNotEmpty comparisons.
        /// </summary>
        public bool ShouldShowValue =>
            Comparison != StringFilterValue.StringFilterComparison.IsEmpty
            && Comparison != StringFilterValue.StringFilterComparison.IsNotEmpty;

        /// <summary>
        /// A missing filter value is replaced by a new StringFilterValue, so the cast in
        /// StringFilterValue always succeeds.
        /// </summary>
        public StringFilterValueViewModel(DataFilterItemViewModel parent, StringFilterValue stringFilterValue = null) : base(parent, stringFilterValue ?? new StringFilterValue())
        {
        }
    }
}
