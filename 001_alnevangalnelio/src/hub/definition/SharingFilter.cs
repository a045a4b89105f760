/*
 * Represents one filter of a sharing: a name, a label and a condition, all kept in Properties. The
 * condition lives in a ConditionCollection that setCondition creates on first use or clears before
 * adding, so the setter leaves at most one condition and Condition() returns the first.
 * onPropertiesSet rebuilds that collection from a stored Condition child. IBuild.Prepare creates
 * it empty when none exists yet.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;


namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Represents a filter of a Sharing.
    /// </summary>
    public class SharingFilter : Propertied, IBuild
    {
        private ConditionCollection? _conditions;

        /// <summary>
        /// Gets the display label of this SharingFilter.
        /// </summary>
        [Bindable(true)]
        public string? Label()
        {
            return Properties.String(Names.Label);
        }

        public SharingFilter Label(string? label)
        {
            Properties.String(Names.Label, label);

            return this;
        }

        /// <summary>
        /// Read-only alias of Label(), so it yields null when no label is set.
        /// </summary>
        public string DisplayLabel => Label();

        /// <summary>
        /// Gets the name of this SharingFilter.
        /// </summary>
        [Bindable(true)]
        public string? Name()
        {
            return Properties.String(Names.Name);
        }

        public SharingFilter Name(string? name)
        {
            Properties.String(Names.Name, name);

            return this;
        }

        /// <summary>
        /// Gets the Condition of this SharingFilter.
        /// </summary>
        public Condition? Condition()
        {
            // The local copy keeps the null check and FirstOrDefault on the same collection.
            var conditions = _conditions;
            if (conditions == null)
                return null;

            return conditions.FirstOrDefault();
        }

        public SharingFilter Condition(Condition? condition)
        {
            setCondition(condition);

            return this;
        }

        private void setCondition(Condition? condition)
        {
            // Replaces rather than appends, so Condition(a) then Condition(b) leaves only b.
            // Passing null leaves the collection present but empty, and Condition() then returns
            // null.
            if (_conditions == null)
                _conditions = new ConditionCollection(Properties.New(Names.Condition));
            else
                _conditions.Clear();

            if (condition != null)
                _conditions.Add(condition);
        }

        /// <summary>
        /// Creates an instance of SharingFilter.
        /// </summary>
        public SharingFilter()
            : base(nameof(SharingFilter))
        {
        }

        public SharingFilter(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Called when properties set.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Restores the condition wrapper for filters built from existing properties; an absent
            // child leaves the field unchanged.
            PropertyCollection conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
                _conditions = new ConditionCollection(conditions);
        }

        private void createConditions()
        {
            // Unlike setCondition, this never clears an existing collection, so Prepare keeps any
            // condition already set.
            if (_conditions == null)
                _conditions = new ConditionCollection(Properties.New(Names.Condition));
        }

        void IBuild.Prepare()
        {
            createConditions();
        }

        private static class Names
        {
            public const string SharingFilter = "SharingFilter";
            public const string Condition = "Condition";
            public const string Name = "Name";
            public const string Label = "Label";
        }
    }
}
