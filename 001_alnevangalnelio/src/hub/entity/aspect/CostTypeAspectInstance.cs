/*
 * Keeps an entity's cost-type-specific decimal attributes in step with its generic cost-unit
 * values whenever the cost type, the status, or any Quantity, UnitValue or TotalValue attribute
 * changes on the entity itself. The cost unit name is read through Status → ActiveCostUnitSetting
 * → Definition. The handler copies the generic values into attributes named after that cost unit
 * and the cost type, and empties the other decimal attributes under the same cost unit prefix. A
 * flag on the instance makes the handler ignore the change events raised by its own writes.
 */
using alnevan.galnelio.hub.aspect;
using System;

namespace alnevan.galnelio.hub.entity.aspect
{
    public class CostTypeAspectInstance : AspectInstance
    {
        private string _costTypePath;
        /// <summary>
        /// Set while the handler writes, so the events its own writes raise return at once; without
        /// it, writing a name ending in "Quantity" would re-enter the handler.
        /// </summary>
        private bool _disable;

        public CostTypeAspectInstance(CostTypeAspect aspect)
        {
            _costTypePath = aspect.TypePath();
        }

        protected override void entityDataModified(object sender, AttributedModifiedEventArgs e)
        {
            if (_disable) return;
            // Only changes made directly on the owning entity count, not changes reported from a
            // nested entity.
            if (e.Notifier != e.Owner) return;

            if (e.Path == "CostType"
                || e.Path == "Status"
                || e.Path.EndsWith("TotalValue")
                || e.Path.EndsWith("UnitValue")
                || e.Path.EndsWith("Quantity")
            )
            {
                string costType = e.Owner.String("CostType");
                EntityData status = e.Owner.Entity("Status");
                EntityData activeCostUnitSetting = status?.Entity("ActiveCostUnitSetting");
                var settings = status?.Entities("CostUnitSetting");
                EntityData definition = activeCostUnitSetting?.Entity("Definition");
                string costUnitName = definition?.String("CostUnitName");

                // A null anywhere in the Status chain leaves costUnitName null, and nothing is
                // changed.
                if (string.IsNullOrEmpty(costUnitName) || string.IsNullOrEmpty(costType)) return;

                _disable = true;

                try
                {
                    // With cost unit "Hour" and cost type "Extra", the targets are
                    // "Hour_ExtraQuantity", "Hour_ExtraUnitValue" and "Hour_ExtraTotalValue".
                    string start = costUnitName + "_" + costType;

                    string targetQuantityName = start + "Quantity";
                    string targetUnitValueName = start + "UnitValue";
                    string targetTotalValueName = start+ "TotalValue";

                    //
                    // Clear the other attributes for quantity, unit and total value
                    //
                    e.Owner.VisitAttributes(null, (_context, ed, name, attributeData) =>
                    {
                        // Empties every other decimal attribute with the "Hour_" prefix, so only
                        // the current cost type keeps values.
                        if (name.StartsWith(costUnitName  + "_") && name != targetQuantityName  && name != targetUnitValueName && name != targetTotalValueName && attributeData is DecimalAttributeData)
                        {
                            e.Owner.Empty(name);
                        }
                    });

                    // Reads the generic "HourQuantity" and copies it, with 0 when it is absent.
                    e.Owner.Decimal(targetQuantityName, e.Owner.DecimalOrDefault(costUnitName + "Quantity", 0));
                    e.Owner.Decimal(targetUnitValueName, e.Owner.DecimalOrDefault(costUnitName + "UnitValue", 0));
                    e.Owner.Decimal(targetTotalValueName, e.Owner.DecimalOrDefault(costUnitName + "TotalValue", 0));
                }
                catch
                {
                    // ignored
                    // Don't crash
                }

                // The catch takes every exception, so the flag is always cleared here.
                _disable = false;
            }
        }
    }
}
