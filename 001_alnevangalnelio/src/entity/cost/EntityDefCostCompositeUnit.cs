/*
 * One named cost unit with a label, an optional sequence number and an optional include-in-total
 * flag, all kept in a property node named Unit. It is one of three IEntityDefCostCompositeUnit
 * kinds that EntityDefCostCompositeUnits creates from a node's name, and Culturize lets a caller
 * replace its text through a tokenizer.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.entity.cost
{
    public class EntityDefCostCompositeUnit : Propertied, IEntityDefCostCompositeUnit
    {
        #region Public Methods

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public EntityDefCostCompositeUnit Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public EntityDefCostCompositeUnit Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public int? Sequence()
        {
            return Properties.IntOrDefault(Names.Sequence);
        }

        public EntityDefCostCompositeUnit Sequence(int? sequence)
        {
            Properties.Int(Names.Sequence, sequence);
            return this;
        }

        public bool? IncludeInTotal()
        {
            return Properties.BoolOrDefault(Names.IncludeInTotal);
        }

        public EntityDefCostCompositeUnit IncludeInTotal(bool? includeInTotal)
        {
            Properties.Bool(Names.IncludeInTotal, includeInTotal);
            return this;
        }

        #endregion Public Methods

        #region IEntityDefCostCompositeUnit Members

        /// <summary>
        /// Replaces Name and Label with the tokenizer's result for each one that is set, and skips
        /// null ones so the tokenizer never receives null. For example, a tokenizer s =&gt; "[" + s
        /// + "]" turns Label "Hours" into "[Hours]". Sequence and IncludeInTotal are not passed
        /// through it.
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

        public EntityDefCostCompositeUnit() : base(Names.Unit)
        {
        }

        public EntityDefCostCompositeUnit(PropertyCollection properties) : base(properties)
        {
        }

        #endregion Constructors

        #region Private

        /// <summary>
        /// Internal so EntityDefCostCompositeUnits can match a node's name against Unit when
        /// choosing which class to create.
        /// </summary>
        internal static class Names
        {
            public const string Unit = "Unit";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string Sequence = "Sequence";
            public const string IncludeInTotal = "IncludeInTotal";
        }

        #endregion Private
    }
}
