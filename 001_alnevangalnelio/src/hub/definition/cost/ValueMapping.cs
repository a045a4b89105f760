/*
 * Defines a value mapping with Source, Target and Operation strings plus an optional source and
 * target condition, and a collection type that wraps every child node as a ValueMapping. Each
 * condition lives in its own ConditionCollection child node but is used as a single slot: the
 * setter replaces the contents and the getter returns the first element.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.cost
{
	public class ValueMappings : PropertiedCollection<ValueMapping>
	{
		public ValueMappings(string collectionName)
			: base(collectionName, createValueMapping)
		{
		}

		public ValueMappings(PropertyCollection properties)
			: base(properties, createValueMapping)
		{
		}

		static ValueMapping createValueMapping(PropertyCollection properties)
			=> new ValueMapping(properties);
	}

	[Bindable(true)]
	public class ValueMapping : Propertied
	{
		/// <summary>
		/// Null until the matching setter runs or onPropertiesSet finds the node; a loaded node may
		/// hold several conditions, of which only the first is returned.
		/// </summary>
		ConditionCollection _sourceCondition;
		ConditionCollection _targetCondition;

		public ValueMapping() : base(Names.ValueMapping)
		{
		}

		public ValueMapping(PropertyCollection properties)
			: base(properties)
		{
		}

		[Bindable(true)]
		public string Source()
			=> Properties.String(Names.Source);

		public ValueMapping Source(string name)
		{
			Properties.String(Names.Source, name);
			return this;
		}

		[Bindable(true)]
		public string Target()
			=> Properties.String(Names.Target);

		public ValueMapping Target(string name)
		{
			Properties.String(Names.Target, name);
			return this;
		}

		[Bindable(true)]
		public string Operation()
			=> Properties.String(Names.Operation);

		public ValueMapping Operation(string name)
		{
			Properties.String(Names.Operation, name);
			return this;
		}

		[Bindable(true)]
		public condition.Condition SourceCondition()
			=> _sourceCondition?.FirstOrDefault();

		public ValueMapping SourceCondition(condition.Condition condition)
		{
			// Example: SourceCondition(c1) then SourceCondition(c2) leaves only c2;
			// SourceCondition(null) empties the slot, and on a fresh mapping it still creates an
			// empty SourceCondition node.
			if (_sourceCondition == null) _sourceCondition =
				new ConditionCollection(Properties.New(Names.SourceCondition));
			else
				_sourceCondition.Clear();

			if (condition != null) _sourceCondition.Add(condition);
			return this;
		}

		[Bindable(true)]
		public condition.Condition TargetCondition()
			=> _targetCondition?.FirstOrDefault();

		public ValueMapping TargetCondition(condition.Condition condition)
		{
			// Same single-slot rules as SourceCondition, under the TargetCondition node.
			if (_targetCondition == null) _targetCondition =
				new ConditionCollection(Properties.New(Names.TargetCondition));
			else
				_targetCondition.Clear();

			if (condition != null) _targetCondition.Add(condition);
			return this;
		}

		/// <summary>
		/// A missing node keeps the current condition field instead of clearing it.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var sc = Properties.Properties(Names.SourceCondition);
			if (sc != null) _sourceCondition = new ConditionCollection(sc);
			var tc = Properties.Properties(Names.TargetCondition);
			if (tc != null) _targetCondition = new ConditionCollection(tc);
		}

		static class Names
		{
			public const string ValueMapping = "ValueMapping";
			public const string Source = "Source";
			public const string Target = "Target";
			public const string Operation = "Operation";
			public const string SourceCondition = "SourceCondition";
			public const string TargetCondition = "TargetCondition";
		}
	}
}
