/*
 * Defines a data constraint on an entity definition, with an optional name, failure message,
 * partition scope, condition and field list. The non-generic DataConstraint keeps scalar settings
 * under fixed keys. It holds the condition and fields in wrapper collections, created on first set
 * or rebuilt from stored children in onPropertiesSet. The generic DataConstraint<T> adds fluent
 * Name and PartitionScope setters that return T. That relies on a subclass naming itself as T,
 * e.g. UniqueDataConstraint : DataConstraint<UniqueDataConstraint>. Because `this as T` yields
 * null when the instance is not a T, T must be the runtime class for chaining to work.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.definition.dataconstraint
{
	public class DataConstraint<T> : DataConstraint
		where T : DataConstraint
	{
		public DataConstraint() : base("DataConstraint") { }
		protected DataConstraint(string constraintName) : base(constraintName) { }
		public DataConstraint(PropertyCollection properties) : base(properties) { }

		public T Name (string name)
		{
			Properties.String ("Name", name);

			return (this as T);
		}

		public T PartitionScope (PartitionScope scope)
		{
		    // Stored as an enum property and read back by the base getter, which defaults to
		    // Partition.
		    Properties.Enum("PartitionScope", scope);

            return (this as T);
        }
	}

    public class DataConstraint : Propertied
    {
        protected static class Names
        {
            /// <summary>
            /// Key names that match the string literals the accessors use.
            /// </summary>
            public const string DataConstraint = "DataConstraint";
            public const string Name = "Name";
            public const string OnFailedMessage = "OnFailedMessage";
            public const string PartitionScope = "PartitionScope";
            public const string ExcludeCurrentPartition = "ExcludeCurrentPartition";
            public const string Condition = "Condition";
            public const string FieldDefs = "FieldDefs";
            public const string EntityDef = "EntityDef";
        }
        /// <summary>
        /// Falls back to Partition when no scope is stored.
        /// </summary>
        public PartitionScope PartitionScope() 
            => Properties.EnumOrDefault<PartitionScope>("PartitionScope", 
                query.PartitionScope.Partition);

        /// <summary>
        /// Holds at most one condition when set through Condition(value), since setCondition clears
        /// before adding.
        /// </summary>
        private ConditionCollection _conditions;
        public condition.Condition Condition()
        {
            if (_conditions == null)
                return null;

            return _conditions.FirstOrDefault();
        }

        public string OnFailedMessage()
        {
            return Properties.String("OnFailedMessage");
        }

        public DataConstraint OnFailedMessage(string message)
        {
            Properties.String("OnFailedMessage", message);
            return this;
        }

        public bool ExcludeCurrentPartition()
        {
            // Reads false when the flag is absent.
            return Properties.BoolOrDefault("ExcludeCurrentPartition", false).Value;
        }

        public DataConstraint ExcludeCurrentPartition(bool excludeCurrentPartition)
        {
            Properties.Bool("ExcludeCurrentPartition", excludeCurrentPartition);
            return this;
        }

        public DataConstraint Condition(condition.Condition condition)
        {
            setCondition(condition);
            return this;
        }

        private void setCondition(condition.Condition condition)
        {
            // Creates the "Condition" child on first use, or empties the existing one.
            // Condition(null) therefore leaves an empty collection, and Condition() returns null.
            if (_conditions == null)
                _conditions = new ConditionCollection(Properties.New("Condition"));
            else
                _conditions.Clear();

            if (condition != null)
                _conditions.Add(condition);
        }
        
        [System.ComponentModel.Bindable (true)]
        [resourcebuilder.attribute.EntityDefEditor(true, true)]
        public string EntityDef ()
        {
            return Properties.String ("EntityDef");
        }

        public DataConstraint EntityDef (string entityDef)
        {
            Properties.String ("EntityDef", entityDef);
            return this;
        }

        public DataConstraint FieldDef(FieldDef fieldDef)
        {
            createFieldDefs();
            _fieldDefs.Add(fieldDef);
            return this;
        }

        private void createFieldDefs()
        {
            // Creates the "FieldDefs" child once, so repeated FieldDef calls append to one list.
            if (_fieldDefs == null)
                _fieldDefs = new FieldDefCollection(Properties.New("FieldDefs"));
        }

        public DataConstraint RemoveFieldDef (FieldDef fieldDef)
        {
            _fieldDefs?.Remove (fieldDef);
            return this;
        }

        public IOrdered<FieldDef> FieldDefs ()
        {
            // Returns the shared empty ordered set when no fields exist.
            return (IOrdered<FieldDef>) _fieldDefs ?? OrderedHelper<FieldDef>.Empty;
        }

        public DataConstraint()
			: base("DataConstraint") { }

		public DataConstraint(string name)
			:base (name) { }

		public DataConstraint(PropertyCollection properties)
			: base(properties) { }

        private FieldDefCollection _fieldDefs;

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            // Rebuilds the field and condition wrappers from loaded data; when a child is absent,
            // its field keeps its prior value.
            var fieldDefsProperties = Properties.Properties("FieldDefs");
            if (fieldDefsProperties != null)
                _fieldDefs = new FieldDefCollection(fieldDefsProperties);

            var conditionProperties = Properties.Properties("Condition");
            if (conditionProperties != null)
                _conditions = new ConditionCollection(conditionProperties);
        }
    }
}
