/*
 * Defines a grouped feed: an entity feed with an ordered list of expressions, a list of groupings
 * and a separate list of series groupings, each under its own child property node. All three lists
 * are created lazily by their add methods or by prepare, and they are restored in onPropertiesSet.
 * Loading also upgrades the older single-grouping format, where a "By" path and an optional
 * "ByDatePart" node stood in for the Groupings list, into one Grouping.
 */
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.feed.expression;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.feed 
{
    [Bindable(true)]
    public class GroupDef : EntityFeedDef, IGroupDef
    {
        /// <summary>
        /// These three fields stay null until the first add, prepare, or a matching stored node;
        /// until then the getters return OrderedHelper's empty lists.
        /// </summary>
        private PropertiedCollection<Expression> _expressions;
        private GroupingCollection _groupings;
        private GroupingCollection _seriesGroupings;

        #region Methods

        public GroupDef Expression(Expression expression)
        {
            createExpressions();
            _expressions.Add(expression);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Expression> Expressions()
        {
            return _expressions ?? OrderedHelper<Expression>.Empty;
        }

        public GroupDef RemoveExpression(Expression expression)
        {
            if (_expressions != null)
            {
                _expressions.Remove(expression);
            }

            return this;
        }

        private void createExpressions()
        {
            if (_expressions == null)
            {
                // Uses the literal "Expressions", which equals Names.Expressions, so created and
                // restored lists share one key.
                _expressions = new PropertiedCollection<Expression>(Properties.New("Expressions"));
            }
        }

        [Bindable(true)]
        public IOrdered<Grouping> Groupings()
        {
            return _groupings ?? OrderedHelper<Grouping>.Empty;
        }

        public GroupDef Grouping(Grouping grouping)
        {
            createGroupings();
            _groupings.Add(grouping);
            return this;
        }

        public GroupDef RemoveGrouping(Grouping grouping)
        {
            if (_groupings != null)
            {
                _groupings.Remove(grouping);
            }

            return this;
        }

        private void createGroupings()
        {
            if (_groupings == null)
            {
                _groupings = new GroupingCollection(Properties.New(Names.Groupings));
            }
        }

        /// <summary>
        /// Returns false both when the list was never created and when it exists but is empty, so
        /// the empty list created by prepare does not count.
        /// </summary>
        public bool HasSeriesGroupings()
        {
            if (_seriesGroupings == null)
            {
                return false;
            }

            return _seriesGroupings.Any();
        }

        [Bindable(true)]
        public IOrdered<Grouping> SeriesGroupings()
        {
            return _seriesGroupings ?? OrderedHelper<Grouping>.Empty;
        }

        public GroupDef SeriesGrouping(Grouping grouping)
        {
            createSeriesGroupings();
            _seriesGroupings.Add(grouping);
            return this;
        }

        public GroupDef RemoveSeriesGrouping(Grouping grouping)
        {
            if (_seriesGroupings != null)
            {
                _seriesGroupings.Remove(grouping);
            }

            return this;
        }

        private void createSeriesGroupings()
        {
            if (_seriesGroupings == null)
            {
                _seriesGroupings = new GroupingCollection(Properties.New(Names.SeriesGroupings));
            }
        }
        #endregion

        #region Construction
        public GroupDef()
            : base(Names.Group)
        { }

        public GroupDef(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        /// <summary>
        /// Handle deprecated properties
        /// </summary>
        private void loadDeprecatedProperties()
        {
            // Runs only when no groupings were loaded, so a stored Groupings list always takes
            // precedence over the old By value. Example: stored By = "Created" with a ByDatePart
            // node and no Groupings yields one Grouping with path "Created" and that date part. An
            // empty or missing By adds nothing.
            if (_groupings == null ||
                _groupings.Count() == 0)
            {
                string singleGrouping = Properties.String(Names.By);
                if (!string.IsNullOrEmpty(singleGrouping))
                {
                    var grouping = new Grouping().Path(singleGrouping);

                    var datePart = Properties.Properties(Names.ByDatePart);
                    if (datePart != null)
                    {
                        grouping.DatePart(new DatePart(datePart));
                    }

                    // Goes through Grouping(), which creates the Groupings node, so the converted
                    // grouping is added to the properties as well as to the field.
                    Grouping(grouping);
                }
            }
        }

        #region Property Loading
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            _expressions = Properties.Properties(Names.Expressions)
                ?.ToPropertiedCollection<Expression>((p) => ExpressionFactory.Create(p));

            var groupingProperties = Properties.Properties(Names.Groupings);
            if (groupingProperties != null)
            {
                _groupings = new GroupingCollection(groupingProperties);
            }

            var seriesGroupingsProperties = Properties.Properties(Names.SeriesGroupings);
            if (seriesGroupingsProperties != null)
            {
                _seriesGroupings = new GroupingCollection(seriesGroupingsProperties);
            }

            // Must follow the read of the Groupings node, because the check in
            // loadDeprecatedProperties relies on _groupings already reflecting the stored list.
            loadDeprecatedProperties();
        }
        #endregion

        protected override void prepare()
        {
            base.prepare();

            // After prepare all three lists exist, so later adds and reads work on collections
            // backed by properties instead of the empty placeholders.
            createExpressions();
            createGroupings();
            createSeriesGroupings();
        }

        private static class Names
        {
            public const string Groupings = nameof(Groupings);
            public const string Group = nameof(Group);
            public const string SeriesGroupings = nameof(SeriesGroupings);
            public const string By = nameof(By);
            /// <summary>
            /// By and ByDatePart are only read here, for the older format; nothing in this class
            /// writes them.
            /// </summary>
            public const string ByDatePart = nameof(ByDatePart);
            public const string Expressions = nameof(Expressions);
        }
    }
}
