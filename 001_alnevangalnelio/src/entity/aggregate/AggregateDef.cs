/*
 * Describes aggregate definitions and the info that carries one, with every value kept in the
 * object's property collection. Getters read a named property and setters write it and return the
 * object, so calls can be chained. AggregateDefCollection rebuilds the right AggregateDef subclass
 * from a stored child by matching its property name. AggregateInfo holds at most one definition,
 * through a lazily created collection that onPropertiesSet restores when loading.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.entity.aggregate
{
    /// <summary>
    /// Concrete subclasses name themselves "Sum", "Count", "Max" or "Min", which is the name
    /// createAggregate matches.
    /// </summary>
    public abstract class AggregateDef : Propertied
    {
        private static class Names
        {
            public const string Aggregate = "Aggregate";
            public const string Direction = "Direction";
            public const string Path = "Path";
        }

        public abstract AggregateType AggregateType { get; }

        public AggregateDirection Direction()
        {
            // If no Direction property has been stored, this returns AggregateDirection.Default.
            return Properties.EnumOrDefault(Names.Direction, AggregateDirection.Default);
        }
        public AggregateDef Direction(AggregateDirection direction)
        {
            Properties.Enum(Names.Direction, direction);
            return this;
        }

		public string Path()
		{
			return Properties.String(Names.Path);
		}
		public AggregateDef Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

        public AggregateDef(string name) : base(name)
		{
		}
        public AggregateDef(PropertyCollection properties) : base(properties)
        {
        }
    }

    public class AggregateDefCollection : PropertiedCollection<AggregateDef>
    {
        public AggregateDefCollection(string name) : base(name, createAggregate)
		{
		}
        public AggregateDefCollection(PropertyCollection properties) : base(properties, createAggregate) { }

		/// <summary>
		/// Maps a stored child's property name back to its subclass; for example, a child named
		/// "Max" becomes a MaxDef. Any other name gives null.
		/// </summary>
		private static AggregateDef createAggregate(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case SumDef.Names.Sum: return new SumDef(properties);
				case CountDef.Names.Count: return new CountDef(properties);
                case MaxDef.Names.Max: return new MaxDef(properties);
                case MinDef.Names.Min: return new MinDef(properties);

                default: return null;
            }
		}
    }

    public class AggregateInfo : Propertied
    {
        private static class Names
        {
            public const string AggregateInfo = "AggregateInfo";
            public const string AggregateDef = "AggregateDef";
            public const string Attribute = "Attribute";
            public const string DataType = "DataType";
            public const string EntityDef = "EntityDef";
        }

        /// <summary>
        /// Stays null until the first non-null definition is set or one is loaded in
        /// onPropertiesSet.
        /// </summary>
        protected AggregateDefCollection _aggregateDef;
        public AggregateDef AggregateDef()
        {
            // Returns null both when the collection was never created and when it is empty.
            return _aggregateDef?.FirstOrDefault();
        }
        public AggregateInfo AggregateDef(AggregateDef aggregateDef)
        {
            // Clearing first keeps at most one definition through this setter, and passing null
            // leaves an empty collection.
            _aggregateDef?.Clear();
            if (aggregateDef != null)
            {
                if (_aggregateDef == null)
                {
                    // The collection is created only on the first non-null assignment, under the
                    // "AggregateDef" child name that onPropertiesSet looks up.
                    _aggregateDef = new AggregateDefCollection(Properties.New(Names.AggregateDef));
                }
                _aggregateDef.Add(aggregateDef);
            }
            return this;
        }

        public string Attribute()
        {
            return Properties.String(Names.Attribute);
        }
        public AggregateInfo Attribute(string attribute)
        {
            Properties.String(Names.Attribute, attribute);
            return this;
        }

		public EntityAttributeDataType DataType()
		{
			return Properties.EnumOrDefault(Names.DataType, EntityAttributeDataType.Default);
		}
		public AggregateInfo DataType(EntityAttributeDataType dataType)
		{
			Properties.Enum(Names.DataType, dataType);
			return this;
		}

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }
        public AggregateInfo EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public AggregateInfo() : base(Names.AggregateInfo)
		{
		}
        public AggregateInfo(PropertyCollection properties) : base(properties)
        {
        }
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Aggregate Def
            var pc = Properties.Properties(Names.AggregateDef);
            if (pc != null)
            {
                _aggregateDef = new AggregateDefCollection(pc);
            }
        }
    }
}
