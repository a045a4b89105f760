/*
 * Composite cost-unit total that adds the sub-unit totals of a cost unit instead of selecting one.
 * The instance flattens the aspect's composite units, unpacking a select unit's own children, then
 * watches entity attributes ending in "_<unit>TotalValue". Attaching recomputes each watched
 * attribute and skips null results. Any later change to one recomputes its cost unit's TotalValue
 * as the sum of included, non-empty decimal sub-unit values.
 */
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.hub.cost;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.aspect
{
    [Bindable(true)]
    public class SummedCompositeCostUnitTotalAspect : CompositeCostUnitTotalAspect
    {
        internal static class Names
        {
            public const string SummedCompositeCostUnitTotal = "SummedCompositeCostUnitTotal";
        }
        #region Propertied
        public SummedCompositeCostUnitTotalAspect() : base(Names.SummedCompositeCostUnitTotal)
        {
        }

        public SummedCompositeCostUnitTotalAspect(PropertyCollection properties) : base(properties)
        {
        }
        #endregion Propertied

        /// <summary>
        /// Always true here; initialize collects watched attributes only from
        /// EntityDefCost.AttributeNames().
        /// </summary>
        public override bool NeedsAttributeNames()
        {
            return true;
        }
    }

    public class SummedCompositeCostUnitTotalAspectInstance : AspectInstance
    {
        private EntityDefCost _entityDefCost;
        private HashSet<String> _compositeAttributeNames;
        private List<EntityDefCostCompositeUnit> _costUnits;
        private SummedCompositeCostUnitTotalAspect _aspect;
        /// <summary>
        /// Keeps the last select unit found in CompositeUnits(); its child units are added to
        /// _costUnits alongside plain units.
        /// </summary>
        private EntityDefCostCompositeUnitSelect _selectUnit;

        public SummedCompositeCostUnitTotalAspectInstance(SummedCompositeCostUnitTotalAspect aspect, EntityDefCost entityDefCost)
        {

            _aspect = aspect;
            _entityDefCost = entityDefCost;
            initialize();
        }

        public override void Attach(EntityData entityData, CostTaxManager costTaxManager)
        {
            base.Attach(entityData, costTaxManager);

            // Passing true leaves TotalValue untouched for cost units that have no sub-unit
            // values.
            foreach (var attrName in _compositeAttributeNames)
            {
                updateComposite(entityData, attrName, true);
            }
        }

        /// <summary>
        /// Copies each sub-unit total from one cost unit to another only where the target is empty
        /// and the source is not.
        /// </summary>
        public void PropogateUnit(EntityData data, string fromCostUnitName, string toCostUnitName)
        {

            foreach (var unit in _costUnits)
            {

                string sourceAttributeName = fromCostUnitName + "_" + unit.Name() + "TotalValue";
                string costUnitAttributeName = toCostUnitName + "_" + unit.Name() + "TotalValue";
                if (data.IsEmpty(costUnitAttributeName, true) && !data.IsEmpty(sourceAttributeName, true))
                {
                    data.Decimal(costUnitAttributeName, data.Decimal(sourceAttributeName));
                }
            }
        }


        protected override void entityDataModified(Object sender, AttributedModifiedEventArgs e)
        {
            // Only full collected attribute names trigger a recompute; other changes are ignored.
            if (_compositeAttributeNames.Contains(e.Path))
            {
                updateComposite(e.Owner, e.Path, false);

            }
        }

        private void initialize()
        {
            _compositeAttributeNames = new HashSet<String>();
            setCompositeUnits();
            if (_entityDefCost.AttributeNames() != null)
            {
                foreach (var attrName in _entityDefCost.AttributeNames())
                {
                    foreach (var costUnit in _costUnits)
                    {
                        var value = "_" + costUnit.Name() + "TotalValue";
                        if (attrName.EndsWith(value))
                        {
                            _compositeAttributeNames.Add(attrName);
                        }
                    }
                }
            }
        }

        private void setCompositeUnits()
        {
            _costUnits = new List<EntityDefCostCompositeUnit>();
            foreach (var compositeUnit in _aspect.CompositeUnits())
            {
                if (compositeUnit is EntityDefCostCompositeUnitSelect)
                {
                    _selectUnit = compositeUnit as EntityDefCostCompositeUnitSelect;
                    // Children that are EntityDefCostCompositeUnit are appended in order after any
                    // units already collected.
                    foreach (var selectUnits in (compositeUnit as EntityDefCostCompositeUnitSelect).CompositeUnits())
                    {
                        if (selectUnits is EntityDefCostCompositeUnit)
                        {
                            _costUnits.Add(selectUnits as EntityDefCostCompositeUnit);
                        }
                    }
                }
                else if (compositeUnit is EntityDefCostCompositeUnit)
                {
                    _costUnits.Add(compositeUnit as EntityDefCostCompositeUnit);
                }
            }
        }

        /// <summary>
        /// Example: with Freight_AirTotalValue 10, Freight_SeaTotalValue empty and
        /// Freight_RailTotalValue 2.5, all included, a change to any of them yields
        /// FreightTotalValue 12.5. UnitValue and Quantity are not written here.
        /// </summary>
        private void updateComposite(EntityData entityData, string modifiedAttributeName, bool setOnlyIfNotNull)
        {
            string costUnitName = resolveCostUnitName(modifiedAttributeName);
            decimal? resultingValue = null;

            foreach (var unit in _costUnits)
            {
                // Only units reporting false are excluded from the sum.
                if (unit.IncludeInTotal() != false)
                {
                    var attr = costUnitName + "_" + unit.Name() + "TotalValue";
                    if (entityData.IsDecimal(attr) && !entityData.IsEmpty(attr))
                    {
                        decimal value = entityData.DecimalOrDefault(attr, decimal.Zero);
                        // The sum stays null until a value is found, so all-empty sub-units give
                        // null rather than zero.
                        resultingValue = (resultingValue ?? 0) + value;
                    }
                }

            }
            // On attach a null sum is skipped; on modification it is written, clearing TotalValue.
            if (!setOnlyIfNotNull || resultingValue.HasValue)
            {
                var attr = costUnitName + "TotalValue";
                entityData.Currency(attr, resultingValue);
            }
        }

        /// <summary>
        /// Everything before the last underscore names the cost unit, e.g. "Freight_AirTotalValue"
        /// gives "Freight"; a name with no underscore throws.
        /// </summary>
        private string resolveCostUnitName(string modifiedAttributeName)
        {
            if (modifiedAttributeName.IndexOf("_") == -1)
            {
                throw new PlatformException("Could not resolve Cost Unit Name from " + modifiedAttributeName);
            }
            return modifiedAttributeName.Substring(0, modifiedAttributeName.LastIndexOf("_"));
        }

    }
}
