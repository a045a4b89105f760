/*
 * A property-backed form of a parameter that keeps each field under its own key in the inherited
 * property set rather than in fields, with each getter paired to a chaining setter of the same
 * name. Typed getters pass default(DateTime), ComparisonType.Default and false as fallbacks to the
 * property set's OrDefault readers. The conditions live in a nested "Conditional" property set
 * wrapped by a PropertiedCollection. It is created on demand when conditions are added, rebuilt by
 * onPropertiesSet when properties are loaded, and created empty by IBuild.Prepare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using alnevan.generators;
using alnevan.galnelio.collection;
using alnevan.galnelio.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.parameter
{
    [DataContract]
    [StringProperty("Name")]
    [StringProperty("DefaultValue")]
    [StringProperty("Value")]
    [Property<DateTime>("ValueDateTime")]
    [Property<ComparisonType>("ComparisonType")]
    [BoolProperty("IsTransient")]
    [Property<PropertiedCollection<ConditionalPropertied>>("Conditional")]
    [Bindable(true)]
    public class ParameterPropertied : Propertied, alnevan.galnelio.resourcebuilder.IBuild
    {
        /// <summary>
        /// Null until a condition is added, properties with a Conditional set are loaded, or
        /// Prepare runs. Conditional() returns a shared empty list while it is null.
        /// </summary>
        private PropertiedCollection<ConditionalPropertied> _conditional;

        public ParameterPropertied() : base("ParameterPropertied")
        { }

        public ParameterPropertied(PropertyCollection properties) : base(properties)
        { }

        [Bindable(true)]
        public string Name() =>
            Properties.String("Name");
        public ParameterPropertied Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string DefaultValue() =>
            Properties.String("DefaultValue");
        public ParameterPropertied DefaultValue(string defaultValue)
        {
            Properties.String("DefaultValue", defaultValue);
            return this;
        }

        [Bindable(true)]
        public string Value() =>
            Properties.String("Value");
        public ParameterPropertied Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }

        [Bindable(true)]
        public DateTime ValueDateTime() =>
            Properties.DateTimeOrDefault("ValueDateTime", default(DateTime)).Value;
        public ParameterPropertied ValueDateTime(DateTime valueDateTime)
        {
            Properties.DateTime("ValueDateTime", valueDateTime);
            return this;
        }

        [Bindable(true)]
        public ComparisonType ComparisonType() =>
            Properties.EnumOrDefault("ComparisonType", alnevan.galnelio.condition.ComparisonType.Default);
        public ParameterPropertied ComparisonType(ComparisonType comparisonType)
        {
            Properties.Enum<ComparisonType>("ComparisonType", comparisonType);
            return this;
        }

        [Bindable(true)]
        public bool IsTransient() =>
            Properties.BoolOrDefault("IsTransient", false).Value;
        public ParameterPropertied IsTransient(bool isTransient)
        {
            Properties.Bool("IsTransient", isTransient);
            return this;
        }

        [Bindable(true)]
        public IOrdered<ConditionalPropertied> Conditional() =>
            _conditional ?? OrderedHelper<ConditionalPropertied>.Empty;
        public ParameterPropertied Conditional(IEnumerable<ConditionalPropertied> conditional)
        {
            // A null or empty argument leaves everything untouched, so no empty Conditional
            // property set is created.
            if (conditional?.Any() ?? false)
            {
                if (_conditional == null)
                {
                    _conditional = new PropertiedCollection<ConditionalPropertied>(Properties.New("Conditional"));
                }
                _conditional.AddRange(conditional);
            }
            return this;
        }
        public ParameterPropertied AddConditional(ConditionalPropertied conditional)
        {
            if (_conditional == null)
            {
                _conditional = new PropertiedCollection<ConditionalPropertied>(Properties.New("Conditional"));
            }
            _conditional.Add(conditional);
            return this;
        }
        public ParameterPropertied RemoveConditional(ConditionalPropertied conditional)
        {
            // Does nothing when no conditions exist yet.
            _conditional?.Remove(conditional);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Replaces any previous collection. If the new properties have no Conditional set,
            // _conditional resets to null, and any conditions added to this object before are no
            // longer reachable through it.
            _conditional = Properties.Properties("Conditional")?
                .ToPropertiedCollection<ConditionalPropertied>(null);
        }

        void alnevan.galnelio.resourcebuilder.IBuild.Prepare()
        {
            // Makes sure a Conditional property set exists before building, even when there are no
            // conditions; unlike the setters, it creates an empty one.
            if (_conditional == null)
            {
                _conditional = new PropertiedCollection<ConditionalPropertied>(Properties.New("Conditional"));
            }
         }
    }
}
