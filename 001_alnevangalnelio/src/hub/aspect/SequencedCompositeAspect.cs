/*
 * Configures and runs a composite cost-unit total that picks one value from several sub-unit
 * totals rather than adding them. The aspect stores a selection mode and a propagation mode. Each
 * instance collects the aspect's EntityDefCostCompositeUnit entries and the entity attributes
 * whose names end in "_<unit>TotalValue". Attaching recomputes each such attribute without writing
 * null totals, and a later change to any of them recomputes its cost unit. A recompute may first
 * copy the changed value into empty sibling sub-units, then chooses a result by mode and writes it
 * as the unit's TotalValue and UnitValue with Quantity 1.
 */
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.hub.cost;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.aspect
{
    [Bindable(true)]
    public class SequencedCompositeCostUnitTotalAspect : CompositeCostUnitTotalAspect
    {
        internal static class Names
        {
            public const string SequencedCompositeCostUnitTotal = "SequencedCompositeCostUnitTotal";
            public const string Mode = "Mode";
            public const string CompositeUnitPropagationMode = "CompositeUnitPropagationMode";
        }
        
        #region Propertied
        public SequencedCompositeCostUnitTotalAspect() : base(Names.SequencedCompositeCostUnitTotal)
        {
        }

        public SequencedCompositeCostUnitTotalAspect(PropertyCollection properties) : base(properties)
        {
        }
        #endregion Propertied

        /// <summary>
        /// Always true here; initialize scans EntityDefCost.AttributeNames() for sub-unit totals
        /// and collects none when that list is null.
        /// </summary>
        public override bool NeedsAttributeNames()
        {
            return true;
        }

        [Bindable(true)]
        public SequencedCompositeMode Mode()
        {
            return Properties.EnumOrDefault(Names.Mode, SequencedCompositeMode.Default);
        }

        public SequencedCompositeCostUnitTotalAspect Mode(SequencedCompositeMode mode)
        {
            Properties.Enum(Names.Mode, mode);
            return this;
        }

        [Bindable(true)]
        public CompositeUnitPropagationMode CompositeUnitPropagationMode()
        {
            return Properties.EnumOrDefault(Names.CompositeUnitPropagationMode, hub.aspect.CompositeUnitPropagationMode.Default);
        }

        public SequencedCompositeCostUnitTotalAspect CompositeCostUnitProgationMode(CompositeUnitPropagationMode mode)
        {
            Properties.Enum(Names.CompositeUnitPropagationMode, mode);
            return this;
        }
    }

    public class SequencedCompositeCostUnitTotalAspectInstance : AspectInstance
    {
        private EntityDefCost _entityDefCost;
        /// <summary>
        /// Full attribute names ending with "_" plus a sub-unit name plus "TotalValue", such as
        /// "Freight_AirTotalValue" for sub-unit Air; only changes to these trigger a recompute.
        /// </summary>
        private HashSet<String> _compositeAttributeNames;
        /// <summary>
        /// Sub-units in the order CompositeUnits() returns them; both selection modes depend on
        /// this order together with each unit's Sequence().
        /// </summary>
        private List<EntityDefCostCompositeUnit> _costUnits;
        private SequencedCompositeCostUnitTotalAspect _aspect;

        public SequencedCompositeCostUnitTotalAspectInstance(SequencedCompositeCostUnitTotalAspect aspect, EntityDefCost entityDefCost)
        {

            _aspect = aspect;
            _entityDefCost = entityDefCost;
            // initialize reads _aspect and _entityDefCost, so both must be assigned first.
            initialize();
        }

        public override void Attach(EntityData entityData, CostTaxManager costTaxManager)
        {
            base.Attach(entityData, costTaxManager);

            // Passing true keeps a cost unit with no sub-unit values from having its totals
            // cleared to null on attach.
            foreach (var attrName in _compositeAttributeNames)
            {
                updateComposite(entityData, attrName, true);
            }
        }

        /// <summary>
        /// Copies each sub-unit total from one cost unit to another only where the target is empty
        /// and the source is not, e.g. From_AirTotalValue into To_AirTotalValue.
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
            // e.Path must match a full collected attribute name; all other attribute changes are
            // ignored.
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
                        // A name matching more than one unit suffix is kept once by the set.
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
                // Only plain composite units take part; other kinds returned by CompositeUnits()
                // are skipped, whereas the summed aspect also unpacks select units.
                if (compositeUnit is EntityDefCostCompositeUnit)
                {
                    _costUnits.Add(compositeUnit as EntityDefCostCompositeUnit);                   
                }                 
            }
        }

        private void updateComposite(EntityData entityData, string modifiedAttributeName, bool setOnlyIfNotNull)
        {
            // Quantity is always written as 1, so UnitValue times Quantity equals TotalValue.
            var SELECTEDQUANTITY = 1;

            // Example: "Freight_AirTotalValue" resolves to cost unit "Freight", whose results go
            // to FreightTotalValue, FreightUnitValue and FreightQuantity.
            string costUnitName = resolveCostUnitName(modifiedAttributeName);
            decimal? resultingValue = null;

            // Propagation runs before selection, so siblings filled here already count toward the
            // chosen value.
            if (_aspect.CompositeUnitPropagationMode() == CompositeUnitPropagationMode.ToEmptyCompositeCostUnits)
            {
                propagateCompositeCostUnit(entityData, modifiedAttributeName, costUnitName);
            }

            // Any other mode leaves the result null, which clears the totals on a modification but
            // writes nothing on attach.
            switch (_aspect.Mode())
            {
                case SequencedCompositeMode.Default:
                    resultingValue = processDefaultSequencedCompositeMode(entityData, costUnitName);
                    break;
                case SequencedCompositeMode.AbsoluteValue:
                    resultingValue = processAbsoluteValueSequencedCompositeMode(entityData, costUnitName);
                    break;
            }
            // On attach (setOnlyIfNotNull true) a null result is skipped; on modification null is
            // written, clearing the totals when no included sub-unit has a value.
            if (!setOnlyIfNotNull || resultingValue.HasValue)
            {
                var totalValueAttribute = costUnitName + "TotalValue";
                entityData.Currency(totalValueAttribute, resultingValue);
                var unitValueAttribute = costUnitName + "UnitValue";
                entityData.Currency(unitValueAttribute, resultingValue);
                var quantityAttribute = costUnitName + "Quantity";
                entityData.Decimal(quantityAttribute, SELECTEDQUANTITY);
            }
        }


        private void propagateCompositeCostUnit(EntityData entityData, string sourceAttributeName, string costUnitName)
        {
            // An empty source copies nothing; otherwise its value goes into every other sub-unit
            // total of the same cost unit that is decimal and empty, leaving filled ones alone.
            if (!entityData.IsEmpty(sourceAttributeName))
            {
                decimal sourceValue = entityData.DecimalOrDefault(sourceAttributeName, decimal.Zero);
                foreach (var unit in _costUnits)
                {
                    string attributeName = costUnitName + "_" + unit.Name() + "TotalValue";
                    if (!attributeName.Equals(sourceAttributeName) && entityData.IsDecimal(attributeName) && entityData.IsEmpty(attributeName))
                    {
                        entityData.Decimal(attributeName, sourceValue);
                    }
                }
            }
        }

        /// <summary>
        /// Walks included sub-units in list order; a value replaces the result when its magnitude
        /// exceeds the current result's or its Sequence is higher than that of the last unit with a
        /// value. Example: 5 (sequence 1), -8 (sequence 1), 3 (sequence 2) give 5, then -8, then 3
        /// because its sequence rose.
        /// </summary>
        private decimal? processAbsoluteValueSequencedCompositeMode(EntityData entityData, string costUnitName)
        {
            decimal? resultValue = null;
            int previousSequence = 0;
            foreach (var unit in _costUnits)
            {
                if (unit.IncludeInTotal() == false)
                {
                    continue;
                }
                var sequence = unit.Sequence() ?? 0;
                var attributeName = costUnitName + "_" + unit.Name() + "TotalValue";
                if (entityData.IsDecimal(attributeName) && !entityData.IsEmpty(attributeName))
                {
                    decimal value = entityData.DecimalOrDefault(attributeName, decimal.Zero);
                    // resultValue ?? 0 makes the first nonzero value win; a first value of 0 with
                    // sequence 0 leaves the result null.
                    if (Math.Abs(value) > Math.Abs(resultValue ?? 0) || sequence > previousSequence)
                    {
                        resultValue = value;
                    }
                    // Only units holding a value advance previousSequence, so empty units do not
                    // affect the sequence comparison.
                    previousSequence = unit.Sequence() ?? 0;
                }
            }
            return resultValue;
        }

        /// <summary>
        /// Same walk as the absolute mode but compares signed values: a larger value or a higher
        /// sequence replaces the result. Example: 5 (sequence 1), -8 (sequence 1), 3 (sequence 2)
        /// give 5, then 5, then 3.
        /// </summary>
        private decimal? processDefaultSequencedCompositeMode(EntityData entityData, string costUnitName)
        {
            decimal? resultValue = null;
            int previousSequence = 0;
            foreach (var unit in _costUnits)
            {
                if (unit.IncludeInTotal() == false)
                {
                    continue;
                }
                var sequence = unit.Sequence() ?? 0;
                var attributeName = costUnitName + "_" + unit.Name() + "TotalValue";
                if (entityData.IsDecimal(attributeName) && !entityData.IsEmpty(attributeName))
                {
                    decimal value = entityData.DecimalOrDefault(attributeName, decimal.Zero);
                    // A lifted comparison against a null result is false, so the first value is
                    // taken by the explicit null test.
                    if (!resultValue.HasValue || value > resultValue || sequence > previousSequence)
                    {
                        resultValue = value;
                    }
                    previousSequence = unit.Sequence() ?? 0;
                }
            }
            return resultValue;
        }

        /// <summary>
        /// Takes everything before the last underscore, so "A_B_CTotalValue" gives "A_B"; a name
        /// without any underscore throws PlatformException.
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
