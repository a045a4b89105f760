/*
 * Base runtime behaviour for cost aspects bound to an EntityData. Attach records the optional
 * CostTaxManager, registers entityDataModified as an attribute-change handler and marks the
 * instance attached. Detach unregisters the handler using the tracking set that Attach received.
 * Subclasses react to changes by overriding entityDataModified. CreateFromAspect turns a
 * configured CostAspect into the matching instance type, passing the context providers only to the
 * status-map variant and the EntityDefCost to each unit-total variant.
 */
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.hub.aspect;
using alnevan.galnelio.hub.cost;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.aspect;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.aspect
{
    public abstract class AspectInstance
    {
        /// <summary>
        /// Set returned by AddAttributeModified in Attach and handed back to
        /// RemoveAttributeModified in Detach; it stays null when Attach received a null entity.
        /// </summary>
        private IEnumerable<EntityData> _trackedModified;

        public AspectInstance() { }

        public CostTaxManager CostTaxManager { get; private set; }

        public bool IsAttached { get; private set; }

        public virtual void Attach(EntityData entityData, CostTaxManager costTaxManager = null)
        {
            CostTaxManager = costTaxManager;
            _trackedModified = entityData?.AddAttributeModified(entityDataModified);
            IsAttached = true;
        }

        public virtual void Detach(EntityData entityData)
        {
            entityData?.RemoveAttributeModified(entityDataModified, _trackedModified);
            IsAttached = false;
        }

        protected virtual void entityDataModified(object sender, AttributedModifiedEventArgs e)
        {
        }

        public static AspectInstance CreateFromAspect(IHubContextProvider contextProvider, IHubContextMetadataProvider metadataProvider, CostAspect aspect, EntityDefCost entityDefCost)
        {
            switch (aspect)
            {
                case CostTypeAspect costType:
                    return new CostTypeAspectInstance(costType);
                case CostUnitTotalAspect costUnit:
                    return new CostUnitTotalAspectInstance(costUnit, entityDefCost);
                case SequencedCompositeCostUnitTotalAspect seqCostUnit:
                    return new SequencedCompositeCostUnitTotalAspectInstance(seqCostUnit, entityDefCost);
                case SummedCompositeCostUnitTotalAspect sumCostUnit:
                    return new SummedCompositeCostUnitTotalAspectInstance(sumCostUnit, entityDefCost);
                case CostUnitStatusMapAspect costUnitStatusMap:
                    return new CostUnitStatusMapAspectInstance(contextProvider, metadataProvider, costUnitStatusMap, entityDefCost);
                default:
                    // Aspect types without an instance mapping, and a null aspect, yield null.
                    return null;
            }
        }
    }
}
