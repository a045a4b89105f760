/*
 * Holds the settings of one markup calculation item in a property collection. Callers read and
 * write them through paired getters and chainable setters, each keyed by a constant in Names. An
 * instance is filled from either an EntityData record or an Entity: each field is copied with its
 * own default, then the template's existing item definitions that the source refers to are linked
 * in as child calculations. The children live in a collection backed by a nested Calculations
 * entry of Properties, which onPropertiesSet rebuilds. GetIsIterative walks this child tree to
 * decide whether the item needs iterative evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.entity;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using static alnevan.galnelio.cost.feature.markups.CostMarkupCalculationItemDefinition.Names;

namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationItemDefinition: Propertied
    {
        /// <summary>
        /// Source record captured by the EntityData constructor and left null by the others;
        /// EntityId and PartitionId consult it first.
        /// </summary>
        private EntityData _entityData;
        /// <summary>
        /// Source entity captured by the Entity constructor; its key is used for ids only when
        /// _entityData is null.
        /// </summary>
        private Entity _entity;

        /// <summary>
        /// Child definitions. This stays null until Calculation adds one or onPropertiesSet finds a
        /// Calculations entry, and CalculationItemDefinitions hides that null behind an empty
        /// sequence.
        /// </summary>
        private CostMarkupCalculationItemCollection _calculations;
        #region Construction

        /// <summary>
        /// Passes the Names.CostMarkupCalculationItemDefinition constant to the base. The two
        /// source constructors chain to it, so the base is built before any setter writes to
        /// Properties.
        /// </summary>
        public CostMarkupCalculationItemDefinition()
            :base(CostMarkupCalculationItemDefinition.Names.CostMarkupCalculationItemDefinition)
        {
        }

        /// <summary>
        /// Copies every field from the record. Linked children come only from the template's
        /// current definitions, so the ones this record refers to must already be in the template.
        /// </summary>
        public CostMarkupCalculationItemDefinition(CostMarkupCalculationTemplate template, EntityData entityData)
            :this()
        {
            assignFromEntityData(template, entityData);
        }

        /// <summary>
        /// Same as the EntityData constructor, but reads through the Entity value accessors and can
        /// also match references by client id.
        /// </summary>
        public CostMarkupCalculationItemDefinition(CostMarkupCalculationTemplate template, Entity entity)
            :this()
        {
            assignFromEntity(template, entity);
        }

        /// <summary>
        /// Wraps an existing property collection with no entity source, so EntityId and PartitionId
        /// return -1; Create builds instances this way.
        /// </summary>
        public CostMarkupCalculationItemDefinition(PropertyCollection properties)
            :base(properties)
        {

        }

        #endregion

        /// <summary>
        /// Returns true when this item's own IsIterative, ApplyToDocumentTotal or
        /// ApplyToMarkupTotal flag is set, or when any descendant reports true through the same
        /// recursive call. For example, a parent with all three flags false and a single child
        /// whose ApplyToMarkupTotal is true yields true.
        /// </summary>
        public bool GetIsIterative()
        {
            var result = IsIterative() || ApplyToDocumentTotal() || ApplyToMarkupTotal();

            // Children are searched only when all three of this item's flags are false, and the
            // first iterative child ends the loop.
            if (result == false && CalculationItemDefinitions() != null && CalculationItemDefinitions().Any())
            {
                foreach(var child in  CalculationItemDefinitions())
                {
                    if(child.GetIsIterative())
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        public EntityData EntityData
        {
            get { return _entityData; }
        }

        public Entity Entity
        {
            get { return _entity; }
        }

        /// <summary>
        /// Reads the id from whichever source was captured, EntityData first, and returns -1 when
        /// neither is set. The loaders' lookups require EntityId() &gt; 0, so a definition built
        /// from bare properties can never be linked as a child by id.
        /// </summary>
        public long EntityId()
        {
            if(_entityData != null)
            {
                return _entityData.Id();
            }

            if (_entity != null)
            {
                return _entity.Key.Id;
            }

            return -1;
        }

        /// <summary>
        /// Same precedence and -1 fallback as EntityId, applied to the partition id.
        /// </summary>
        public long PartitionId()
        {
            if (_entityData != null)
            {
                return _entityData.PartitionId();
            }

            if (_entity != null)
            {
                return _entity.Key.PartitionId;
            }

            return -1;
        }

        /// <summary>
        /// Returns the Definition text from the base class, the same value the comparer uses for
        /// equality and hashing.
        /// </summary>
        public override string ToString()
        {
            return Definition;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        /// <summary>
        /// This setter and each one below it writes under its Names key and returns this, so
        /// settings can be chained in one expression.
        /// </summary>
        public CostMarkupCalculationItemDefinition Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Description()
        {
            return Properties.String(Names.Description);
        }

        public CostMarkupCalculationItemDefinition Description(string description)
        {
            Properties.String(Names.Description, description);
            return this;
        }

        /// <summary>
        /// Both loaders store 1 here when the source has no DisplayOrder.
        /// </summary>
        public long DisplayOrder()
        {
            return Properties.Long(Names.DisplayOrder);
        }

        public CostMarkupCalculationItemDefinition DisplayOrder(long displayOrder)
        {
            Properties.Long(Names.DisplayOrder, displayOrder);
            return this;
        }

        public bool IncludeAsSummaryItem()
        {
            return Properties.Bool(Names.IncludeAsSummaryItem);
        }

        public CostMarkupCalculationItemDefinition IncludeAsSummaryItem(bool includeAsSummaryItem)
        {
            Properties.Bool(Names.IncludeAsSummaryItem, includeAsSummaryItem);
            return this;
        }

        public bool IncludeAsLineItem()
        {
            return Properties.Bool(Names.IncludeAsLineItem);
        }

        public CostMarkupCalculationItemDefinition IncludeAsLineItem(bool includeAsLineItem)
        {
            Properties.Bool(Names.IncludeAsLineItem, includeAsLineItem);
            return this;
        }

        /// <summary>
        /// Falls back to CostMarkupFormulaType.Default when nothing is stored; the other enum
        /// getters work the same way, each with its own fallback.
        /// </summary>
        public CostMarkupFormulaType MarkupFormulaType()
        {
            return Properties.EnumOrDefault(Names.MarkupFormulaType, CostMarkupFormulaType.Default);
        }

        public CostMarkupCalculationItemDefinition MarkupFormulaType(CostMarkupFormulaType markupFormulaType)
        {
            Properties.Enum(Names.MarkupFormulaType, markupFormulaType);
            return this;
        }

        /// <summary>
        /// Returns 0 when no amount is stored, because DecimalOrDefault supplies 0m before .Value
        /// is read.
        /// </summary>
        public decimal MarkupFormulaFixedAmount()
        {
            return Properties.DecimalOrDefault(Names.MarkupFormulaFixedAmount, 0m).Value;
        }

        public CostMarkupCalculationItemDefinition MarkupFormulaFixedAmount(decimal markupFormulaFixedAmount)
        {
            Properties.Decimal(Names.MarkupFormulaFixedAmount, markupFormulaFixedAmount);
            return this;
        }

        /// <summary>
        /// Returns 0 when nothing is stored, while both loaders write 1.0 when the source lacks the
        /// field. A loaded definition and one built from bare properties can therefore hold
        /// different values here.
        /// </summary>
        public decimal MarkupFormulaPercentageAmount()
        {
            return Properties.DecimalOrDefault(Names.MarkupFormulaPercentageAmount, 0m).Value;
        }

        public CostMarkupCalculationItemDefinition MarkupFormulaPercentageAmount(decimal markupFormulaPercentageAmount)
        {
            Properties.Decimal(Names.MarkupFormulaPercentageAmount, markupFormulaPercentageAmount);
            return this;
        }

        public CostMarkupApplyToType ApplyToType()
        {
            return Properties.EnumOrDefault(Names.ApplyToType, CostMarkupApplyToType.Default);
        }

        public CostMarkupCalculationItemDefinition ApplyToType(CostMarkupApplyToType applyToType)
        {
            Properties.Enum(Names.ApplyToType, applyToType);
            return this;
        }

        /// <summary>
        /// This and the other formula getters store and return plain text; nothing in this class
        /// parses or evaluates it.
        /// </summary>
        public string PercentageOfLineItemFormula()
        {
            return Properties.String(Names.PercentageOfLineItemFormula);
        }

        public CostMarkupCalculationItemDefinition PercentageOfLineItemFormula(string percentageOfLineItemFormula)
        {
            Properties.String(Names.PercentageOfLineItemFormula, percentageOfLineItemFormula);
            return this;
        }

        public CostMarkupApplyWhenType ApplyWhenType()
        {
            return Properties.EnumOrDefault(Names.ApplyWhenType, CostMarkupApplyWhenType.Default);
        }

        public CostMarkupCalculationItemDefinition ApplyWhenType(CostMarkupApplyWhenType applyWhenType)
        {
            Properties.Enum(Names.ApplyWhenType, applyWhenType);
            return this;
        }

        /// <summary>
        /// The value lives under the ApplyWhenCondition key, the same name the loaders read from
        /// the source, even though the method name ends in Formula.
        /// </summary>
        public string ApplyWhenConditionFormula()
        {
            return Properties.String(Names.ApplyWhenCondition);
        }

        public CostMarkupCalculationItemDefinition ApplyWhenConditionFormula(string applyWhenConditionFormula)
        {
            Properties.String(Names.ApplyWhenCondition, applyWhenConditionFormula);
            return this;
        }

        public bool IncludeSourceAttribute()
        {
            return Properties.Bool(Names.IncludeSourceAttribute);
        }

        public CostMarkupCalculationItemDefinition IncludeSourceAttribute(bool includeSourceAttribute)
        {
            Properties.Bool(Names.IncludeSourceAttribute, includeSourceAttribute);
            return this;
        }

        /// <summary>
        /// Stored under the SourceAttribute key, matching the source field name the loaders read.
        /// </summary>
        public string SourceAttributeName()
        {
            return Properties.String(Names.SourceAttribute);
        }

        public CostMarkupCalculationItemDefinition SourceAttributeName(string sourceAttributeName)
        {
            Properties.String(Names.SourceAttribute, sourceAttributeName);
            return this;
        }

        public string TargetActivityCodeFormula()
        {
            return Properties.String(Names.TargetActivityCodeFormula);
        }

        public CostMarkupCalculationItemDefinition TargetActivityCodeFormula(string targetActivityCodeFormula)
        {
            Properties.String(Names.TargetActivityCodeFormula, targetActivityCodeFormula);
            return this;
        }

        /// <summary>
        /// Defaults to RoundDown when unset, the same fallback the loaders pass to EnumHelper for
        /// the Rounding field.
        /// </summary>
        public RoundingMode Rounding()
        {
            return Properties.EnumOrDefault(Names.Rounding, RoundingMode.RoundDown);
        }

        public CostMarkupCalculationItemDefinition Rounding(RoundingMode roundingMode)
        {
            Properties.Enum(Names.Rounding, roundingMode);
            return this;
        }

        public RoundingScale RoundingScale()
        {
            // The enum member is written with its full namespace because, inside this class, the
            // bare name RoundingScale in an expression refers to these methods rather than to the
            // type.
            return Properties.EnumOrDefault(Names.RoundingScale, alnevan.galnelio.utility.RoundingScale.Hundredths);
        }

        public CostMarkupCalculationItemDefinition RoundingScale(RoundingScale roundingScale)
        {
            Properties.Enum(Names.RoundingScale, roundingScale);
            return this;
        }

        /// <summary>
        /// Only this item's own flag; GetIsIterative is the check that also considers the two total
        /// flags and the children.
        /// </summary>
        public bool IsIterative()
        {
            return Properties.Bool(Names.IsIterative);
        }

        public CostMarkupCalculationItemDefinition IsIterative(bool isIterative)
        {
            Properties.Bool(Names.IsIterative, isIterative);
            return this;
        }

        public bool ApplyToDocumentTotal()
        {
            return Properties.Bool(Names.ApplyToDocumentTotal);
        }

        public CostMarkupCalculationItemDefinition ApplyToDocumentTotal(bool applyToDocumentTotal)
        {
            Properties.Bool(Names.ApplyToDocumentTotal, applyToDocumentTotal);
            return this;
        }

        public bool ApplyToMarkupTotal()
        {
            return Properties.Bool(Names.ApplyToMarkupTotal);
        }

        public CostMarkupCalculationItemDefinition ApplyToMarkupTotal(bool applyToMarkupTotal)
        {
            Properties.Bool(Names.ApplyToMarkupTotal, applyToMarkupTotal);
            return this;
        }

        /// <summary>
        /// Returns 0 when nothing is stored; the loaders also store 0 when the source lacks the
        /// field.
        /// </summary>
        public long MaximumIterations()
        {
            return Properties.LongOrDefault(Names.MaximumIterations, 0).Value;
        }

        public CostMarkupCalculationItemDefinition MaximumIterations(long maximumIterations)
        {
            Properties.Long(Names.MaximumIterations, maximumIterations);
            return this;
        }

        /// <summary>
        /// Returns 0 when nothing is stored.
        /// </summary>
        public decimal MinimumChange()
        {
            return Properties.DecimalOrDefault(Names.MinimumChange, 0m).Value;
        }

        public CostMarkupCalculationItemDefinition MinimumChange(decimal minimumChange)
        {
            Properties.Decimal(Names.MinimumChange, minimumChange);
            return this;
        }

        /// <summary>
        /// BoolOrDefault with false makes an absent entry read as false.
        /// </summary>
        public bool IsDirectCostsCalculation()
        {
            return Properties.BoolOrDefault(Names.IsDirectCostsCalculation, false).Value;
        }

        public CostMarkupCalculationItemDefinition IsDirectCostsCalculation(bool isDirectCostsCalculation)
        {
            Properties.Bool(Names.IsDirectCostsCalculation, isDirectCostsCalculation);
            return this;
        }

        /// <summary>
        /// Internal factory over the property-collection constructor, for rebuilding definitions
        /// from stored properties within this assembly.
        /// </summary>
        internal static CostMarkupCalculationItemDefinition Create(PropertyCollection properties)
        {
            return new CostMarkupCalculationItemDefinition(properties);
        }

        #region Calculations

        /// <summary>
        /// Reads the field once into a local and returns an empty ordered sequence in place of
        /// null. GetIsIterative and the template lookups can therefore enumerate it without
        /// creating the collection.
        /// </summary>
        public IOrdered<CostMarkupCalculationItemDefinition> CalculationItemDefinitions()
        {
            var calculations = _calculations;
            return calculations ?? OrderedHelper<CostMarkupCalculationItemDefinition>.Empty;
        }

        /// <summary>
        /// Creates the child collection on first use, backed by a new nested Calculations entry of
        /// Properties. Children added later are kept in this definition's properties, and
        /// onPropertiesSet can rebuild the collection from them.
        /// </summary>
        private void createCalculations()
        {
            if (_calculations == null)
            {
                _calculations = new CostMarkupCalculationItemCollection(Properties.New(Names.Calculations));
            }
        }

        /// <summary>
        /// Adds the given definition as a child, creating the collection first if this is the first
        /// child.
        /// </summary>
        public CostMarkupCalculationItemDefinition Calculation(CostMarkupCalculationItemDefinition calculation)
        {
            createCalculations();
            _calculations.Add(calculation);
            return this;
        }

        /// <summary>
        /// Unlike Calculation, this does not create the collection, so it expects a prior
        /// Calculation call or a loaded Calculations entry.
        /// </summary>
        public CostMarkupCalculationItemDefinition RemoveCalculation(CostMarkupCalculationItemDefinition calculation)
        {
            _calculations.Remove(calculation);
            return this;
        }

       

        #endregion

        /// <summary>
        /// Runs after the base handles newly set properties. When a nested Calculations entry is
        /// present, the child collection is rebuilt over it; when absent, _calculations keeps
        /// whatever it held before.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var calculations = Properties.Properties(Names.Calculations);
            if (calculations != null)
            {
                _calculations = new CostMarkupCalculationItemCollection(calculations);
            }
        }

        /// <summary>
        /// Copies each field through the public setters, with fixed defaults when the record lacks
        /// a field. DisplayOrder gets 1, MarkupFormulaPercentageAmount 1.0, RoundingScale 2,
        /// Rounding RoundDown, the other enums Default, and flags and amounts false or 0.
        /// </summary>
        private void assignFromEntityData(CostMarkupCalculationTemplate template, EntityData entityData)
        {
            // Captured before the setters run, so EntityId and PartitionId reflect this record
            // from the start.
            _entityData = entityData;
            Label(entityData.String("Label"));
            Description(entityData.String("Description"));
            DisplayOrder(entityData.IntegerOrDefault("DisplayOrder", 1));
            IncludeAsSummaryItem(entityData.BooleanOrDefault("IncludeAsSummaryItem", false));
            IncludeAsLineItem(entityData.BooleanOrDefault("IncludeAsLineItem", false));
            IncludeSourceAttribute(entityData.BooleanOrDefault("IncludeSourceAttribute", false));
            SourceAttributeName(entityData.String("SourceAttribute"));
            ApplyToType(EnumHelper<CostMarkupApplyToType>.Parse(entityData.String("ApplyToType"), CostMarkupApplyToType.Default));
            ApplyWhenType(EnumHelper<CostMarkupApplyWhenType>.Parse(entityData.String("ApplyWhenType"), CostMarkupApplyWhenType.Default));
            ApplyWhenConditionFormula(entityData.String("ApplyWhenCondition"));
            MarkupFormulaType(EnumHelper<CostMarkupFormulaType>.Parse(entityData.String("MarkupFormulaType"), CostMarkupFormulaType.Default));
            MarkupFormulaFixedAmount(entityData.DecimalOrDefault("MarkupFormulaFixedAmount", 0.0m));
            MarkupFormulaPercentageAmount(entityData.DecimalOrDefault("MarkupFormulaPercentageAmount", 1.0m));
            PercentageOfLineItemFormula(entityData.String("PercentageOfLineItemFormula"));
            TargetActivityCodeFormula(entityData.String("TargetActivityCodeFormula"));
            Rounding(EnumHelper<RoundingMode>.Parse(entityData.String("Rounding"), RoundingMode.RoundDown));
            // The stored integer is cast straight to the enum, so it must equal a RoundingScale
            // member's value to name a defined scale.
            var rounding = (RoundingScale)entityData.IntegerOrDefault("RoundingScale", 2);
            RoundingScale(rounding);

            IsIterative(entityData.BooleanOrDefault("IsIterative", false));
            ApplyToDocumentTotal(entityData.BooleanOrDefault("ApplyToDocumentTotal", false));
            ApplyToMarkupTotal(entityData.BooleanOrDefault("ApplyToMarkupTotal", false));
            MaximumIterations(entityData.IntegerOrDefault("MaximumIterations", 0));
            MinimumChange(entityData.DecimalOrDefault("MinimumChange", 0.00m));
            IsDirectCostsCalculation(entityData.BooleanOrDefault("IsDirectCostsCalculation", false));
            // Links referenced item definitions by matching each referenced record's id against
            // the template's definitions. Those definitions must already be in the template when
            // this runs.
            var appliedTo = entityData.Entities("CalculationItemDefinitionsAppliedTo");
            if (appliedTo != null && appliedTo.Any())
            {
                foreach (var calc in appliedTo)
                {
                    // The EntityId() > 0 test stops definitions without a source id (-1) from
                    // matching, and a reference with no match is skipped. For example, a reference
                    // with id 42 links the template definition whose own entity id is 42.
                    var templateCalc = template.CalculationItemDefinitions().FirstOrDefault(c => c.EntityId() == calc.Id() && c.EntityId() > 0);
                    if (templateCalc != null)
                    {
                        Calculation(templateCalc);
                    }
                }
            }

        }

        /// <summary>
        /// Same field mapping and defaults as assignFromEntityData, read through the Entity value
        /// accessors instead.
        /// </summary>
        private void assignFromEntity(CostMarkupCalculationTemplate template, Entity entity)
        {
            _entity = entity;
            Label(entity.GetValueText("Label"));
            Description(entity.GetValueText("Description"));
            DisplayOrder(entity.GetValueInteger("DisplayOrder", 1));
            IncludeAsSummaryItem(entity.GetValueBoolean("IncludeAsSummaryItem", false));
            IncludeAsLineItem(entity.GetValueBoolean("IncludeAsLineItem", false));
            IncludeSourceAttribute(entity.GetValueBoolean("IncludeSourceAttribute", false));
            SourceAttributeName(entity.GetValueText("SourceAttribute"));
            ApplyToType(EnumHelper<CostMarkupApplyToType>.Parse(entity.GetValueText("ApplyToType"), CostMarkupApplyToType.Default));
            ApplyWhenType(EnumHelper<CostMarkupApplyWhenType>.Parse(entity.GetValueText("ApplyWhenType"), CostMarkupApplyWhenType.Default));
            ApplyWhenConditionFormula(entity.GetValueText("ApplyWhenCondition"));
            MarkupFormulaType(EnumHelper<CostMarkupFormulaType>.Parse(entity.GetValueText("MarkupFormulaType"), CostMarkupFormulaType.Default));
            MarkupFormulaFixedAmount(entity.GetValueNumber("MarkupFormulaFixedAmount", 0.0m));
            MarkupFormulaPercentageAmount(entity.GetValueNumber("MarkupFormulaPercentageAmount", 1.0m));
            PercentageOfLineItemFormula(entity.GetValueText("PercentageOfLineItemFormula"));
            TargetActivityCodeFormula(entity.GetValueText("TargetActivityCodeFormula"));
            Rounding(EnumHelper<RoundingMode>.Parse(entity.GetValueText("Rounding"), RoundingMode.RoundDown));
            var rounding = (RoundingScale)entity.GetValueInteger("RoundingScale", 2);
            RoundingScale(rounding);

            IsIterative(entity.GetValueBoolean("IsIterative", false));
            ApplyToDocumentTotal(entity.GetValueBoolean("ApplyToDocumentTotal", false));
            ApplyToMarkupTotal(entity.GetValueBoolean("ApplyToMarkupTotal", false));
            MaximumIterations(entity.GetValueInteger("MaximumIterations", 0));
            MinimumChange(entity.GetValueNumber("MinimumChange", 0.00m));
            IsDirectCostsCalculation(entity.GetValueBoolean("IsDirectCostsCalculation", false));
            // References whose key id is positive match by entity id, as in the EntityData path.
            // References with a key id of 0 or below match on the ClientId of the template
            // definition's Entity instead.
            var appliedTo = entity.GetValueEntityMultiple("CalculationItemDefinitionsAppliedTo");
            if (appliedTo != null && appliedTo.Any())
            {
                foreach (var calc in appliedTo)
                {
                    if (calc.Key.Id > 0)
                    {
                        var templateCalc = template.CalculationItemDefinitions().FirstOrDefault(c => c.EntityId() == calc.Key.Id && c.EntityId() > 0);
                        if (templateCalc != null)
                        {
                            Calculation(templateCalc);
                        }
                    } else
                    {
                        // This lookup reads c.Entity, so it expects the template's definitions to
                        // have been built from Entity objects.
                        var templateCalc = template.CalculationItemDefinitions().FirstOrDefault(c => c.Entity.ClientId == calc.ClientId);
                        if (templateCalc != null)
                        {
                            Calculation(templateCalc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Static factory equivalent to the EntityData constructor.
        /// </summary>
        public static CostMarkupCalculationItemDefinition FromEntityData(CostMarkupCalculationTemplate template, EntityData entityData)
        {
            return new CostMarkupCalculationItemDefinition(template, entityData);
        }

        /// <summary>
        /// Static factory equivalent to the Entity constructor.
        /// </summary>
        public static CostMarkupCalculationItemDefinition FromEntity(CostMarkupCalculationTemplate template, Entity entity)
        {
            return new CostMarkupCalculationItemDefinition(template, entity);
        }

        /// <summary>
        /// Keys under which each field is stored in Properties. CostMarkupCalculationItemDefinition
        /// is the name passed to the base constructor, and Calculations names the nested child
        /// collection.
        /// </summary>
        public static class Names
        {
            public const string CostMarkupCalculationItemDefinition = "CostMarkupCalculationItemDefinition";
            public const string Label = "Label";
            public const string Description = "Description";
            public const string DisplayOrder = "DisplayOrder";
            public const string IncludeAsSummaryItem = "IncludeAsSummaryItem";
            public const string IncludeAsLineItem = "IncludeAsLineItem";
            public const string MarkupFormulaType = "MarkupFormulaType";
            public const string MarkupFormulaFixedAmount = "MarkupFormulaFixedAmount";
            public const string MarkupFormulaPercentageAmount = "MarkupFormulaPercentageAmount";
            public const string ApplyToType = "ApplyToType";
            public const string PercentageOfLineItemFormula = "PercentageOfLineItemFormula";
            public const string ApplyWhenType = "ApplyWhenType";
            public const string ApplyWhenCondition = "ApplyWhenCondition";
            public const string IncludeSourceAttribute = "IncludeSourceAttribute";
            public const string SourceAttribute = "SourceAttribute";
            public const string TargetActivityCodeFormula = "TargetActivityCodeFormula";
            public const string Rounding = "Rounding";
            public const string RoundingScale = "RoundingScale";
            public const string IsIterative = "IsIterative";
            public const string ApplyToDocumentTotal = "ApplyToDocumentTotal";
            public const string ApplyToMarkupTotal = "ApplyToMarkupTotal";
            public const string MaximumIterations = "MaximumIterations";
            public const string MinimumChange = "MinimumChange";
            public const string IsDirectCostsCalculation = "IsDirectCostsCalculation";
            public const string Calculations = "Calculations";
        }
    }
}

// eof "CostMarkupCalculationItemDefinition.cs"
