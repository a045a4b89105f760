/*
 * Fluent, bindable view over a PropertyCollection that describes one conditional. Each getter
 * reads a typed value under a fixed key with a default, and each setter writes it and returns this
 * so calls can be chained. Nested conditionals, host and platform script settings, and hub
 * conditions are kept in cached wrapper fields that start null. Each field is created over a new
 * child property set on first add and rebuilt from stored properties in onPropertiesSet. Getters
 * return an empty ordered sentinel instead of null, and IBuild.Prepare creates all four
 * collections up front.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.generators;
using alnevan.galnelio.entity;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.condition;
using alnevan.galnelio.script;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.condition

{
    /// <summary>
    /// Each attribute names a key that the accessors below read and write, paired with its value
    /// type.
    /// </summary>
    [PropertyAttribute<OperatorType>("Operator")]
    [PropertyAttribute<ConditionalType>("Type")]
    [PropertyAttribute<ComparisonType>("ComparisonType")]
    [PropertyAttribute<DateType>("DateType")]
    [PropertyAttribute<DateOffsetType>("DateOffsetType")]
    [StringProperty("FilterName")]
    [StringProperty("Target")]
    [StringProperty("Value")]
    [StringProperty("Parameter")]
    [PropertyAttribute<PropertiedCollection<ConditionalPropertied>>("Conditionals")]
    [StringProperty("Name")]
    [PropertyAttribute<EntityAttributeDataType>("DataType")]
    [PropertyAttribute<PropertiedCollection<ScriptSettingsPropertied>>("HostScript")]
    [PropertyAttribute<PropertiedCollection<ScriptSettingsPropertied>>("PlatformScript")]
    [PropertyAttribute<Condition>("HubConditions")]
    [Bindable(true)]
    public class ConditionalPropertied : Propertied, IBuild
    {
        /// <summary>
        /// Null until first add or until onPropertiesSet finds stored data; the getter hides the
        /// null behind an empty sequence.
        /// </summary>
        private PropertiedCollection<ConditionalPropertied> _conditionals;
        private PropertiedCollection<ScriptSettingsPropertied> _hostScript;
        private PropertiedCollection<ScriptSettingsPropertied> _platformScript;
        /// <summary>
        /// Condition serves as a collection here: it supports Add, AddRange and Remove and is
        /// returned as IOrdered&lt;Condition&gt;.
        /// </summary>
        private Condition _hubConditions;

        [Bindable(true)]
        public OperatorType Operator()
        {
            // Equals is the fallback passed to EnumOrDefault when no operator is stored.
            return Properties.EnumOrDefault<OperatorType>("Operator", OperatorType.Equals);
        }

        /// <summary>
        /// Returns this so setters can chain, as in new
        /// ConditionalPropertied().Type(ConditionalType.Attribute).Name("Status").Operator(OperatorType.Equals).
        /// </summary>
        public ConditionalPropertied Operator(OperatorType @operator)
        {
            Properties.Enum<OperatorType>("Operator", @operator);
            return this;
        }

        /// <summary>
        /// The parameterless form passes a type name to the base; the other form wraps an existing
        /// property collection.
        /// </summary>
        public ConditionalPropertied() : base("ConditionalPropertied") { }
        public ConditionalPropertied(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public ConditionalType Type()
        {
            // A conditional with no stored type reads as an And group.
            return Properties.EnumOrDefault<ConditionalType>("Type", ConditionalType.And);
        }

        public ConditionalPropertied Type(ConditionalType type)
        {
            Properties.Enum<ConditionalType>("Type", type);
            return this;
        }

        [Bindable(true)]
        public ComparisonType ComparisonType()
        {
            return Properties.EnumOrDefault<ComparisonType>("ComparisonType", alnevan.galnelio.condition.ComparisonType.Default);
        }

        public ConditionalPropertied ComparisonType(ComparisonType comparisonType)
        {
            Properties.Enum<ComparisonType>("ComparisonType", comparisonType);
            return this;
        }

        [Bindable(true)]
        public DateType DateType()
        {
            return Properties.EnumOrDefault<DateType>("DateType", alnevan.galnelio.condition.DateType.Default);
        }

        public ConditionalPropertied DateType(DateType dateType)
        {
            Properties.Enum<DateType>("DateType", dateType);
            return this;
        }

        [Bindable(true)]
        public DateOffsetType DateOffsetType()
        {
            return Properties.EnumOrDefault<DateOffsetType>("DateOffsetType", alnevan.galnelio.condition.DateOffsetType.Default);
        }

        public ConditionalPropertied DateOffsetType(DateOffsetType dateOffsetType)
        {
            Properties.Enum<DateOffsetType>("DateOffsetType", dateOffsetType);
            return this;
        }

        [Bindable(true)]
        public string FilterName()
        {
            return Properties.String("FilterName");
        }

        public ConditionalPropertied FilterName(string filterName)
        {
            Properties.String("FilterName", filterName);
            return this;
        }

        [Bindable(true)]
        public string Target()
        {
            return Properties.String("Target");
        }

        public ConditionalPropertied Target(string target)
        {
            Properties.String("Target", target);
            return this;
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String("Value");
        }

        public ConditionalPropertied Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }

        [Bindable(true)]
        public string Parameter()
        {
            return Properties.String("Parameter");
        }

        public ConditionalPropertied Parameter(string parameter)
        {
            Properties.String("Parameter", parameter);
            return this;
        }

        [Bindable(true)]
        public IOrdered<ConditionalPropertied> Conditionals()
        {
            // Returns the shared empty sentinel rather than creating a collection, so reading does
            // not create the backing set.
            return _conditionals ?? OrderedHelper<ConditionalPropertied>.Empty;
        }

        /// <summary>
        /// Appends to any existing children rather than replacing them; null or empty input is
        /// ignored and leaves the field null.
        /// </summary>
        public ConditionalPropertied Conditionals(IEnumerable<ConditionalPropertied> conditionals)
        {
            if (conditionals != null && conditionals.Any())
            {
                if (_conditionals == null)
                {
                    // The collection is bound to a child set from Properties.New under the same
                    // key that onPropertiesSet reads back.
                    _conditionals = new PropertiedCollection<ConditionalPropertied>(Properties.New("Conditionals"));
                }
                _conditionals.AddRange(conditionals);
            }
            return this;
        }

        /// <summary>
        /// Creates the collection on first add, unlike the bulk setter, which skips empty input.
        /// </summary>
        public ConditionalPropertied AddConditional(ConditionalPropertied conditional)
        {
            if (_conditionals == null)
            {
                _conditionals = new PropertiedCollection<ConditionalPropertied>(Properties.New("Conditionals"));
            }
            _conditionals.Add(conditional);
            return this;
        }

        public ConditionalPropertied RemoveConditional(ConditionalPropertied conditional)
        {
            // A no-op when no collection was ever created.
            _conditionals?.Remove(conditional);
            return this;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public ConditionalPropertied Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public EntityAttributeDataType DataType()
        {
            // AutoNumber is the fallback when no data type is stored.
            return Properties.EnumOrDefault<EntityAttributeDataType>("DataType", EntityAttributeDataType.AutoNumber);
        }

        public ConditionalPropertied DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum<EntityAttributeDataType>("DataType", dataType);
            return this;
        }

        [Bindable(true)]
        public IOrdered<ScriptSettingsPropertied> HostScript()
        {
            return _hostScript ?? OrderedHelper<ScriptSettingsPropertied>.Empty;
        }

        /// <summary>
        /// Same append-only, ignore-empty rule as Conditionals, under the HostScript key.
        /// </summary>
        public ConditionalPropertied HostScript(IEnumerable<ScriptSettingsPropertied> hostScript)
        {
            if (hostScript != null && hostScript.Any())
            {
                if (_hostScript == null)
                {
                    _hostScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New("HostScript"));
                }
                _hostScript.AddRange(hostScript);
            }
            return this;
        }

        public ConditionalPropertied AddHostScript(ScriptSettingsPropertied hostScript)
        {
            if (_hostScript == null)
            {
                _hostScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New("HostScript"));
            }
            _hostScript.Add(hostScript);
            return this;
        }

        public ConditionalPropertied RemoveHostScript(ScriptSettingsPropertied hostScript)
        {
            _hostScript?.Remove(hostScript);
            return this;
        }

        [Bindable(true)]
        public IOrdered<ScriptSettingsPropertied> PlatformScript()
        {
            return _platformScript ?? OrderedHelper<ScriptSettingsPropertied>.Empty;
        }

        /// <summary>
        /// Same append-only, ignore-empty rule, kept under the PlatformScript key separately from
        /// host scripts.
        /// </summary>
        public ConditionalPropertied PlatformScript(IEnumerable<ScriptSettingsPropertied> platformScript)
        {
            if (platformScript != null && platformScript.Any())
            {
                if (_platformScript == null)
                {
                    _platformScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New("PlatformScript"));
                }
                _platformScript.AddRange(platformScript);
            }
            return this;
        }

        public ConditionalPropertied AddPlatformScript(ScriptSettingsPropertied platformScript)
        {
            if (_platformScript == null)
            {
                _platformScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New("PlatformScript"));
            }
            _platformScript.Add(platformScript);
            return this;
        }

        public ConditionalPropertied RemovePlatformScript(ScriptSettingsPropertied platformScript)
        {
            _platformScript?.Remove(platformScript);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Condition> HubConditions()
        {
            return _hubConditions ?? OrderedHelper<Condition>.Empty;
        }

        /// <summary>
        /// Hub conditions are wrapped in a Condition built over the child set rather than in a
        /// PropertiedCollection.
        /// </summary>
        public ConditionalPropertied HubConditions(IEnumerable<Condition> hubConditions)
        {
            if (hubConditions != null && hubConditions.Any())
            {
                if (_hubConditions == null)
                {
                    _hubConditions = new Condition(Properties.New("HubConditions"));
                }
                _hubConditions.AddRange(hubConditions);
            }
            return this;
        }

        public ConditionalPropertied AddHubCondition(Condition hubCondition)
        {
            if (_hubConditions == null)
            {
                _hubConditions = new Condition(Properties.New("HubConditions"));
            }
            _hubConditions.Add(hubCondition);
            return this;
        }

        public ConditionalPropertied RemoveHubCondition(Condition hubCondition)
        {
            _hubConditions?.Remove(hubCondition);
            return this;
        }

        /// <summary>
        /// Rebuilds all four cached fields from the current Properties, replacing earlier wrappers;
        /// a key with no stored set leaves its field null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _conditionals = Properties.Properties("Conditionals")?.ToPropertiedCollection<ConditionalPropertied>();
            _hostScript = Properties.Properties("HostScript")?.ToPropertiedCollection<ScriptSettingsPropertied>();
            _platformScript = Properties.Properties("PlatformScript")?.ToPropertiedCollection<ScriptSettingsPropertied>();
            // Properties("HubConditions") is read twice: once to test for null and once to build
            // the wrapper.
            _hubConditions = Properties.Properties("HubConditions") == null ? null : new Condition(Properties.Properties("HubConditions"));
        }

		/// <summary>
		/// Ensures all four collections exist, each over a new child set, so later code can add to
		/// them directly; collections that already exist are left as they are.
		/// </summary>
		void IBuild.Prepare()
        {
            if (_conditionals == null)
            {
                _conditionals = new PropertiedCollection<ConditionalPropertied>(Properties.New("Conditionals"));
            }
            if (_hostScript == null)
            {
                _hostScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New("HostScript"));
            }
            if (_platformScript == null)
            {
                _platformScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New("PlatformScript"));
            }
            if (_hubConditions == null)
            {
                _hubConditions = new Condition(Properties.New("HubConditions"));
            }
        }
    }
}
