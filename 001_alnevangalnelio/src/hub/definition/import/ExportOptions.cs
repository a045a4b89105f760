/*
 * Options for an export: the name of an entity definition, an ordered list of sorts and a single
 * filter condition, all kept in one PropertyCollection. Sorts and the condition live in nested
 * Sorts and Condition nodes behind typed collections. Each collection is created on its first
 * write or rebuilt in onPropertiesSet from a node that is already stored. Removing or clearing
 * before anything was added does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.query.sort;

namespace alnevan.galnelio.hub.definition.import
{
	public class ExportOptions : Propertied
	{
		private SortCollection _sorts;
		private ConditionCollection _conditions;

		public ExportOptions()
			: base("ExportOptions")
		{
		}

		public ExportOptions(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Copy constructor that chains to the PropertyCollection constructor with a new collection
		/// built from the source options' properties.
		/// </summary>
		public ExportOptions(ExportOptions options) : this(new PropertyCollection(options.Properties))
		{
		}
		
		public string EntityDef()
		{
			return Properties.String("EntityDef");
		}
		public ExportOptions EntityDef(string entityDef)
		{
			Properties.String("EntityDef", entityDef);
			return this;
		}

		public IOrdered<Sort> Sorts()
		{
			// The cast gives both operands of ?? the IOrdered<Sort> type; without sorts an empty
			// ordered set is returned instead of null.
			return (IOrdered<Sort>)_sorts ?? OrderedHelper<Sort>.Empty;
		}
		public ExportOptions Sorts(IOrdered<Sort> sorts)
		{
			// Appends each given sort after those already held; it does not replace them.
			foreach (var sort in sorts)
			{
				addSort(sort);
			}
			return this;
		}
		public ExportOptions Sort(Sort sort)
		{
			addSort(sort);
			return this;
		}
		public ExportOptions RemoveSort(Sort sort)
		{
			if(_sorts!=null)
                _sorts.Remove(sort);
		    return this;
		}
        public ExportOptions ClearSorts()
        {
            if (_sorts != null)
                _sorts.Clear();
            return this;
        }
        public ExportOptions ClearConditions()
        {
            if (_conditions != null)
                _conditions.Clear();
            return this;
        }

		private void addSort(Sort sort)
		{
			createSorts();
			_sorts.Add(sort);
		}
		protected void createSorts()
		{
			if (_sorts == null)
			{
				_sorts = new SortCollection(Properties.New("Sorts"));
			}
		}
		
		public Condition Condition()
		{
			// setCondition keeps at most one entry, so the first entry is the condition; null when
			// none has been set.
			return _conditions == null ? null : _conditions.FirstOrDefault();
		}
		public ExportOptions Condition(Condition condition)
		{
			setCondition(condition);
			return this;
		}
		private void setCondition(Condition condition)
		{
			if (_conditions == null)
			{
				_conditions = new ConditionCollection(Properties.New("Condition"));
			}
			else
			{
				// Clearing before adding keeps at most one condition, and passing null leaves the
				// collection empty, which removes the condition.
				_conditions.Clear();
			}
			if (condition != null)
			{
				_conditions.Add(condition);
			}
		}
		
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			var sortsProperties = Properties.Properties("Sorts");
			if (sortsProperties != null)
			{
				_sorts = new SortCollection(sortsProperties);
			}
			
			var conditionProperties = Properties.Properties("Condition");
			if (conditionProperties != null)
			{
				_conditions = new ConditionCollection(conditionProperties);
			}
		}
	}
}
