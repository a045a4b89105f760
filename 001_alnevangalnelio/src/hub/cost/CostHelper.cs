/*
 * Static helpers that answer cost-unit questions about entity data by walking named child entities
 * and the "Parent" chain. Validation checks an attribute name against the cost unit names of a
 * status entity's settings. Entry-type lookup first climbs to the highest ancestor reached through
 * parents whose CostUnitEntryType differs from "None". It then reads either the starting entity's
 * own type, when item entry is allowed (a flag inherited from the nearest ancestor that sets it),
 * or that ancestor's configured type. Status attributes are recognised by the entity definition of
 * their first referenced entity.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.cost.feature;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.user;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.cost
{
    public static class CostHelper
    {
        /// <summary>
        /// Attribute and entity names used as lookup keys, plus the "None" entry type compared
        /// against in entry-type lookup.
        /// </summary>
        public static class Names
        {
            public const string Parent = "Parent";
            public const string Definition = "Definition";
            public const string CostUnitName = "CostUnitName";
            public const string CostUnitSetting = "CostUnitSetting";
            public const string CostUnitEntryType = "CostUnitEntryType";
            public const string AllowItemCostUnitEntry = "AllowItemCostUnitEntry";
            public const string None = "None";

        }

        /// <summary>
        /// A null or empty statusPath skips the check and returns true. Otherwise the result is
        /// true when attributeName starts with any setting's cost unit name; for example, "Labor"
        /// accepts "LaborHours". A missing status entity or no prefix match gives false.
        /// </summary>
        public static bool IsValidCostUnit(EntityData entityData, string attributeName, string statusPath)
        {
            if (string.IsNullOrEmpty(statusPath)) 
            { 
                return true;
            }

            var statusEntity = entityData.Entity(statusPath);
            if (statusEntity != null)
            {
                foreach (var costItemUnitSettingEntity in statusEntity.Entities(Names.CostUnitSetting))
                {
                    var costUnitName = costItemUnitSettingEntity.Entity(Names.Definition)?.String(Names.CostUnitName);
                    if(costUnitName != null && attributeName.StartsWith(costUnitName))
                    {
                        //found a match
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only an explicit true counts; a null result, where no entity in the chain defines the
        /// flag, is treated as false.
        /// </summary>
        public static bool IsItemCostUnitEntryAllowed(
            EntityData entityData,
            string allowItemCostUnitEntryPath = Names.AllowItemCostUnitEntry)
        {
            var value = GetItemCostUnitEntryAllowed(
                entityData: entityData,
                allowItemCostUnitEntryPath: allowItemCostUnitEntryPath);

            return value == true;
        }

        /// <summary>
        /// The entity itself is checked first, then each parent in turn; the first one that has the
        /// attribute decides the result.
        /// </summary>
        public static bool? GetItemCostUnitEntryAllowed(
            EntityData entityData,
            string allowItemCostUnitEntryPath = Names.AllowItemCostUnitEntry,
            HashSet<EntityData> traversed = null)
        {
            if (entityData?.HasAttribute(allowItemCostUnitEntryPath, true) == true)
            {
                return entityData.BooleanOrDefault(allowItemCostUnitEntryPath, false);
            }

            if(entityData?.Entity(Names.Parent) is not EntityData parent)
            {
                // Reached when entityData is null or the chain ends without any entity defining
                // the flag.
                return null;
            }

            traversed = traversed ?? new HashSet<EntityData>();
            traversed.Add(entityData);

            return GetItemCostUnitEntryAllowed(
                entityData: parent,
                allowItemCostUnitEntryPath: allowItemCostUnitEntryPath,
                traversed: traversed);
        }

        /// <summary>
        /// Returns None when entityData is null, or when the resolved ancestor neither allows item
        /// entry nor has a non-empty type at costUnitEntryTypePath.
        /// </summary>
        public static CostUnitEntryType GetCurrentCostUnitEntryType(
            EntityData entityData,
            string costUnitEntryTypePath,
            string allowItemEntryPath)
        {
            if(entityData != null)
            {
                // The climb continues while each parent's CostUnitEntryType differs from "None",
                // so it stops below the first parent set to "None".
                var nonNoneEntry = FindParent(entityData, (e) =>
                {
                    return e.String(name: Names.CostUnitEntryType) != Names.None;
                });

                if(nonNoneEntry != null)
                {
                    // When item-level entry is allowed, the starting entity's own
                    // CostUnitEntryType is used instead of the ancestor's.
                    if (IsItemCostUnitEntryAllowed(
                        entityData: nonNoneEntry,
                        allowItemCostUnitEntryPath: allowItemEntryPath))
                    {
                        if (!Enum.TryParse(
                                value: entityData.String(Names.CostUnitEntryType), 
                                result: out CostUnitEntryType result))
                        {
                            
                            // A missing or unparseable value falls back to None rather than
                            // failing.
                            result = CostUnitEntryType.None;
                        }

                        return result;
                    }

                    // The ancestor's type is read through the caller's path, not the fixed
                    // CostUnitEntryType name.
                    string costUnitEntryType = nonNoneEntry.String(costUnitEntryTypePath);
                    if (!string.IsNullOrEmpty(costUnitEntryType))
                    {
                        return EnumHelper<CostUnitEntryType>
                            .Parse(costUnitEntryType);
                    }
                }
            }

            return CostUnitEntryType.None;
        }

        /// <summary>
        /// Recurses upward while parents pass the filter and returns the last entity reached. For a
        /// chain A→B→C where B passes and C fails, starting at A returns B; with no filter it
        /// returns the root.
        /// </summary>
        public static EntityData FindParent(EntityData entityData, Func<EntityData, bool> filter = null)
        {
            if(entityData?.Entity(Names.Parent) is EntityData parent)
            {
                if(filter == null || filter.Invoke(parent))
                {
                    return FindParent(parent, filter);
                }
            }

            return entityData;
        }

        /// <summary>
        /// Only the first resolved entity is inspected; a null or empty resolution yields false.
        /// </summary>
        public static bool IsStatusPath(EntityData entityData, string path)
        {
            var resolvedEntityData = entityData?.ResolveEntities(path);
            var def = resolvedEntityData?.FirstOrDefault()?.EntityDef();
            return def == "alnevan_Cost.CostItemStatus";
        }


        /// <summary>
        /// Builds a dotted path; for example, "Status" becomes
        /// "Status.ActiveCostUnitSetting.Definition.CostUnitName", and null is returned when it
        /// does not resolve.
        /// </summary>
        public static string GetCostUnitName(alnevan.galnelio.hub.entity.EntityData entityData, string path)
        {
            return entityData.ResolveString(path + ".ActiveCostUnitSetting." + Names.Definition + "." + Names.CostUnitName, null);
        }

        /// <summary>
        /// The query is deferred, so raw attributes are read only when the result is enumerated; it
        /// yields keys of entity attributes whose first entity is a cost item status.
        /// </summary>
        public static IEnumerable<string> GetStatusAttributeNames(EntityData entityData)
        {
            return
                from p in entityData.GetRawAttributes()
                where p.Value is EntityAttributeData attribute 
                    && attribute.EntityDatas?.FirstOrDefault()?.EntityDef() == "alnevan_Cost.CostItemStatus"
                select p.Key;
        }
    }
}
