/*
 * Describes one markup summary group: a label, a display order and an item type stored in
 * Properties, plus a linked calculation item and nested summary groups. A group is loaded from a
 * PropertyCollection, in which case onPropertiesSet rebuilds the linked children, or from an
 * EntityData or Entity through FromEntityData and FromEntity. Those two paths copy the scalar
 * values and then resolve each reference by looking it up among the definitions already held by a
 * CostMarkupCalculationTemplate. Referenced items must therefore be in the template before this
 * group is built, or they are skipped. EntityId and PartitionId report the source record.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupSummaryGroupDefinition : Propertied
    {
        /// <summary>
        /// The template constructors below each set one of _entityData and _entity; both stay null
        /// for groups built from a name or a PropertyCollection.
        /// </summary>
        private EntityData _entityData;
        private Entity _entity;

        /// <summary>
        /// _calculation and _summaries mirror the CalculationItemDefinition and
        /// SummaryGroupDefinition children of Properties.
        /// </summary>
        private CostMarkupCalculationItemDefinition _calculation;
        private CostMarkupSummaryGroupCollection _summaries;

        public EntityData EntityData => _entityData;
        public Entity Entity => _entity;

        /// <summary>
        /// EntityData is checked before Entity. The method returns -1 when neither is set, for
        /// example after the parameterless constructor; the lookups below also require ids above 0,
        /// so such a group is never matched by id.
        /// </summary>
        public long EntityId()
        {
            if (_entityData != null)
                return _entityData.Id();

            if (_entity != null)
                return _entity.Key.Id;

            return -1;
        }
        /// <summary>
        /// Uses the same source order as EntityId, with -1 when the group came from neither kind of
        /// record.
        /// </summary>
        public long PartitionId()
        {
            if (_entityData != null)
                return _entityData.PartitionId();

            if (_entity != null)
                return _entity.Key.PartitionId;

            return -1;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }
        public CostMarkupSummaryGroupDefinition Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }
        public long DisplayOrder()
        {
            return Properties.Long(Names.DisplayOrder);
        }
        public CostMarkupSummaryGroupDefinition DisplayOrder(long displayOrder)
        {
            Properties.Long(Names.DisplayOrder, displayOrder);
            return this;
        }
        public CostMarkupSummaryItemType ItemType()
        {
            // A missing ItemType reads as CostMarkupSummaryItemType.Default.
            return Properties.EnumOrDefault(Names.ItemType, CostMarkupSummaryItemType.Default);
        }
        public CostMarkupSummaryGroupDefinition ItemType(CostMarkupSummaryItemType itemType)
        {
            Properties.Enum(Names.ItemType, itemType);
            return this;
        }

        /// <summary>
        /// Factory with a PropertyCollection-to-item shape; unlike CostConfigurationSetting.Create,
        /// it ignores the property name and always builds this class.
        /// </summary>
        internal static CostMarkupSummaryGroupDefinition Create(PropertyCollection properties)
        {
            return new CostMarkupSummaryGroupDefinition(properties);
        }

        public CostMarkupCalculationItemDefinition CalculationItem()
        {
            return _calculation;
        }
        /// <summary>
        /// Precondition: calculation must not be null, because its Properties is read without a
        /// null check.
        /// </summary>
        public CostMarkupSummaryGroupDefinition CalculationItem(CostMarkupCalculationItemDefinition calculation)
        {
            _calculation = calculation;
            Properties.Properties(Names.CalculationItemDefinition, calculation.Properties);
            return this;
        }

        public IOrdered<CostMarkupSummaryGroupDefinition> SummaryGroupDefinitions()
        {
            // While no summary has been added or loaded, callers get OrderedHelper's Empty set
            // rather than null.
            return _summaries ?? OrderedHelper<CostMarkupSummaryGroupDefinition>.Empty;
        }
        /// <summary>
        /// Creates the child under Names.SummaryGroupDefinition, the same key that onPropertiesSet
        /// reads back.
        /// </summary>
        private void createSummaries()
        {
            if (_summaries == null)
                _summaries =
                  new CostMarkupSummaryGroupCollection(
                    Properties.New(Names.SummaryGroupDefinition));
        }
        public CostMarkupSummaryGroupDefinition Summary(CostMarkupSummaryGroupDefinition summary)
        {
            createSummaries();

            _summaries.Add(summary);
            return this;
        }
        public CostMarkupSummaryGroupDefinition RemoveSummary(CostMarkupSummaryGroupDefinition summary)
        {
            // If no summary was ever added or loaded, nothing is removed and the instance is
            // returned unchanged.
            if (_summaries != null)
                _summaries.Remove(summary);
            return this;
        }

        /// <summary>
        /// Base runs first. Absent children leave their fields as they are, so an earlier
        /// assignment is not cleared here.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection calculationItemDefinition = Properties.Properties(Names.CalculationItemDefinition);
            if (calculationItemDefinition != null)
            {
                CostMarkupCalculationItemDefinition calculation = new CostMarkupCalculationItemDefinition(calculationItemDefinition);
                _calculation = calculation;
            }

            // Reloading reads Names.SummaryGroupDefinition, the same name Summary writes under, so
            // summaries added through Summary are picked up here.
            PropertyCollection summaryGroup = Properties.Properties(Names.SummaryGroupDefinition);
            if (summaryGroup != null)
            {
                CostMarkupSummaryGroupCollection summaries = new CostMarkupSummaryGroupCollection(summaryGroup);
                _summaries = summaries;
            }
        }

        /// <summary>
        /// Copies the scalar values through the setters so they also land in Properties.
        /// DisplayOrder falls back to 1 when the record has none, and ItemType passes Default as
        /// the fallback for EnumHelper.Parse.
        /// </summary>
        private void assignFromEntityData(CostMarkupCalculationTemplate template, EntityData entityData)
        {
            _entityData = entityData;

            Label(entityData.String(Names.Label));
            ItemType(EnumHelper<CostMarkupSummaryItemType>.Parse(entityData.String(Names.ItemType), CostMarkupSummaryItemType.Default));
            DisplayOrder(entityData.IntegerOrDefault(Names.DisplayOrder, 1));

            // The calculation reference is resolved by id alone. The match needs equal ids and an
            // id above 0, so a template item that reports -1 never matches, and an unmatched
            // reference is dropped without error.
            EntityData calculationEntityData = entityData.Entity(Names.CalculationItemDefinition);
            if (calculationEntityData != null)
            {
                CostMarkupCalculationItemDefinition calculation = template.CalculationItemDefinitions()
                    .FirstOrDefault(c => c.EntityId() == calculationEntityData.Id() && c.EntityId() > 0);

                if (calculation != null)
                    CalculationItem(calculation);
            }

            // Each referenced summary group found in the template is appended in the order
            // Entities yields them, and ids that are not found are skipped.
            IEnumerable<EntityData> summaryEntityDatas = entityData.Entities(Names.SummaryGroupDefinition);
            if (summaryEntityDatas != null)
            {
                foreach (EntityData summaryItemEntityData in summaryEntityDatas)
                {
                    CostMarkupSummaryGroupDefinition summary = template.SummaryGroupDefinitions()
                        .FirstOrDefault(g => g.EntityId() == summaryItemEntityData.Id() && g.EntityId() > 0);

                    if (summary != null)
                        Summary(summary);
                }
            }
        }
        /// <summary>
        /// Works like assignFromEntityData but takes an Entity, which may not be stored yet: a
        /// reference whose Key.Id is above 0 is matched by id, and any other reference is matched
        /// by ClientId against the template item's Entity.
        /// </summary>
        private void assignFromEntity(CostMarkupCalculationTemplate template, Entity entity)
        {
            _entity = entity;

            Label(entity.GetValueText(Names.Label));
            ItemType(EnumHelper<CostMarkupSummaryItemType>.Parse(entity.GetValueText(Names.ItemType), CostMarkupSummaryItemType.Default));
            DisplayOrder(entity.GetValueInteger(Names.DisplayOrder, 1));

            Entity calculationEntity = entity.GetValueEntitySingle(Names.CalculationItemDefinition);
            if (calculationEntity != null)
            {
                // Example: a calculation entity with Key.Id 42 matches the template item whose
                // EntityId() is 42, while one with Key.Id 0 is looked up through ClientId instead.
                if (calculationEntity.Key.Id > 0)
                {
                    CostMarkupCalculationItemDefinition calculation = template.CalculationItemDefinitions()
                        .FirstOrDefault(c => c.EntityId() == calculationEntity.Key.Id && c.EntityId() > 0);

                    if (calculation != null)
                        CalculationItem(calculation);
                }
                else
                {
                    CostMarkupCalculationItemDefinition calculation = template.CalculationItemDefinitions()
                        .FirstOrDefault(c => c.Entity.ClientId == calculationEntity.ClientId);

                    if (calculation != null)
                        CalculationItem(calculation);
                }
            }

            // Summary references follow the same rule as the calculation reference: by id when
            // Key.Id is above 0, otherwise by ClientId. Each match is appended in list order.
            List<Entity> summaryEntities = entity.GetValueEntityMultiple(Names.SummaryGroupDefinition);
            if (summaryEntities != null)
            {
                foreach (Entity summaryItemEntity in summaryEntities)
                {
                    if (summaryItemEntity.Key.Id > 0)
                    {
                        CostMarkupSummaryGroupDefinition summary = template.SummaryGroupDefinitions()
                            .FirstOrDefault(g => g.EntityId() == summaryItemEntity.Key.Id && g.EntityId() > 0);

                        if (summary != null)
                            Summary(summary);
                    }
                    else
                    {
                        CostMarkupSummaryGroupDefinition summary = template.SummaryGroupDefinitions()
                            .FirstOrDefault(g => g.Entity.ClientId == summaryItemEntity.ClientId);

                        if (summary != null)
                            Summary(summary);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a group from an EntityData record; the template must already hold the items this
        /// record refers to.
        /// </summary>
        public static CostMarkupSummaryGroupDefinition FromEntityData(CostMarkupCalculationTemplate template, EntityData entityData)
        {
            return new CostMarkupSummaryGroupDefinition(template, entityData);
        }
        /// <summary>
        /// Builds a group from an Entity, which may be unsaved; the template must already hold the
        /// referenced items.
        /// </summary>
        public static CostMarkupSummaryGroupDefinition FromEntity(CostMarkupCalculationTemplate template, Entity entity)
        {
            return new CostMarkupSummaryGroupDefinition(template, entity);
        }

        /// <summary>
        /// The same names serve as Properties keys and as the field names read from EntityData and
        /// Entity, so one name links the record value to its stored copy.
        /// </summary>
        public static class Names
        {
            public const string CostMarkupSummaryGroupDefinition = nameof(CostMarkupSummaryGroupDefinition);
            public const string Label = nameof(Label);
            public const string DisplayOrder = nameof(DisplayOrder);
            public const string ItemType = nameof(ItemType);
            public const string CalculationItemDefinition = nameof(CalculationItemDefinition);
            public const string SummaryGroupDefinition = nameof(SummaryGroupDefinition);
        }

        /// <summary>Parameterless constructor to prevent instantiation of "Properties" object without specifying name.</summary>
        public CostMarkupSummaryGroupDefinition()
            : base(nameof(CostMarkupSummaryGroupDefinition)) { }

        /// <summary>Constructs the class initializing values from "Properties" object.</summary>
        /// <param name="properties">The properties object.</param>
        public CostMarkupSummaryGroupDefinition(PropertyCollection properties)
            : base(properties) { }

        /// <summary>
        /// this() first gives the group its default property name, and then the record values are
        /// copied in.
        /// </summary>
        public CostMarkupSummaryGroupDefinition(
            CostMarkupCalculationTemplate template,
            EntityData entityData)
            : this()
        {
            assignFromEntityData(template, entityData);
        }
        /// <summary>
        /// Same order as the EntityData constructor: the default name is set first, then
        /// assignFromEntity resolves references against the template.
        /// </summary>
        public CostMarkupSummaryGroupDefinition(
            CostMarkupCalculationTemplate template,
            Entity entity)
            : this()
        {
            assignFromEntity(template, entity);
        }
    }
}
