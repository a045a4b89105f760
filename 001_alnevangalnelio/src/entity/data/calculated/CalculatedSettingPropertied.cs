/*
 * Presents the same calculated setting as a property bag, keeping every value in the inherited
 * Properties collection under string keys. Scalar values are read and written through Properties
 * on each call, with fluent setters that return the instance for chaining. The parameter and
 * trigger lists are cached in fields as PropertiedCollection objects. These are created lazily
 * under a child property set of the same key, rebuilt from stored data in onPropertiesSet, and
 * forced into existence by IBuild.Prepare. Until one of those happens, the list getters return a
 * shared empty sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.entity.data.calculated;
using alnevan.generators;

namespace alnevan.galnelio.entity.data.calculated
{
    /// <summary>
    /// The names listed in these attributes are the same string keys the accessor methods below use
    /// in Properties.
    /// </summary>
    [LongProperty("Id")]
    [PropertyAttribute<CalculationType>("CalculationType")]
    [StringProperty("DataSourceName")]
    [PropertyAttribute<PropertiedCollection<ParameterPropertied>>("DataSourceParameters")]
    [StringProperty("ScriptName")]
    [StringProperty("Formula")]
    [PropertyAttribute<PropertiedCollection<CalculatedTriggerPropertied>>("Triggers")]
    [Bindable(true)]
    public class CalculatedSettingPropertied : Propertied, IBuild
    {
        /// <summary>
        /// Starts with no stored values; both list fields stay null until an item is added, Prepare
        /// runs or onPropertiesSet finds stored data.
        /// </summary>
        public CalculatedSettingPropertied() : base("CalculatedSettingPropertied")
        {
        }   
        
        /// <summary>
        /// Wraps an existing PropertyCollection; the cached list fields are filled from it only
        /// when onPropertiesSet runs.
        /// </summary>
        public CalculatedSettingPropertied(PropertyCollection properties) : base(properties)
        {
        }   
        
        [Bindable(true)]
        public long Id()
        {
            // A missing Id reads as 0.
            return Properties.LongOrDefault("Id", 0L).Value;
        }
        public CalculatedSettingPropertied Id(long id)
        {
            Properties.Long("Id", id);
            return this;
        }
        
        [Bindable(true)]
        public CalculationType CalculationType()
        {
            // A missing value reads as CalculationType.Default. The enum needs its full namespace
            // here because, inside this class, the bare name CalculationType in an expression
            // binds to the method of that name.
            return Properties.EnumOrDefault<CalculationType>("CalculationType", alnevan.galnelio.entity.data.calculated.CalculationType.Default);
        }
        public CalculatedSettingPropertied CalculationType(CalculationType calculationType)
        {
            Properties.Enum<CalculationType>("CalculationType", calculationType);
            return this;
        }
        
        [Bindable(true)]
        public string DataSourceName()
        {
            return Properties.String("DataSourceName");
        }
        public CalculatedSettingPropertied DataSourceName(string dataSourceName)
        {
            Properties.String("DataSourceName", dataSourceName);
            return this;
        }
        
        /// <summary>
        /// Cached view over the DataSourceParameters child property set; null until first use or
        /// until onPropertiesSet finds stored data.
        /// </summary>
        private PropertiedCollection<ParameterPropertied> _dataSourceParameters;
        [Bindable(true)]
        public IOrdered<ParameterPropertied> DataSourceParameters()
        {
            // Returns a shared empty sequence instead of null when no collection exists yet.
            return _dataSourceParameters ?? OrderedHelper<ParameterPropertied>.Empty;
        }
        /// <summary>
        /// Appends to any existing items rather than replacing them. Null or empty input changes
        /// nothing and creates no child property set.
        /// </summary>
        public CalculatedSettingPropertied DataSourceParameters(IEnumerable<ParameterPropertied> dataSourceParameters)
        {
            if(dataSourceParameters != null && dataSourceParameters.Any())
            {
                if(_dataSourceParameters == null)
                {
                    // Properties.New creates the child entry under the same key that
                    // onPropertiesSet reads back.
                    _dataSourceParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("DataSourceParameters"));
                }
                _dataSourceParameters.AddRange(dataSourceParameters);
            }
            return this;
        }
        /// <summary>
        /// Creates the child collection on first use, then appends the single item.
        /// </summary>
        public CalculatedSettingPropertied AddDataSourceParameter(ParameterPropertied dataSourceParameter)
        {
            if(_dataSourceParameters == null)
            {
                _dataSourceParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("DataSourceParameters"));
            }
            _dataSourceParameters.Add(dataSourceParameter);
            return this;
        }
        public CalculatedSettingPropertied RemoveDataSourceParameter(ParameterPropertied dataSourceParameter)
        {
            // Does nothing when no collection has been created yet.
            _dataSourceParameters?.Remove(dataSourceParameter);
            return this;
        }
        
        [Bindable(true)]
        public string ScriptName()
        {
            return Properties.String("ScriptName");
        }
        public CalculatedSettingPropertied ScriptName(string scriptName)
        {
            Properties.String("ScriptName", scriptName);
            return this;
        }
        
        [Bindable(true)]
        public string Formula()
        {
            return Properties.String("Formula");
        }
        public CalculatedSettingPropertied Formula(string formula)
        {
            Properties.String("Formula", formula);
            return this;
        }
        
        /// <summary>
        /// Cached view over the Triggers child property set, following the same lazy pattern as the
        /// parameter list.
        /// </summary>
        private PropertiedCollection<CalculatedTriggerPropertied> _triggers;
        [Bindable(true)]
        public IOrdered<CalculatedTriggerPropertied> Triggers()
        {
            return _triggers ?? OrderedHelper<CalculatedTriggerPropertied>.Empty;
        }
        /// <summary>
        /// Appends like DataSourceParameters: null or empty input is ignored and existing triggers
        /// are kept.
        /// </summary>
        public CalculatedSettingPropertied Triggers(IEnumerable<CalculatedTriggerPropertied> triggers)
        {
            if(triggers != null && triggers.Any())
            {
                if(_triggers == null)
                {
                    _triggers = new PropertiedCollection<CalculatedTriggerPropertied>(Properties.New("Triggers"));
                }
                _triggers.AddRange(triggers);
            }
            return this;
        }
        public CalculatedSettingPropertied AddTrigger(CalculatedTriggerPropertied trigger)
        {
            if(_triggers == null)
            {
                _triggers = new PropertiedCollection<CalculatedTriggerPropertied>(Properties.New("Triggers"));
            }
            _triggers.Add(trigger);
            return this;
        }
        /// <summary>
        /// Does nothing when no trigger collection exists yet.
        /// </summary>
        public CalculatedSettingPropertied RemoveTrigger(CalculatedTriggerPropertied trigger)
        {
            _triggers?.Remove(trigger);
            return this;
        }
        
        /// <summary>
        /// Rebuilds both cached lists from the stored property sets. A missing key sets the field
        /// back to null, dropping any collection cached before.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _dataSourceParameters = Properties.Properties("DataSourceParameters")?.ToPropertiedCollection<ParameterPropertied>();
            _triggers = Properties.Properties("Triggers")?.ToPropertiedCollection<CalculatedTriggerPropertied>();
        }

        /// <summary>
        /// Guarantees both list fields are non-null after it runs, creating empty child property
        /// sets where none existed.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_dataSourceParameters == null)
            {
                _dataSourceParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("DataSourceParameters"));
            }
            if (_triggers == null)
            {
                _triggers = new PropertiedCollection<CalculatedTriggerPropertied>(Properties.New("Triggers"));
            }
        }
    }
}
