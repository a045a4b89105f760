/*
 * Keeps each cost unit's Quantity, UnitValue and TotalValue attributes consistent on an entity
 * according to the current cost edit mode. Attribute names are built by appending these suffixes
 * to a cost unit name, so a unit named Labor uses LaborQuantity, LaborUnitValue and
 * LaborTotalValue. Attach aligns CostUnitEntryType with the parent and reads the mode. Each later
 * change passes, in order, through mode switching, status validation, entry-type alignment and
 * value calculation, and then reaches the CostTaxManager if one is set. A flag makes nested change
 * events return while the handlers write values.
 */
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.hub.aspect;
using alnevan.galnelio.hub.cost;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.hub.entity;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.entity.aspect
{
    public class CostUnitTotalAspectInstance : AspectInstance
    {
        /// <summary>
        /// Mode currently applied. It is read from the aspect through GetModeFromPath on attach,
        /// after an entry-type change and on mode-path changes.
        /// </summary>
        private CostEditMode _costEditMode;
        private CostUnitTotalAspect _aspect;
        private bool _disable;
        private EntityDefCost _entityDefCost;

        /// <summary>
        /// Builds a fresh aspect set to the given mode instead of taking a configured one.
        /// </summary>
        public CostUnitTotalAspectInstance(CostEditMode costEditMode, EntityDefCost entityDefCost) : this(new CostUnitTotalAspect().Mode(costEditMode), entityDefCost) { }

        public CostUnitTotalAspectInstance(CostUnitTotalAspect aspect, EntityDefCost entityDefCost)
        {
            _aspect = aspect;
            _entityDefCost = entityDefCost;
        }

        public override void Attach(EntityData entityData, CostTaxManager costTaxManager)
        {
            base.Attach(entityData, costTaxManager);
            // Runs before the mode is read, so the mode reflects any entry type copied from the
            // parent.
            ensureCostUnitEntryType(entityData);

            _costEditMode = _aspect.GetModeFromPath(entityData);
        }

        protected bool isCostEditMode(params CostEditMode[] modes)
        {
            // True when the current mode equals any of the given modes; with no modes it is false.
            return modes.Any(m => m == _costEditMode);
        }

        /// <summary>
        /// Copies the parent's CostUnitEntryType onto this entity when the parent has a value other
        /// than None that differs from the entity's own.
        /// </summary>
        protected void ensureCostUnitEntryType(EntityData entityData)
        {
            var entityDataParent = entityData.Entity(Names.Parent);
            var costUnitEntryTypeOnParent = entityDataParent?.String(Names.CostUnitEntryType);
            if (!string.IsNullOrEmpty(costUnitEntryTypeOnParent) && costUnitEntryTypeOnParent != Names.None)
            {
                // Value on cost unit is empty or does not match cost unit setting on parent
                if (entityData.String(Names.CostUnitEntryType) != costUnitEntryTypeOnParent)
                {
                    // Keep an entered value unless the parent disallows item cost unit entry
                    if (!entityData.IsEmpty(Names.CostUnitEntryType)
                        && CostHelper.GetItemCostUnitEntryAllowed(entityDataParent, Names.AllowItemCostUnitEntry, null) != false)
                    {
                        // Reached when the entity already has its own value and the parent's
                        // AllowItemCostUnitEntry check is not false; a null result counts as
                        // allowed, so only an explicit false replaces the entity's value.
                        return;
                    }

                    using (AttributeModifiedContext.SuppressAll())
                    {
                        entityData.String(Names.CostUnitEntryType, costUnitEntryTypeOnParent);
                    }

                    // Cost edit mode depends on CostUnitEntryType
                    _costEditMode = _aspect.GetModeFromPath(entityData);
                }
            }
        }

        protected override void entityDataModified(object sender, AttributedModifiedEventArgs e)
        {
            if (_disable)
            {
                return;
            }

            try
            {
                // The handlers below write attributes. If those writes raise this event again, the
                // flag makes the nested calls return, so only the original change is processed.
                _disable = true;

                // Mode handling runs first, so the later steps use the mode in force after this
                // change.
                handleModePath(e.Path, e.Notifier);
                handleStatusPath(e.Path, e.Notifier);
                handleCostUnitEntryType(e.Path, e.Notifier);
                handleCalculations(e.Path, e.Notifier);

                // The tax manager sees each event that reaches this point, whether or not a
                // calculation applied.
                CostTaxManager?.HandleEntityDataEvents(e);
            }
            finally
            {
                _disable = false;
            }
        }

        protected void handleStatusPath(string path, EntityData entityData)
        {
            // Only top-level attribute names are considered; a path containing a dot never
            // triggers validation here.
            if (!path.Contains(".") && CostHelper.IsStatusPath(entityData, path))
            {
                var costUnitName = CostHelper.GetCostUnitName(entityData, path);
                ensureValidCostUnitValues(costUnitName, entityData);
            }
        }

        protected void handleModePath(string path, EntityData entityData)
        {
            if (! string.IsNullOrEmpty(_aspect.ModePath()))
            {
                // oldCostEditMode holds the mode GetModeFromPath reads from the entity now, while
                // _costEditMode still holds the mode applied before this change.
                var oldCostEditMode = _aspect.GetModeFromPath(entityData);
                if (path == _aspect.ModePath())
                {
                    // If switching from TotalValue mode to another, reset unit value to total value and set quantity to 1.
                    // Otherwise, this leaves unit value and quantity in a state that makes sense only in TotalValue
                    // mode (quantity = 1, unit = total).
                    if (oldCostEditMode != _costEditMode && _costEditMode == CostEditMode.TotalValue)
                    {
                        // Example: leaving TotalValue mode with a total of 120 writes UnitValue
                        // 120 and Quantity 1 for the status path's cost unit.
                        var costUnitName = entityData.GetCostUnitName(_aspect.StatusPath());
                        if (!string.IsNullOrEmpty(costUnitName))
                        {
                            entityData.Decimal(costUnitName + "UnitValue", entityData.Decimal(costUnitName + "TotalValue"));
                            entityData.Decimal(costUnitName + "Quantity", 1m);
                        }
                    }

                    // The field takes the newly read mode only when the changed path is the mode
                    // path itself.
                    _costEditMode = oldCostEditMode;
                }
            }
        }

        protected void ensureValidCostUnitValues(string costUnitName, EntityData entityData)
        {
            // An empty cost unit name does nothing. Missing values count as zero, so a unit with
            // only TotalValue 50 in UnitPrice mode ends with Quantity 1 and UnitValue 50.
            if (! string.IsNullOrEmpty(costUnitName))
            {
                var quantityAttributeName = costUnitName + "Quantity";
                var unitValueAttributeName = costUnitName + "UnitValue";
                var totalValueAttributeName = costUnitName + "TotalValue";

                var quantity = entityData.DecimalOrDefault(quantityAttributeName, decimal.Zero);
                var unitValue = entityData.DecimalOrDefault(unitValueAttributeName, decimal.Zero);
                var totalValue = entityData.DecimalOrDefault(totalValueAttributeName, decimal.Zero);

                // In LumpSum only the total is kept; the zeroing happens only when quantity or
                // unit value is non-zero, so otherwise no write occurs.
                if (isCostEditMode(CostEditMode.LumpSum)
                    && (quantity != decimal.Zero || unitValue != decimal.Zero))
                {
                    // this step does not need in configuration phase but in this case quantity and unit value needs to be cleared to calculate tax
                    entityData.Decimal(quantityAttributeName, 0m);
                    entityData.Decimal(unitValueAttributeName, 0m);
                }
                else if (isCostEditMode(CostEditMode.UnitPrice, CostEditMode.UnitPriceCalculated, CostEditMode.TotalValue)
                         && quantity == decimal.Zero && unitValue == decimal.Zero
                         && totalValue != decimal.Zero)
                {
                    // UnitPrice and UnitPriceCalculated calls calculateQuantity in their respective EditMode.
                    // If entityData has no unit value or quantity, but does have a total cost value then calculate unit value in UnitPrice mode
                    // because calculateQuantity checks totalvalue, unitvalue
                    // in that order so if total value exists it wont calculate unit value.
                    // And when calling calculate in UnitPriceCalculated then it wont calculateUnitValue at all if it has no unitValue, so calculateQuantity is needed
                    entityData.Decimal(quantityAttributeName, 1m);
                    entityData.Decimal(unitValueAttributeName, totalValue);
                }
            }
        }

        protected void handleCostUnitEntryType(string path, EntityData entityData)
        {
            // Runs on every change, not only on entry-type changes, so the parent's value is
            // re-applied whenever it differs.
            ensureCostUnitEntryType(entityData);

            if (path.Equals(Names.CostUnitEntryType))
            {
                // Cost edit mode depends on CostUnitEntryType; update before ensureValidCostUnitValues, which uses the
                // current _costEditMode to decide which values are valid to keep
                _costEditMode = _aspect.GetModeFromPath(entityData);

                // CostUnitEntryType was modified, must ensure valid cost unit values in all status paths.
                var attributeNames = getStatusPaths(entityData).ToList();
                // The list is materialised first. Each status attribute's cost unit is then
                // validated under the updated mode; a null or empty name yields a null cost unit,
                // which is skipped.
                foreach (var attributeName in attributeNames)
                {
                    string costUnitName = string.IsNullOrEmpty(attributeName) ? null : CostHelper.GetCostUnitName(entityData, attributeName);
                    ensureValidCostUnitValues(costUnitName, entityData);
                }
            }
        }

        protected System.Collections.Generic.IEnumerable<string> getStatusPaths(EntityData entityData)
        {
            // A configured status path restricts validation to that single path; otherwise
            // CostHelper supplies the entity's status attribute names.
            if (! string.IsNullOrEmpty(_aspect.StatusPath()))
            {
                return new[] { _aspect.StatusPath() };
            }

            return CostHelper.GetStatusAttributeNames(entityData);
        }

        protected void handleCalculations(string attributeName, EntityData entityData)
        {
            // Dotted paths, and names CostHelper does not accept as a valid cost unit for the
            // status path, are ignored.
            if (attributeName.Contains(".") || !CostHelper.IsValidCostUnit(entityData, attributeName, _aspect.StatusPath()))
            {
                return;
            }

            // Handles Quantity changes in modes other than TotalValue and LumpSum. Eight
            // characters are trimmed to get the cost unit name, e.g. LaborQuantity gives Labor.
            if (attributeName.EndsWith("Quantity") && _costEditMode != CostEditMode.TotalValue && _costEditMode != CostEditMode.LumpSum)
            {
                var costUnitName = attributeName.Substring(0, attributeName.Length - 8);
                // UnitPriceCalculated, or All with no unit value yet, derives the unit value as
                // total over quantity. Otherwise quantity 4 and unit value 2.5 give a total of 10.
                if (isCostEditMode(CostEditMode.UnitPriceCalculated) ||
                    (isCostEditMode(CostEditMode.All) && entityData.IsEmpty(costUnitName + "UnitValue")))
                {
                    calculateUnitValue(entityData, costUnitName);
                }
                else
                {
                    calculateTotalValue(entityData, costUnitName);
                }
            }
            else
            if (attributeName.EndsWith("UnitValue") && isCostEditMode(CostEditMode.UnitPrice, CostEditMode.All, CostEditMode.Default))
            {
                // Removing the nine-character UnitValue suffix gives the cost unit. Quantity is
                // derived when calculateQuantity's conditions hold; otherwise the total is
                // recomputed.
                var costUnitName = attributeName.Substring(0, attributeName.Length - 9);
                if (!calculateQuantity(entityData, costUnitName))
                {
                    calculateTotalValue(entityData, costUnitName);
                }
            }
            else
            if (attributeName.EndsWith("TotalValue") && isCostEditMode(CostEditMode.All, CostEditMode.UnitPriceCalculated))
            {
                // For TotalValue changes in All or UnitPriceCalculated, a missing quantity is
                // derived first; otherwise the unit value is recomputed from the new total.
                var costUnitName = attributeName.Substring(0, attributeName.Length - 10);
                if (!calculateQuantity(entityData, costUnitName))
                {
                    calculateUnitValue(entityData, costUnitName);
                }
            }
            else
            if (attributeName.EndsWith("TotalValue"))
            {
                // TotalValue changes in any other mode are handled by the mode checks below; modes
                // not listed there change nothing.
                var costUnitName = attributeName.Substring(0, attributeName.Length - 10);
                var quantityAttributeName = costUnitName + "Quantity";
                var unitValueAttributeName = costUnitName + "UnitValue";
                var totalValueAttributeName = costUnitName + "TotalValue";

                var quantity = entityData.DecimalOrDefault(quantityAttributeName, decimal.Zero);
                var unitValue = entityData.DecimalOrDefault(unitValueAttributeName, decimal.Zero);
                var totalValue = entityData.DecimalOrDefault(totalValueAttributeName, decimal.Zero);

                if (isCostEditMode(CostEditMode.TotalValue, CostEditMode.Default))
                {
                    // A non-zero quantity is kept and the unit value is rederived, e.g. a total of
                    // 90 over quantity 3 gives 30.
                    if (quantity != decimal.Zero)
                    {
                        calculateUnitValue(entityData, costUnitName);
                    }
                    else
                    {
                        // migrated db has no quantity for total value
                        entityData.Decimal(quantityAttributeName, 1m);
                        entityData.Decimal(unitValueAttributeName, totalValue);
                    }
                }
                else if (attributeName.EndsWith("TotalValue") && isCostEditMode(CostEditMode.LumpSum))
                {
                    //this step does not need in configuration phase but in this case quantity and unit value needs to be cleared to calculate tax
                    entityData.Decimal(quantityAttributeName, 0m);
                    entityData.Decimal(unitValueAttributeName, 0m);
                }
                else if (attributeName.EndsWith("TotalValue") && isCostEditMode(CostEditMode.UnitPrice))
                {
                    // migrated db has total cost value but no records
                    if (quantity == decimal.Zero && unitValue == decimal.Zero
                        && totalValue != decimal.Zero)
                    {
                        entityData.Decimal(quantityAttributeName, 1m);
                        entityData.Decimal(unitValueAttributeName, totalValue);
                    }
                    else if (unitValue == decimal.Zero && totalValue != decimal.Zero)
                    {
                        // Quantity is non-zero here, because the case with both quantity and unit
                        // value zero was taken above; a total of 60 with quantity 4 gives 15.
                        entityData.Decimal(unitValueAttributeName, totalValue / quantity);
                    }
                    else if (totalValue != decimal.Zero && quantity != decimal.Zero)
                    {
                        // With both values present, the unit value is overwritten from the new
                        // total and the existing quantity.
                        var val = totalValue / quantity;
                        entityData.Decimal(unitValueAttributeName, val);
                    }
                }
            }
        }

        /// <summary>
        /// Fills Quantity only when it is empty, the total is present and the unit value is
        /// non-zero, e.g. 12 / 3 gives 4. Returns whether it wrote.
        /// </summary>
        private bool calculateQuantity(EntityData data, string costUnitName)
        {
            var quantityAttributeName = costUnitName + "Quantity";
            var unitValueAttributeName = costUnitName + "UnitValue";
            var totalValueAttributeName = costUnitName + "TotalValue";

            var unitValue = data.DecimalOrDefault(unitValueAttributeName, decimal.Zero);
            if (data.IsEmpty(quantityAttributeName) && !data.IsEmpty(totalValueAttributeName) && unitValue != decimal.Zero)
            {
                data.Decimal(quantityAttributeName, data.Decimal(totalValueAttributeName) / data.Decimal(unitValueAttributeName));
                return true;
            }

            return false;
        }

        /// <summary>
        /// When IsTaxable is set, the tax is the total times the rate as a percent, e.g. 200 at
        /// rate 5 gives 10, and it is written to the TaxAmount attribute. Otherwise that attribute
        /// is emptied and null is returned.
        /// </summary>
        private decimal? calculateTaxAmount(EntityData data, string costUnitName, decimal total)
        {
            decimal? taxAmount = null;
            var taxAmtAttributeName = costUnitName + "TaxAmount";
            var taxRateAttributeName = costUnitName + "TaxRate";
            var isTaxable = data.BooleanOrDefault("IsTaxable", false);

            if (isTaxable)
            {
                var taxRate = data.DecimalOrDefault(taxRateAttributeName, decimal.Zero);
                taxAmount = total * (taxRate / 100m);
                data.Decimal(taxAmtAttributeName, taxAmount);
            }
            else
            {
                data.Empty(taxAmtAttributeName);
            }

            return taxAmount;
        }

        /// <summary>
        /// If either quantity or unit value is empty, the total is cleared by writing null rather
        /// than zero.
        /// </summary>
        private void calculateTotalValue(EntityData data, string costUnitName)
        {
            var quantityAttributeName = costUnitName + "Quantity";
            var unitValueAttributeName = costUnitName + "UnitValue";
            var totalValueAttributeName = costUnitName + "TotalValue";
            if (!data.IsEmpty(quantityAttributeName) && !data.IsEmpty(unitValueAttributeName))
            {
                var total = data.Decimal(quantityAttributeName) * data.Decimal(unitValueAttributeName);
                data.Decimal(totalValueAttributeName, total);
            }
            else
            {
                data.Decimal(totalValueAttributeName, (decimal?) null);
            }
        }

        /// <summary>
        /// Writes total divided by quantity; a zero or missing quantity, or an empty total, clears
        /// the unit value instead.
        /// </summary>
        private void calculateUnitValue(EntityData data, string costUnitName)
        {
            var quantityAttributeName = costUnitName + "Quantity";
            var unitValueAttributeName = costUnitName + "UnitValue";
            var totalValueAttributeName = costUnitName + "TotalValue";

            var quantity = data.DecimalOrDefault(quantityAttributeName, decimal.Zero);
            if (quantity != decimal.Zero && !data.IsEmpty(totalValueAttributeName))
            {
                data.Decimal(unitValueAttributeName, data.Decimal(totalValueAttributeName) / quantity);
            }
            else
            {
                data.Decimal(unitValueAttributeName, (decimal?) null);
            }
        }

        /// <summary>
        /// Attribute names and the None marker used when aligning CostUnitEntryType with the
        /// parent.
        /// </summary>
        internal static class Names
        {
            public const string Parent = "Parent";
            public const string CostUnitEntryType = "CostUnitEntryType";
            public const string AllowItemCostUnitEntry = "AllowItemCostUnitEntry";
            public const string None = "None";
        }
    }
}
