/*
 * Wraps a cost definition node: an optional edit block plus ordered status and value mappings,
 * each stored as a named child node and cached in a field that onPropertiesSet rebuilds.
 * ObservedPaths walks the source and target conditions of every value mapping and gathers the
 * paths of their data conditions, descending through collection conditions via GetPaths.
 * IBuild.Prepare forces both mapping lists into existence.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.cost
{
	[Bindable(true)]
	public class Cost : Propertied, IBuild
	{
		CostEdit _edit;
		StatusMappings _statusMappings;
		ValueMappings _valueMappings;
		/// <summary>
		/// Filled on the first ObservedPaths call and never reset, so mappings or conditions
		/// changed afterwards are not reflected.
		/// </summary>
		private List<string> _observedPaths;

		[Bindable(true)]
		public CostEdit Edit()
			=> _edit;

		public Cost Edit(CostEdit edit)
		{
			Properties.Properties(Names.Edit, edit?.Properties);
			_edit = edit;
			return this;
		}

		public Cost() : base(Names.Cost)
		{
		}

		public Cost(PropertyCollection properties)
			: base(properties)
		{
		}

		[Bindable(true)]
		public IOrdered<StatusMapping> StatusMappings()
			=> _statusMappings ?? OrderedHelper<StatusMapping>.Empty;

		public Cost StatusMapping(StatusMapping statusMapping)
		{
			createStatusMappings();
			_statusMappings.Add(statusMapping);
			return this;
		}

		void createStatusMappings()
		{
			if (_statusMappings == null) _statusMappings =
				new StatusMappings(Properties.New(Names.StatusMappings));
		}

		[Bindable(true)]
		public IOrdered<ValueMapping> ValueMappings()
			=> _valueMappings ?? OrderedHelper<ValueMapping>.Empty;

		public Cost ValueMappings(ValueMapping valueMapping)
		{
			createValueMappings();
			_valueMappings.Add(valueMapping);
			return this;
		}

		void createValueMappings()
		{
			if (_valueMappings == null) _valueMappings =
				new ValueMappings(Properties.New(Names.ValueMappings));
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var edit = Properties.Properties(Names.Edit);
			if (edit != null) _edit = new CostEdit(edit);

			var statusMappings = Properties.Properties(Names.StatusMappings);
			if (statusMappings != null) _statusMappings = new StatusMappings(statusMappings);

			var valueMappings = Properties.Properties(Names.ValueMappings);
			if (valueMappings != null) _valueMappings = new ValueMappings(valueMappings);
		}

		[Bindable(false)]
		public List<string> ObservedPaths()
		{
			if (_observedPaths == null)
			{
				// Each value mapping contributes zero, one or two conditions, null ones skipped.
				var conditions = ValueMappings()
					.SelectMany(vm =>
					{
						var sc = new List<condition.Condition>();

						var a = vm.SourceCondition();
						var b = vm.TargetCondition();

						if (a != null) sc.Add(a);
						if (b != null) sc.Add(b);
						return sc;
					});

				var paths = new List<string>();
				foreach (condition.Condition cond in conditions)
				{
					paths.AddRange(GetPaths(cond));
				}

				// Example: a source condition with path A and a target collection condition
				// holding paths A and B give A, A, B from GetPaths and two entries, A and B, after
				// Distinct. The cached list instance itself is returned to callers.
				_observedPaths = paths
					.Distinct()
					.ToList();
			}

			return _observedPaths;
		}

		/// <summary>
		/// Recurses through collection conditions; a condition that is neither a DataCondition nor
		/// an ICollectionCondition contributes no paths.
		/// </summary>
		public IEnumerable<string> GetPaths(condition.Condition condition)
		{
			if (condition is DataCondition)
			{
				yield return (condition as DataCondition).Path();
			}

			else if (condition is ICollectionCondition)
			{
				foreach (condition.Condition item in condition)
				{
					foreach (string path in GetPaths(item))
					{
						yield return path;
					}
				}
			}
		}

		/// <summary>
		/// Creates the StatusMappings and ValueMappings nodes even when no mapping was added;
		/// reachable only through the IBuild interface.
		/// </summary>
		void IBuild.Prepare()
		{
			createStatusMappings();
			createValueMappings();
		}

		static class Names
		{
			public const string Cost = "Cost";
			public const string Edit = "Edit";
			public const string StatusMappings = "StatusMappings";
			public const string ValueMappings = "ValueMappings";
		}
	}
}
