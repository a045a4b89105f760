/*
 * Calculation is a named definition whose scalar settings (name, data type, what it applies to)
 * are read and written through fluent getter/setter pairs on its property collection. Its ordered
 * list of directives is wrapped in a DirectiveCollection backed by a "Directives" child entry.
 * That wrapper is created on the first Directive call or by IBuild.Prepare, and rebuilt from
 * stored properties in onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.app.calculation
{
    [Bindable(true)]
    public class Calculation : Propertied, IDirectiveContainer, IBuild
    {
        /// <summary>
        /// Stays null until a directive is added, Prepare runs, or loaded properties contain a
        /// "Directives" entry, so readers go through Directives() rather than this field.
        /// </summary>
        DirectiveCollection _directives;

        public Calculation() : base("Calculation")
        {
        }

        public Calculation(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public Calculation Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public EntityAttributeDataType DataType()
        {
            // Falls back to EntityAttributeDataType.Default when no "DataType" value is stored, so
            // callers always get an enum value.
            return Properties.EnumOrDefault("DataType", EntityAttributeDataType.Default);
        }

        public Calculation DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum("DataType", dataType);
            return this;
        }

        [Bindable(true)]
        public CalculationAppliesTo AppliesTo()
        {
            return Properties.EnumOrDefault("AppliesTo", CalculationAppliesTo.Default);
        }

        public Calculation AppliesTo(CalculationAppliesTo appliesTo)
        {
            Properties.Enum("AppliesTo", appliesTo);
            return this;
        }

        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<Directive> Directives()
        {
            // Substitutes the shared empty list for a missing collection, so callers can iterate
            // without a null check.
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        public Calculation Directive(Directive directive)
        {
            // The collection must exist before Add, so the first directive also creates the
            // "Directives" child entry.
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            // The null guard keeps an existing collection and its directives; creating a new
            // "Directives" child on every call would replace them with an empty one.
            if (_directives == null)
            { _directives = new DirectiveCollection(Properties.New("Directives")); }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rewraps a stored "Directives" entry after properties are loaded; when no entry
            // exists the field keeps whatever it held before.
            var directives = Properties.Properties("Directives");
            if (directives != null) { _directives = new DirectiveCollection(directives); }
        }

        /// <summary>
        /// Forces the directive collection to exist, so after Prepare the "Directives" child entry
        /// is present even with no directives added.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }
    }

}
