/*
 * Wraps an IntegerDataStoreParameterValue as a bindable nullable int. The constructor creates a
 * value object when none is passed, and Value reads and writes through to it. A real change raises
 * notices for Value and IsValid, then calls the provider's OnParameterValueChanged.
 */
using alnevan.galnelio.reporting.parametervalues;

namespace alnevan.reporting.ParameterValues;

public sealed class IntegerDataStoreParameterValueViewModel :
    DataStoreParameterValueViewModel
{
    public IntegerDataStoreParameterValueViewModel(
        IParameterValuesProvider parameterValueProvider,
        IntegerDataStoreParameterValue integerParameterValue = null)
        : base(parameterValueProvider, integerParameterValue ?? new IntegerDataStoreParameterValue())
    {
    }
        
    public IntegerDataStoreParameterValue IntegerParameterValue => (IntegerDataStoreParameterValue)ParameterValue;

    public int? Value
    {
        get => IntegerParameterValue.Value();
        set
        {
            // Nullable comparison: null against null counts as equal, so clearing an empty value
            // raises no notices.
            if (IntegerParameterValue.Value() != value)
            {
                IntegerParameterValue.Value(value);
                    
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(IsValid));
                ParameterValueProvider.OnParameterValueChanged();
            }
        }
    }
    
    /// <summary>
    /// With AllowNull false, null fails and any integer, 0 included, passes.
    /// </summary>
    public override bool IsValid =>
        AllowNull ? 
            true : 
            Value.HasValue;
}
