/*
 * Wraps a DoubleDataStoreParameterValue as a bindable nullable double. The constructor creates a
 * value object when none is passed, and Value reads and writes through to it. A real change raises
 * notices for Value and IsValid, then calls the provider's OnParameterValueChanged.
 */
using alnevan.galnelio.reporting.parametervalues;

namespace alnevan.reporting.ParameterValues;

public sealed class DoubleDataStoreParameterValueViewModel :
    DataStoreParameterValueViewModel
{
    public DoubleDataStoreParameterValueViewModel(
        IParameterValuesProvider parameterValueProvider,
        DoubleDataStoreParameterValue doubleParameterValue = null)
        : base(parameterValueProvider, doubleParameterValue ?? new DoubleDataStoreParameterValue())
    {
    }
        
    public DoubleDataStoreParameterValue DoubleParameterValue => (DoubleDataStoreParameterValue)ParameterValue;

    public double? Value
    {
        get => DoubleParameterValue.Value();
        set
        {
            // Nullable comparison: null against null counts as equal, so clearing an already empty
            // value raises no notices.
            if (DoubleParameterValue.Value() != value)
            {
                DoubleParameterValue.Value(value);
                    
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(IsValid));
                ParameterValueProvider.OnParameterValueChanged();
            }
        }
    }

    /// <summary>
    /// With AllowNull false, null fails and any number, 0 included, passes.
    /// </summary>
    public override bool IsValid =>
            AllowNull ? 
                true : 
                Value.HasValue;
}
