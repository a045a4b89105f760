/*
 * Base for items fields that compute an aggregate. Subclasses supply the AggregateType and root
 * key, and this class keeps a single optional where condition in a nested "Where" collection that
 * onPropertiesSet rebuilds after load.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
	public abstract class AggregateItemsField<T> : ItemsField<T> where T : AggregateItemsField<T>, IItemsField
	{
		public abstract AggregateType AggregateType { get; }

		protected ConditionCollection? _where;

		[System.ComponentModel.Bindable(true)]
		public Condition? Where() => _where?.FirstOrDefault();

		/// <summary>
		/// Replaces rather than appends: existing conditions are cleared first, so only the latest
		/// non-null condition remains, and null just clears them.
		/// </summary>
		public T Where(Condition? where)
		{
			_where?.Clear();

			if (where != null)
			{
				if (_where == null)
				{
					_where = new ConditionCollection(Properties.New(Names.Where)!);
				}

				_where.Add(where);
			}

			return (this as T)!;
		}

		public AggregateItemsField(string name) : base(name)
		{
		}
		
		public AggregateItemsField(PropertyCollection properties) : base(properties)
		{
		}
		
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			
			var wherePropertyCollection = Properties.Properties(Names.Where);
			if (wherePropertyCollection != null)
			{
				_where = new ConditionCollection(wherePropertyCollection);
			}
		}

		private static class Names
		{
			public const string Aggregate = "Aggregate";
			public const string Where = "Where";
		}
	}
}
