/*
 * Edits a date/time parameter whose stored value is kept in UTC and shown in local time. The
 * getter converts with ToLocalTime, and the setter converts with ToUniversalTime before comparing
 * and storing. IsDate and IsTime are flags passed straight through to the value object and only
 * raise their own notices. A real value change notifies Value and IsValid, then the provider.
 */
using System;
using alnevan.galnelio.reporting.parametervalues;

namespace alnevan.reporting.ParameterValues;

public sealed class DateTimeDataStoreParameterValueViewModel :
    DataStoreParameterValueViewModel
{
    public DateTimeDataStoreParameterValueViewModel(
        IParameterValuesProvider parameterValueProvider,
        DateTimeDataStoreParameterValue dateTimeParameterValue = null)
        : base(parameterValueProvider, dateTimeParameterValue ?? new DateTimeDataStoreParameterValue())
    {
    }
        
    public DateTimeDataStoreParameterValue DateTimeParameterValue => (DateTimeDataStoreParameterValue)ParameterValue;

    public bool IsDate
    {
        get => DateTimeParameterValue.IsDate();
        set
        {
            if (DateTimeParameterValue.IsDate() != value)
            {
                DateTimeParameterValue.IsDate(value);
                
                OnPropertyChanged(nameof(IsDate)); 
            }
        }
    }
    
    public bool IsTime
    {
        get => DateTimeParameterValue.IsTime();
        set
        {
            if (DateTimeParameterValue.IsTime() != value)
            {
                DateTimeParameterValue.IsTime(value);
                    
                OnPropertyChanged(nameof(IsTime));
            }
        }
    }
        
    public DateTime? Value
    {
        get =>
            DateTimeParameterValue.Value()?.ToLocalTime();
        set
        {
            // Despite its name, localValue holds the UTC form, and null stays null. In a zone at
            // UTC+2, setting 14:00 local stores 12:00 UTC, and the getter returns 14:00 again.
            var localValue = 
                value.HasValue ? 
                    value.Value.ToUniversalTime() : 
                    null as DateTime?;
            
            var oldValue = DateTimeParameterValue.Value();
            // Comparing in UTC means setting the same instant again, in any form that converts to
            // it, raises no notices.
            if (oldValue != localValue)
            {
                DateTimeParameterValue.Value(localValue);
                    
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(IsValid));
                ParameterValueProvider.OnParameterValueChanged();
            }
        }
    }
        
    /// <summary>
    /// Reads the local-time getter, but only HasValue matters, so the time zone never affects
    /// validity.
    /// </summary>
    public override bool IsValid => 
        AllowNull ? 
            true : 
            Value.HasValue;
}
