/*
 * A selectable cost unit: a label, a value label, a select path and a nested list of composite
 * units, kept under a child node named Units inside its own UnitSelect node. The nested list is
 * created by the first CompositeUnit call or rebuilt from an existing Units node in
 * onPropertiesSet. Culturize passes the tokenizer to every nested unit, so a whole tree of units
 * is translated in one call.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.entity.cost
{
    public class EntityDefCostCompositeUnitSelect : Propertied, IEntityDefCostCompositeUnit
    {
        #region Public Methods

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public EntityDefCostCompositeUnitSelect Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string ValueLabel()
        {
            return Properties.String(Names.ValueLabel);
        }

        public EntityDefCostCompositeUnitSelect ValueLabel(string valueLabel)
        {
            Properties.String(Names.ValueLabel, valueLabel);
            return this;
        }

        public IOrdered<IEntityDefCostCompositeUnit> CompositeUnits()
        {
            // Returns the shared empty list until a unit is added or a Units node is loaded.
            IOrdered<IEntityDefCostCompositeUnit> units = _compositeUnits;
            return units ?? OrderedHelper<IEntityDefCostCompositeUnit>.Empty;
        }

        /// <summary>
        /// Accepts only plain units, although the nested list can hold any
        /// IEntityDefCostCompositeUnit that the collection factory builds from loaded nodes.
        /// </summary>
        public EntityDefCostCompositeUnitSelect CompositeUnit(EntityDefCostCompositeUnit compositeUnit)
        {
            // The Units node is made on the first add only; later adds reuse it.
            if (_compositeUnits == null)
                _compositeUnits = new EntityDefCostCompositeUnits(Properties.New(Names.Units));
            _compositeUnits.Add(compositeUnit);
            return this;
        }

        public string SelectPath()
        {
            return Properties.String(Names.SelectPath);
        }

        public EntityDefCostCompositeUnitSelect SelectPath(string selectPath)
        {
            Properties.String(Names.SelectPath, selectPath);
            return this;
        }

        #endregion Public Methods

        #region IEntityDefCostCompositeUnit

        /// <summary>
        /// Rewrites Label and ValueLabel when they are set, then each nested unit; a nested
        /// UnitSelect recurses the same way. SelectPath is left as stored.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            if (Label() != null)
            {
                Label(tokenizer(Label()));
            }
            if (ValueLabel() != null)
            {
                ValueLabel(tokenizer(ValueLabel()));
            }
            foreach (var unit in CompositeUnits())
            {
                unit.Culturize(tokenizer);
            }
        }

        #endregion IEntityDefCostCompositeUnit

        #region Constructors

        public EntityDefCostCompositeUnitSelect() : base(Names.UnitSelect)
        {
        }

        public EntityDefCostCompositeUnitSelect(PropertyCollection properties) : base(properties)
        {
        }

        #endregion Constructors

        #region Overrides of Propertied

        /// <summary>
        /// Rewraps an existing Units node after the property tree is replaced; an absent node clears
        /// the current field.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection properties = Properties.Properties(Names.Units);
            if (properties != null)
            {
                _compositeUnits = new EntityDefCostCompositeUnits(properties);
            }
            else
            {
                _compositeUnits = null;
            }
        }

        #endregion Overrides of Propertied

        #region Private

        /// <summary>
        /// Internal so EntityDefCostCompositeUnits can match UnitSelect when choosing which class
        /// to create.
        /// </summary>
        internal static class Names
        {
            public const string UnitSelect = "UnitSelect";
            public const string Units = "Units";
            public const string SelectPath = "SelectPath";
            public const string Label = "Label";
            public const string ValueLabel = "ValueLabel";
        }

        #endregion Private

        #region Fields

        private EntityDefCostCompositeUnits _compositeUnits;

        #endregion Fields
    }
}
