/*
 * Log data source definition holding ordered expressions, groupings and series groupings, each
 * backed by a child node that is created on first add and rebuilt by onPropertiesSet. GetGroupings
 * and GetSeriesGroupings give callers a new collection filled from the current lists, and
 * Condition returns null.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.feed;
using alnevan.galnelio.hub.definition.feed.expression;
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.property;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data
{
	public class LogGroupingDataSourceDef : LogDataSourceDef, IGroupDef, IIncludeChildPartitions
	{
		PropertiedCollection<Expression> _expressions;
		GroupingCollection _groupings;

		GroupingCollection _seriesGroupings;

		public LogGroupingDataSourceDef Expression(Expression expression)
		{
			createExpressions();
			_expressions.Add(expression);
			return this;
		}

		public IOrdered<Expression> Expressions()
			=> _expressions ?? OrderedHelper<Expression>.Empty;

		public LogGroupingDataSourceDef RemoveExpression(Expression expression)
		{
			_expressions?.Remove(expression);
			return this;
		}

		void createExpressions()
		{
			if (_expressions == null)
				_expressions = new PropertiedCollection<Expression>(Properties.New("Expressions"));
		}

		/// <summary>
		/// False both when no series grouping was ever added and when every one was removed.
		/// </summary>
		public bool HasSeriesGroupings()
		{
			return _seriesGroupings?.Any() ?? false;
		}

		[Bindable(true)]
		public IOrdered<Grouping> SeriesGroupings()
			=> _seriesGroupings ?? OrderedHelper<Grouping>.Empty;

		public LogGroupingDataSourceDef SeriesGrouping(Grouping seriesGrouping)
		{
			createSeriesGroupings();
			_seriesGroupings.Add(seriesGrouping);
			return this;
		}

		public LogGroupingDataSourceDef RemoveSeriesGrouping(Grouping seriesGrouping)
		{
			_seriesGroupings?.Remove(seriesGrouping);
			return this;
		}

		void createSeriesGroupings()
		{
			if (_seriesGroupings == null)
				_seriesGroupings = new GroupingCollection(Properties.New("SeriesGroupings"));
		}

		[Bindable(true)]
		public IOrdered<Grouping> Groupings()
			=> _groupings ?? OrderedHelper<Grouping>.Empty;

		public LogGroupingDataSourceDef Grouping(Grouping grouping)
		{
			createGroupings();
			_groupings.Add(grouping);
			return this;
		}

		public LogGroupingDataSourceDef RemoveGrouping(Grouping grouping)
		{
			_groupings?.Remove(grouping);
			return this;
		}

		void createGroupings()
		{
			if (_groupings == null)
				_groupings = new GroupingCollection(Properties.New("Groupings"));
		}

		/// <summary>
		/// LogGrouping is the key WidgetDataSourceDefFactory uses to rebuild this type.
		/// </summary>
		public LogGroupingDataSourceDef() : base("LogGrouping")
		{
		}

		public LogGroupingDataSourceDef(PropertyCollection properties)
			: base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			// Unlike the two grouping fields, this assignment is unconditional, so the field
			// becomes null when no Expressions node exists. Loaded expressions are built through
			// ExpressionFactory.Create, while createExpressions uses the plain collection
			// constructor.
			_expressions = Properties.Properties("Expressions")?
				.ToPropertiedCollection(ExpressionFactory.Create);

			var groupings = Properties.Properties("Groupings");

			if (groupings != null) _groupings = new GroupingCollection(groupings);

			var seriesGroupings = Properties.Properties("SeriesGroupings");

			if (seriesGroupings != null) _seriesGroupings = new GroupingCollection(seriesGroupings);
		}

		/// <summary>
		/// Builds a new GroupingCollection on every call, filled from Groupings(); the result is
		/// empty, not null, when nothing was added.
		/// </summary>
		public override GroupingCollection GetGroupings()
		{
			var collection = new GroupingCollection("");
			collection.AddRange(Groupings());
			return collection;
		}

		public override GroupingCollection GetSeriesGroupings()
		{
			// Same new-collection approach for the series groupings.
			var collection = new GroupingCollection("");
			collection.AddRange(SeriesGroupings());
			return collection;
		}

		public condition.Condition Condition()
		{
			// Returns null on every call.
			return null;
		}
	}
}
