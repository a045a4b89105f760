/*
 * Wraps a BoolDataStoreParameterValue as a bindable nullable boolean. The constructor creates a
 * fresh value object when none is passed, and Value reads and writes straight through to it. A
 * real change raises notices for Value and IsValid, then calls the provider's
 * OnParameterValueChanged.
 */
using alnevan.galnelio.reporting.parametervalues;

namespace alnevan.reporting.ParameterValues;

public sealed class BoolDataStoreParameterValueViewModel :
    DataStoreParameterValueViewModel
{
    public BoolDataStoreParameterValueViewModel(
        IParameterValuesProvider parameterValueProvider,
        BoolDataStoreParameterValue boolParameterValue = null)
        : base(parameterValueProvider, boolParameterValue ?? new BoolDataStoreParameterValue())
    {
    }
        
    public BoolDataStoreParameterValue BoolParameterValue => (BoolDataStoreParameterValue)ParameterValue;

    public bool? Value
    {
        get => BoolParameterValue.Value();
        set
        {
            if (BoolParameterValue.Value() != value)
            {
                BoolParameterValue.Value(value);
                    
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(IsValid));
                ParameterValueProvider.OnParameterValueChanged();
            }
        }
    }
    
    /// <summary>
    /// Null passes only when AllowNull is set; with AllowNull false, null gives false while true or
    /// false gives true.
    /// </summary>
    public override bool IsValid =>
        AllowNull ? 
            true : 
            Value.HasValue;
}
