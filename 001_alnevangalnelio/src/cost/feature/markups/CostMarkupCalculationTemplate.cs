/*
 * Wraps a property collection as a markup calculation template, storing label, description,
 * iteration limits and two nested collections of definitions. The template can be filled from an
 * EntityData or an Entity, which copy the scalar values through the fluent setters and add each
 * child definition through Calculation or Summary. Nested collections are created on the first
 * add, and onPropertiesSet rebuilds them from property sets that already exist. EntityId and
 * PartitionId read from whichever source object was kept.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;


namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationTemplate : Propertied
    {
        /// <summary>
        /// Property keys for the stored values; the nested collection names are also written as
        /// literals in createSummaries, createCalculations and onPropertiesSet, so those literals
        /// must stay equal to these constants.
        /// </summary>
        public static class Names
        {
            public const string CostMarkupCalculationTemplate = "CostMarkupCalculationTemplate";
            public const string Version = "Version";
            public const string Label = "Label";
            public const string Description = "Description";
            public const string MaximumIterations = "MaximumIterations";
            public const string MinimumChange = "MinimumChange";
            public const string SummaryGroupDefinitions = "SummaryGroupDefinitions";
            public const string CalculationItemDefinitions = "CalculationItemDefinitions";
            public const string DisplayOrder = "DisplayOrder";
        }

        /// <summary>
        /// Passes the type name to the Propertied base; the loading constructors chain here before
        /// they copy any values.
        /// </summary>
        public CostMarkupCalculationTemplate()
            : base("CostMarkupCalculationTemplate") { }

        /// <summary>
        /// Keeps a reference to entityData and fills the properties from it, which sets EntityData
        /// and EntityId.
        /// </summary>
        public CostMarkupCalculationTemplate(EntityData entityData) :
            this()
        {
            assignFromEntityData(entityData);
        }
        public CostMarkupCalculationTemplate(Entity entity) : this()
        {
            assignFromEntity(entity);
        }

        /// <summary>
        /// Wraps an existing property collection directly; the nested collections come from
        /// onPropertiesSet rather than from a load step.
        /// </summary>
        public CostMarkupCalculationTemplate(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Reference to an associated EntityData, if this was created from an EntityData object.
        /// </summary>
        private EntityData _entityData = null;
        /// <summary>
        /// Reference to the associate EntityData, if this was created from an EntityData object.
        /// </summary>
        public EntityData EntityData
        {
            get { return _entityData; }
        }

        private Entity _entity = null;

        public Entity Entity
        {           
            get{ return _entity; }
        }

        /// <summary>
        /// EntityData takes priority over Entity, and -1 means the template was built from neither.
        /// </summary>
        public long EntityId()
        {
            if (_entityData != null)
                return _entityData.Id();
            else if (_entity != null)
                return _entity.Key.Id;
            else
                return -1;
        }

        /// <summary>
        /// Follows the same priority as EntityId and also returns -1 when there is no source.
        /// </summary>
        public long PartitionId()
        {
            if (_entityData != null)
                return _entityData.PartitionId();
            else if (_entity != null)
                return _entity.Key.PartitionId;
            else
                return -1;
        }

        /// <summary>
        /// The Version of this template.
        /// </summary>
        public string Version()
        {
            return Properties.String(Names.Version);
        }
        /// <summary>
        /// Sets the Version of the template.
        /// </summary>
        public CostMarkupCalculationTemplate Version(string version) {
            Properties.String(Names.Version, version);
            return this;
        }

        /// <summary>
        /// The Label (or name) associated with this template.
        /// </summary>
        public string Label()
        {
            return Properties.String(Names.Label);
        }
        /// <summary>
        /// Sets the Label (or name) of the template.
        /// </summary>
        public CostMarkupCalculationTemplate Label(string label) { 
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// The Description associated with this template.
        /// </summary>
        public string Description()
        {
            return Properties.String(Names.Description);
        }
        /// <summary>
        /// Sets the Description of the template.
        /// </summary>
        public CostMarkupCalculationTemplate Description(string description)
        {
            Properties.String(Names.Description, description);
            return this;
        }
        
        /// <summary>
        /// An unset value reads as 0, and AnalyzeTemplate treats 0 or less as an error once
        /// iterative items exist.
        /// </summary>
        public long MaximumIterations()
        {
            return Properties.LongOrDefault(Names.MaximumIterations, 0L).Value;
        }

        /// <summary>
        /// Sets the MaximumIterations of the template.
        /// </summary>
        public CostMarkupCalculationTemplate MaximumIterations(long maximumIterations)
        {
            Properties.Long(Names.MaximumIterations, maximumIterations);
            return this;
        }

        /// <summary>
        /// Reads 0 when unset, which the processor rejects for iterative templates, just like
        /// MaximumIterations.
        /// </summary>
        public decimal MinimumChange()
        {
            return Properties.DecimalOrDefault(Names.MinimumChange, 0M).Value;
        }

        /// <summary>
        /// Sets the MinimumChange of the template.
        /// </summary>
        public CostMarkupCalculationTemplate MinimumChange(decimal minimumChange)
        {
            Properties.Decimal(Names.MinimumChange, minimumChange);
            return this;
        }

        private CostMarkupSummaryGroupCollection _summaries;
        /// <summary>
        /// Returns the shared empty ordered set until the first summary is added.
        /// </summary>
        public IOrdered<CostMarkupSummaryGroupDefinition> SummaryGroupDefinitions()
        {
            var summaryDefs = _summaries;
           return summaryDefs != null ? summaryDefs : OrderedHelper<CostMarkupSummaryGroupDefinition>.Empty;
        }
        /// <summary>
        /// Creates a new nested property set on the first add; an existing set is picked up instead
        /// by onPropertiesSet.
        /// </summary>
        private void createSummaries()
        {
            if (this._summaries == null)
            {
                this._summaries = new CostMarkupSummaryGroupCollection(
                    Properties.New("SummaryGroupDefinitions"));
            }
        }
        public CostMarkupCalculationTemplate Summary(CostMarkupSummaryGroupDefinition summary)
        {
            createSummaries();
            this._summaries.Add(summary);
            return this;
        }
        public CostMarkupCalculationTemplate RemoveSummary(CostMarkupSummaryGroupDefinition summary)
        {
            this._summaries.Remove(summary);
            return this;
        }

        private CostMarkupCalculationItemCollection _calculations;
        /// <summary>
        /// Gives the calculations in insertion order; the processor applies its own DisplayOrder
        /// sort anyway.
        /// </summary>
        public IOrdered<CostMarkupCalculationItemDefinition> CalculationItemDefinitions()
        {
            var calculations = this._calculations;
            return calculations != null ? calculations : OrderedHelper<CostMarkupCalculationItemDefinition>.Empty;
        }
        private void createCalculations()
        {
            if (this._calculations == null)
            {
                this._calculations = new CostMarkupCalculationItemCollection(
                    Properties.New("CalculationItemDefinitions"));
            }
        }
        /// <summary>
        /// Appends to the nested collection and creates it on the first call.
        /// </summary>
        public CostMarkupCalculationTemplate Calculation(CostMarkupCalculationItemDefinition calculation)
        {
            createCalculations();
            this._calculations.Add(calculation);
            return this;
        }
        public CostMarkupCalculationTemplate RemoveCalculation(CostMarkupCalculationItemDefinition calculation)
        {
            _calculations.Remove(calculation);
            return this;
        }

        /// <summary>
        /// Rebuilds both wrappers over the nested property sets that exist, and leaves a wrapper
        /// untouched when its set is absent.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var calculations = Properties.Properties("CalculationItemDefinitions");
            if (calculations != null)
            {
                this._calculations = new CostMarkupCalculationItemCollection(calculations);
            }

            var summaries = Properties.Properties("SummaryGroupDefinitions");
            if (summaries != null) {
                this._summaries = new CostMarkupSummaryGroupCollection(summaries);
            }
        }

        /// <summary>
        /// Stores the source first so that EntityId works, then copies the scalars and adds the
        /// children; a missing MaximumIterations or MinimumChange becomes 0.
        /// </summary>
        private void assignFromEntityData(alnevan.galnelio.hub.entity.EntityData entityData)
        {
            this._entityData = entityData;
            this.Label(entityData.String(Names.Label));
            this.Description(entityData.String(Names.Description));
            this.MaximumIterations(entityData.IntegerOrDefault(Names.MaximumIterations, 0L));
            this.MinimumChange(entityData.DecimalOrDefault(Names.MinimumChange, 0M));

            var cids = entityData.Entities(Names.CalculationItemDefinitions);
            if (cids != null) {
            	// Children are added by DisplayOrder, with a missing value counted as 1; for
            	// example, orders 0, none and 2 are added as 0, 1 and 2.
            	foreach (var calculations in cids.OrderBy(i => i.IntegerOrDefault(Names.DisplayOrder, 1L)))
                {
                    // Each child is built with this template passed as its owner.
                    var calculation = CostMarkupCalculationItemDefinition.FromEntityData(this, calculations);
                    this.Calculation(calculation);
                }
            }

            var sids = entityData.Entities(Names.SummaryGroupDefinitions);
            if (sids != null)
            {
                foreach (var eds in sids)
                {
                    var summary = CostMarkupSummaryGroupDefinition.FromEntityData(this, eds);
                    this.Summary(summary);
                }
            }
        }

        /// <summary>
        /// Mirrors assignFromEntityData for an Entity, but adds the calculation children in source
        /// order without sorting.
        /// </summary>
        private void assignFromEntity(alnevan.galnelio.entity.Entity entity)
        {
            this._entity = entity;
            this.Label(entity.GetValueText(Names.Label));
            this.Description(entity.GetValueText(Names.Description));
            this.MaximumIterations(entity.GetValueInteger(Names.MaximumIterations, 0L));
            this.MinimumChange(entity.GetValueNumber(Names.MinimumChange, 0M));

            var cids = entity.GetValueEntityMultiple(Names.CalculationItemDefinitions);
            if (cids != null)
            {
                foreach (var calculations in cids)
                {
                    var calculation = CostMarkupCalculationItemDefinition.FromEntity(this, calculations);
                    this.Calculation(calculation);
                }
            }

            var sids = entity.GetValueEntityMultiple(Names.SummaryGroupDefinitions);
            if (sids != null)
            {
                foreach (var e in sids)
                {
                    var summary = CostMarkupSummaryGroupDefinition.FromEntity(this, e);
                    this.Summary(summary);
                }
            }
        }

        /// <summary>
        /// Equivalent to calling the EntityData constructor directly.
        /// </summary>
        public static CostMarkupCalculationTemplate FromEntityData(EntityData entityData)
        {
            return new CostMarkupCalculationTemplate(entityData);
        }
        public static CostMarkupCalculationTemplate FromEntity(Entity entity)
        {
            return new CostMarkupCalculationTemplate(entity);
        }
    }
}
