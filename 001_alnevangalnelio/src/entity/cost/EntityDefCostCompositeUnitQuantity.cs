/*
 * A cost unit that carries only a name and a label, in a node named UnitQuantity; it is the
 * quantity kind among the three unit types EntityDefCostCompositeUnits can create.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.entity.cost
{
    public class EntityDefCostCompositeUnitQuantity : Propertied, IEntityDefCostCompositeUnit
    {
        #region Public Methods

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public EntityDefCostCompositeUnitQuantity Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public EntityDefCostCompositeUnitQuantity Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        #endregion Public Methods

        #region IEntityDefCostCompositeUnit Members

        /// <summary>
        /// Same rule as the plain unit: each non-null Name or Label is swapped for the tokenizer's
        /// result, and null ones are skipped so the tokenizer never receives null.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            if (Name() != null)
            {
                Name(tokenizer(Name()));
            }
            if (Label() != null)
            {
                Label(tokenizer(Label()));
            }
        }

        #endregion IEntityDefCostCompositeUnit Members

        #region Constructors

        /// <summary>
        /// New instances start a node named UnitQuantity, the name that the factory in
        /// EntityDefCostCompositeUnits maps back to this class.
        /// </summary>
        public EntityDefCostCompositeUnitQuantity() : base(Names.UnitQuantity)
        {
        }

        public EntityDefCostCompositeUnitQuantity(PropertyCollection properties) : base(properties)
        {
        }

        #endregion Constructors

        #region Private

        /// <summary>
        /// Internal so the collection factory can compare node names with UnitQuantity.
        /// </summary>
        internal static class Names
        {
            public const string UnitQuantity = "UnitQuantity";
            public const string Name = "Name";
            public const string Label = "Label";
        }

        #endregion Private
    }
}
