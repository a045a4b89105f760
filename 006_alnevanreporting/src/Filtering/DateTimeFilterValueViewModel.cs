/*
 * Exposes a DateTimeFilterValue for binding and derives four ShouldShow flags that decide which
 * editors a view shows: date, time, value type and offset. Each setter writes the model through
 * its accessor. On a real change it raises its own notification plus those of the flags that read
 * it, so the flags stay current without being stored. Switching to a comparison that takes an
 * exact value, or none, also sets the value type back to a specific date and time.
 */
using System;
using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    public sealed class DateTimeFilterValueViewModel : FilterValueViewModel
    {
        public DateTimeFilterValue DateTimeFilterValue => (DateTimeFilterValue)FilterValue;

        public DateTimeFilterValue.DateTimeFilterComparison Comparison
        {
            get => DateTimeFilterValue.Comparison();
            set
            {
                if (DateTimeFilterValue.Comparison() != value)
                {
                    // ShouldShowValueType is false for these four comparisons, so the type is
                    // reset to SpecificDateTime. For example, with ValueType DateTimeOffset and
                    // IsDate true, choosing Equals makes ShouldShowOffset false and ShouldShowDate
                    // true.
                    if (value == DateTimeFilterValue.DateTimeFilterComparison.Equals || value == DateTimeFilterValue.DateTimeFilterComparison.NotEquals ||
                        value == DateTimeFilterValue.DateTimeFilterComparison.IsEmpty || value == DateTimeFilterValue.DateTimeFilterComparison.IsNotEmpty)
                    {
                        // The model is updated directly; the flag notifications raised below read
                        // the new type.
                        DateTimeFilterValue.ValueType(DateTimeValueType.SpecificDateTime);
                    }

                    DateTimeFilterValue.Comparison(value);
                    // ShouldShowDate, ShouldShowTime and ShouldShowValueType read Comparison.
                    // ShouldShowOffset is raised because the value type may have just been reset.
                    OnPropertyChanged(nameof(Comparison));
                    OnPropertyChanged(nameof(ShouldShowDate));
                    OnPropertyChanged(nameof(ShouldShowTime));
                    OnPropertyChanged(nameof(ShouldShowValueType));
                    OnPropertyChanged(nameof(ShouldShowOffset));
                }
            }
        }

        public bool IsDate
        {
            get => DateTimeFilterValue.IsDate();
            set
            {
                if (DateTimeFilterValue.IsDate() != value)
                {
                    DateTimeFilterValue.IsDate(value);
                    OnPropertyChanged(nameof(IsDate));
                    // ShouldShowOffset and ShouldShowValueType also read IsDate, so they are raised
                    // here too.
                    OnPropertyChanged(nameof(ShouldShowDate));
                    OnPropertyChanged(nameof(ShouldShowValueType));
                    OnPropertyChanged(nameof(ShouldShowOffset));
                }
            }
        }

        public bool IsTime
        {
            get => DateTimeFilterValue.IsTime();
            set
            {
                if (DateTimeFilterValue.IsTime() != value)
                {
                    DateTimeFilterValue.IsTime(value);
                    OnPropertyChanged(nameof(IsTime));
                    // ShouldShowTime is the only flag that reads IsTime.
                    OnPropertyChanged(nameof(ShouldShowTime));
                }
            }
        }

        /// <summary>
        /// The date editor shows only for a date filter with a specific date and time and a
        /// comparison that takes a value. IsEmpty and IsNotEmpty take none.
        /// </summary>
        public bool ShouldShowDate => IsDate && 
                                      ValueType == DateTimeValueType.SpecificDateTime && 
                                      Comparison != DateTimeFilterValue.DateTimeFilterComparison.IsEmpty && 
                                      Comparison != DateTimeFilterValue.DateTimeFilterComparison.IsNotEmpty;

        /// <summary>
        /// Same rule as ShouldShowDate, gated on IsTime instead of IsDate.
        /// </summary>
        public bool ShouldShowTime => IsTime && 
                                      ValueType == DateTimeValueType.SpecificDateTime &&
                                      Comparison != DateTimeFilterValue.DateTimeFilterComparison.IsEmpty && 
                                      Comparison != DateTimeFilterValue.DateTimeFilterComparison.IsNotEmpty;

        /// <summary>
        /// Shown for a date filter whose value type is DateTimeOffset, whatever the comparison.
        /// </summary>
        public bool ShouldShowOffset => IsDate && ValueType == DateTimeValueType.DateTimeOffset;

        /// <summary>
        /// The value type can be chosen only with a comparison other than the four for which the
        /// Comparison setter forces SpecificDateTime.
        /// </summary>
        public bool ShouldShowValueType => IsDate && 
                                           Comparison != DateTimeFilterValue.DateTimeFilterComparison.Equals && 
                                           Comparison != DateTimeFilterValue.DateTimeFilterComparison.NotEquals &&
                                           Comparison != DateTimeFilterValue.DateTimeFilterComparison.IsEmpty && 
                                           Comparison != DateTimeFilterValue.DateTimeFilterComparison.IsNotEmpty;

        public DateTimeValueType ValueType
        {
            get => DateTimeFilterValue.ValueType();
            set
            {
                if (DateTimeFilterValue.ValueType() != value)
                {
                    DateTimeFilterValue.ValueType(value);
                    // ShouldShowValueType doesn't read ValueType, so it is not raised.
                    OnPropertyChanged(nameof(ValueType));
                    OnPropertyChanged(nameof(ShouldShowDate));
                    OnPropertyChanged(nameof(ShouldShowTime));
                    OnPropertyChanged(nameof(ShouldShowOffset));
                }
            }
        }

        public DateTime Value
        {
            get => DateTimeFilterValue.Value();
            set
            {
                if (DateTimeFilterValue.Value() != value)
                {
                    DateTimeFilterValue.Value(value);
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// Neither OffsetValue nor OffsetPeriod feeds a ShouldShow flag, so each setter raises only
        /// its own notification.
        /// </summary>
        public int OffsetValue
        {
            get => DateTimeFilterValue.OffsetValue();
            set
            {
                if (DateTimeFilterValue.OffsetValue() != value)
                {
                    DateTimeFilterValue.OffsetValue(value);
                    OnPropertyChanged(nameof(OffsetValue));
                }
            }
        }

        public DateTimeOffsetPeriod OffsetPeriod
        {
            get => DateTimeFilterValue.OffsetPeriod();
            set
            {
                if (DateTimeFilterValue.OffsetPeriod() != value)
                {
                    DateTimeFilterValue.OffsetPeriod(value);
                    OnPropertyChanged(nameof(OffsetPeriod));
                }
            }
        }

        public DateTimeFilterValueViewModel(DataFilterItemViewModel parent, DateTimeFilterValue? dateTimeFilterValue = null)
            : base(parent, dateTimeFilterValue ?? new DateTimeFilterValue())
        {
        }
    }
}
