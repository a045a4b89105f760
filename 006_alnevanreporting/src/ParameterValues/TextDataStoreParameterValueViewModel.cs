/*
 * Exposes a TextDataStoreParameterValue for binding. On a real change, Value writes through to the
 * model, raises notifications for itself and IsValid, and then tells the provider that the
 * parameter changed.
 */
using alnevan.galnelio.reporting.parametervalues;

namespace alnevan.reporting.ParameterValues
{
    public sealed class TextDataStoreParameterValueViewModel : DataStoreParameterValueViewModel
    {
        public TextDataStoreParameterValue TextParameterValue => (TextDataStoreParameterValue)ParameterValue;

        public string Value
        {
            get => TextParameterValue.Value();
            set
            {
                if (TextParameterValue.Value() != value)
                {
                    TextParameterValue.Value(value);
                    OnPropertyChanged(nameof(Value));
                    OnPropertyChanged(nameof(IsValid));

                    ParameterValueProvider.OnParameterValueChanged();
                }
            }
        }

        public override bool IsValid
        {
            get
            {
                // With AllowNull set, an empty or null value passes; otherwise the text must be
                // non-empty.
                if (AllowNull)
                    return true;
                return !string.IsNullOrEmpty(Value);
            }
        }

        public TextDataStoreParameterValueViewModel(IParameterValuesProvider parameterValueProvider, TextDataStoreParameterValue? textParameterValue = null) 
            : base(parameterValueProvider, textParameterValue ?? new TextDataStoreParameterValue())
        {
        }
    }
}
