/*
 * Holds the state shared by the typed parameter-value view models: the provider they report
 * changes to, the underlying DataStoreParameterValue, and bindable Name, Label and AllowNull
 * properties. Create picks the concrete view model from the runtime type of the value object, so a
 * caller can build the right editor from a mixed set of values. Name is stored on the value object
 * itself, while Label and AllowNull live only in this view model. Subclasses add a typed Value
 * property and decide IsValid.
 */
using System;
using alnevan.galnelio.reporting.parametervalues;

namespace alnevan.reporting.ParameterValues
{
    public abstract class DataStoreParameterValueViewModel : ReportingBaseViewModel
    {
        public DataStoreParameterValueViewModel(
            IParameterValuesProvider parameterValueProvider,
            DataStoreParameterValue parameterValue)
        {
            ParameterValueProvider = parameterValueProvider;
            ParameterValue = parameterValue;
        }
        
        /// <summary>
        /// Arms are tried in order and each passes the value object through unchanged. A value
        /// matching none of the seven types, null included, reaches default and throws
        /// InvalidOperationException.
        /// </summary>
        public static DataStoreParameterValueViewModel Create(
            IParameterValuesProvider parameterValueProvider,
            DataStoreParameterValue parameterValue)
        {
            switch (parameterValue)
            {
                case BoolDataStoreParameterValue boolParameterValue:
                    return new BoolDataStoreParameterValueViewModel(parameterValueProvider, boolParameterValue);
                case DateTimeDataStoreParameterValue dateTimeParameterValue:
                    return new DateTimeDataStoreParameterValueViewModel(
                        parameterValueProvider,
                        dateTimeParameterValue);
                case DoubleDataStoreParameterValue doubleParameterValue:
                    return new DoubleDataStoreParameterValueViewModel(
                        parameterValueProvider,
                        doubleParameterValue);
                case TextDataStoreParameterValue textParameterValue:
                    return new TextDataStoreParameterValueViewModel(parameterValueProvider, textParameterValue);
                case IntegerDataStoreParameterValue integerParameterValue:
                    return new IntegerDataStoreParameterValueViewModel(
                        parameterValueProvider,
                        integerParameterValue);
                case EntityDataStoreParameterValue entityParameterValue:
                    return new EntityDataStoreParameterValueViewModel(
                        parameterValueProvider,
                        entityParameterValue);
                case LookupDataStoreParameterValue lookupParameterValue:
                    return new LookupDataStoreParameterValueViewModel(
                        parameterValueProvider,
                        lookupParameterValue);
                default:
                    throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Computed, not stored, so subclasses raise a notice for it by hand whenever their Value
        /// changes.
        /// </summary>
        public abstract bool IsValid { get; }
        
        public IParameterValuesProvider ParameterValueProvider { get; }
        
        public string Name 
        { 
            get => ParameterValue.Name();
            set
            {
                // Compares against the name on the value object, so setting the same name again
                // raises no notice.
                if (ParameterValue.Name() != value)
                {
                    ParameterValue.Name(value);
                    
                    OnPropertyChanged(nameof(Name));
                }
            }
        }
        
        private string _label;
        public string Label
        {
            // A null or empty label falls back to Name, so Label "" shows the name. The setter
            // compares against the raw field, not this fallback.
            get => !string.IsNullOrEmpty(_label) ? _label : Name;
            set
            {
                if (_label != value)
                {
                    _label = value;
                    
                    OnPropertyChanged(nameof(Label));
                }
            }
        }
        
        private bool _allowNull;
        public bool AllowNull
        {
            get => _allowNull;
            // Changing AllowNull raises a notice only for AllowNull itself, even though subclasses
            // read it in IsValid.
            set
            {
                if (_allowNull != value)
                {
                    _allowNull = value;
                    
                    OnPropertyChanged(nameof(AllowNull));
                }
            }
        }

        /// <summary>
        /// Set only in the constructor. Subclasses cast it to their own value type, which Create
        /// and the subclass constructors keep matched.
        /// </summary>
        public DataStoreParameterValue ParameterValue { get; private set; }
    }
}
