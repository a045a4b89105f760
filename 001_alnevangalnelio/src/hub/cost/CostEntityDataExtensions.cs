/*
 * Reads the cost unit name from an entity's active cost unit setting by following a fixed chain of
 * child entities.
 */
using alnevan.galnelio.cost.feature;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;
using System;

namespace alnevan.galnelio.hub.cost
{
    public static class CostEntityDataExtensions
    {
        public static string GetCostUnitName(
            this EntityData entityData, 
            string statusPath = null)
        {
            // A null or empty statusPath falls back to "Status", and a missing entity anywhere
            // along the chain gives null instead of throwing.
            return entityData?.Entity(StringHelper.NullIfEmpty(statusPath) ?? "Status")
                ?.Entity("ActiveCostUnitSetting")
                ?.Entity("Definition")
                ?.String("CostUnitName");
        }
    }
}
