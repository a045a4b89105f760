/*
 * Configures a work breakdown: an optional summary rollup mode plus three ordered child lists of
 * column definitions, calculation definitions and column groups, each stored as a named child of
 * the wrapped properties. Each list field starts null and is set either in onPropertiesSet from an
 * existing child or lazily by its create method, which the add methods and IBuild.Prepare call.
 * Getters fall back to a shared empty ordered set, so callers never see null. The add methods
 * return this, allowing chained construction.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.ComponentModel;
using static alnevan.galnelio.cost.feature.ColumnDefinition;

namespace alnevan.galnelio.cost.feature
{
    [Bindable(true)]
    public class WorkBreakdown : Propertied, IBuild
    {
        /// <summary>
        /// Backing list for ColumnDefinitions(), bound to the "ColumnDefinitions" child; null until
        /// loaded or first created.
        /// </summary>
        private ColumnDefinitionCollection _columnDefinitions;
        private CalculationDefinitionCollection _calculationDefinitions;
        /// <summary>
        /// Bound to the "ColumnGroups" child, not "ColumnGroupDefinitions"; the accessor name and
        /// the child name differ.
        /// </summary>
        private ColumnGroupDefinitionCollection _columnGroupDefinitions;

        public WorkBreakdown() : base("WorkBreakdown")
        {
        }


        public WorkBreakdown(PropertyCollection properties) : base(properties)
        {
        }

        //<WorkBreakdown SummaryRollupMode="None">
        [Bindable(true)]
        public SummaryRollupMode? SummaryRollupMode() => Properties.EnumOrNull<SummaryRollupMode>(Names.SummaryRollupMode);
        /// <summary>
        /// Takes a nullable mode and passes it, null included, to Properties.Enum under the
        /// "SummaryRollupMode" key that the getter reads.
        /// </summary>
        public WorkBreakdown SummaryRollupMode(SummaryRollupMode? summaryRollupMode)
        {
            Properties.Enum<SummaryRollupMode?>(Names.SummaryRollupMode, summaryRollupMode);
            return this;
        }



        [Bindable(true)]
        public IOrdered<ColumnDefinition> ColumnDefinitions() => _columnDefinitions ?? OrderedHelper<ColumnDefinition>.Empty;
        public WorkBreakdown ColumnDefinition(ColumnDefinition columnDefinition)
        {
            createColumnDefinitions();
            _columnDefinitions.Add(columnDefinition);
            return this;
        }
        /// <summary>
        /// Creates the ColumnDefinitions child through Properties.New only the first time, so a
        /// collection already loaded by onPropertiesSet is reused, not replaced.
        /// </summary>
        private void createColumnDefinitions()
        {
            if (_columnDefinitions == null)
            {
                _columnDefinitions = new ColumnDefinitionCollection(Properties.New(Names.ColumnDefinitions));
            }
        }

        //        <CalculationDefinitions>
        //    <Calculation Name="alnevan_StandardCost.Markup">
        //      <Formula Formula="${TotalCost} * (StandardCostBuilderMarkup.Percent / 100.0)"/>
        //    </Calculation>
        //  </CalculationDefinitions>
        [Bindable(true)]
        public IOrdered<CalculationDefinition> CalculationDefinitions() => _calculationDefinitions ?? OrderedHelper<CalculationDefinition>.Empty;
        public WorkBreakdown CalculationDefinition(CalculationDefinition calculationDefinition)
        {
            createCalculationDefinitions();
            _calculationDefinitions.Add(calculationDefinition);
            return this;
        }
        private void createCalculationDefinitions()
        {
            if (_calculationDefinitions == null)
            {
                _calculationDefinitions = new CalculationDefinitionCollection(Properties.New(Names.CalculationDefinitions));
            }
        }

        [Bindable(true)]
        public IOrdered<ColumnGroupDefinition> ColumnGroupDefinitions() => _columnGroupDefinitions ?? OrderedHelper<ColumnGroupDefinition>.Empty;
        /// <summary>
        /// Although named CalculationDefinition, this overload takes a ColumnGroupDefinition and
        /// adds it to the column groups; the compiler picks it by argument type.
        /// </summary>
        public WorkBreakdown CalculationDefinition(ColumnGroupDefinition columnGroupDefinition)
        {
            createColumnGroupDefinitions();
            _columnGroupDefinitions.Add(columnGroupDefinition);
            return this;
        }

        private void createColumnGroupDefinitions()
        {
            if (_columnGroupDefinitions == null)
            {
                _columnGroupDefinitions = new ColumnGroupDefinitionCollection(Properties.New(Names.ColumnGroups));
            }
        }



        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each of the three children is looked up independently; a missing one leaves its
            // field untouched, so its getter keeps returning the empty set and its create method
            // can still make it later.
            PropertyCollection colDefinitionsProperties = Properties.Properties(Names.ColumnDefinitions);

            if (colDefinitionsProperties != null)
            {
                _columnDefinitions = new ColumnDefinitionCollection(colDefinitionsProperties);
            }

            PropertyCollection calcDefinitionsProperties = Properties.Properties(Names.CalculationDefinitions);

            if (calcDefinitionsProperties != null)
            {
                _calculationDefinitions = new CalculationDefinitionCollection(calcDefinitionsProperties);
            }

            PropertyCollection colGroupProperties = Properties.Properties(Names.ColumnGroups);

            if (colGroupProperties != null)
            {
                _columnGroupDefinitions = new ColumnGroupDefinitionCollection(colGroupProperties);
            }
        }

        /// <summary>
        /// Forces all three child collections into existence, so after preparation each getter
        /// returns a real, possibly empty, collection instead of the shared empty set.
        /// </summary>
        void IBuild.Prepare()
        {
            createColumnDefinitions();
            createCalculationDefinitions();
            createColumnGroupDefinitions();
        }

        private static class Names
        {
            
            public const string WorkBreakdown = nameof(WorkBreakdown);
            public const string ColumnDefinitions = nameof(ColumnDefinitions);
            public const string CalculationDefinitions = nameof(CalculationDefinitions);
            public const string ColumnGroups = nameof(ColumnGroups);
            public const string SummaryRollupMode = nameof(SummaryRollupMode);

        }
    }


}
