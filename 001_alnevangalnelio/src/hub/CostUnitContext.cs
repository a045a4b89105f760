/*
 * Context type whose constructor stores the given consolidated cost unit in a thread-static field,
 * so each thread keeps the value from the last instance built on it.
 */
using System;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub
{
    public class CostUnitContext : ThreadContext<CostUnitContext>
    {
        public enum DataContextType
        {
            Default,
            CostUnit,
            CostUnitConsolidated
        }
        [ThreadStatic]
        static ConsolidatedCostUnit _consolidated;
        public CostUnitContext(ConsolidatedCostUnit consolidated) :base(true)
        {
            _consolidated = consolidated;
        }
    }
}
