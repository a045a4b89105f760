/*
 * Static rules that compare numeric entity access levels with each other and with an
 * AccessLevelRole, treating both enums as ordered integers. Entities arrive as EntityData or
 * Entity through parallel overloads with identical logic. The combined IsRestrictedAccessLevel
 * overloads chain the checks in order: a Deactivated role passes outright, then the role is tested
 * against the entity's level, then an original level is tested against the entity. The first
 * failure is returned as an AccessLevelIncompatibility.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.accessLevel
{
    public static class AccessLevelHelper
    {
        public const string AccessLevelParameter = "AccessLevel";

        /// <summary>
        /// Stores level as an int on the entity. A null entity is ignored.
        /// </summary>
        public static void AssignAccessLevel(EntityAccessLevel level, EntityData entity)
        {
           
            if (entity != null)
            {
                if (level == EntityAccessLevel.None)
                {
                    // If assigning None, only set it if the entity has an access level.
                    if (entity.AccessLevel() != null)
                    {
                        entity.AccessLevel((int)level);
                    }
                }
                else
                {
                    entity.AccessLevel((int)level);
                }
            }
        }

        /// <summary>
        /// Determines if we should warn when assigning an access level to a collection of entities
        /// </summary>
        /// <param name="level">The new level being assigned</param>
        /// <param name="entities">The entities in question</param>
        public static bool ShouldWarnWhenAssignAccessLevel(EntityAccessLevel level, IEnumerable<EntityData> entities)
        {
            // Null entities are skipped, an empty sequence returns false, and a null sequence
            // throws. Any entity whose initial level was Restricted and whose new level ranks
            // below Restricted triggers the warning, because that entity is being lowered from
            // Restricted.
            foreach (var entity in entities)
            {
                if (entity != null && entity._initialAccessLevel.HasValue
                                   && entity._initialAccessLevel.Value == (int)(EntityAccessLevel.Restricted)
                                   && (int)(EntityAccessLevel.Restricted) > (int)level)
                {
                    return true;
                }
            }

            return false;
        }
        
        public static EntityAccessLevel GetLevelForEntity(EntityData entity)
        {
            // An unset level is cast from 0, while a null entity yields EntityAccessLevel.None.
            return entity != null ? (EntityAccessLevel)(entity.AccessLevel() ?? 0) : EntityAccessLevel.None;
        }
        
        public static EntityAccessLevel GetLevelForEntity(Entity entity)
        {
            return entity != null ? (EntityAccessLevel)(entity.AccessLevel() ?? 0) : EntityAccessLevel.None;
        }
        
        /// <summary>
        /// A null entity is always compatible. An unset entity level counts as 0. Otherwise
        /// currentLevel must be at least the entity's level, so an entity stored at 2 is
        /// incompatible with a current level whose value is 1.
        /// </summary>
        public static bool IsCompatibleAccessLevel(EntityAccessLevel currentLevel, EntityData entity)
        {
            if (entity == null)
            {
                return true;
            }
            
            var firstLevel = entity.AccessLevel() ?? 0;

            return (int)currentLevel >= firstLevel;
        }
        
        public static bool IsCompatibleAccessLevel(EntityAccessLevel currentLevel, Entity entity)
        {
            if (entity == null)
            {
                return true;
            }
            
            var firstLevel = entity.AccessLevel() ?? 0;

            return (int)currentLevel >= firstLevel;
        }
        
        public static bool IsRestrictedAccessLevel(EntityData entity)
        {
            // This is a lifted comparison: a null entity or unset level gives null > x, which is
            // false, so only stored levels above Sensitive count as restricted.
            return entity?.AccessLevel() > (int)EntityAccessLevel.Sensitive;
        }
        
        public static bool IsRestrictedAccessLevel(Entity entity)
        {
            return entity?.AccessLevel() > (int)EntityAccessLevel.Sensitive;
        }
        
        public static bool HasAccessLevel(AccessLevelRole role, Entity entity)
        {
            return HasAccessLevel(role, GetLevelForEntity(entity));
        }
        
        public static bool HasAccessLevel(AccessLevelRole role, EntityData entity)
        {
            return HasAccessLevel(role, GetLevelForEntity(entity));
        }
        
        public static bool HasAccessLevel(AccessLevelRole role, EntityAccessLevel value = EntityAccessLevel.None)
        {
            // A role passes when its integer value is at least the level's value. With the default
            // None, any role whose value is at least None's passes.
            return (int)role >= (int)value;
        }
        
        public static bool HasAccessLevel(AccessLevelRole role, int? value)
        {
            // A null level falls back to None, matching the EntityAccessLevel overload.
            return ((int)role) >= (value ?? (int)EntityAccessLevel.None);
        }
        
        public static AccessLevelIncompatibility IsRestrictedAccessLevel(AccessLevelRole? role, EntityData entity, EntityAccessLevel? originalEntityAccessLevel)
        {
            // A null role does not match this pattern. It is replaced by Deactivated below and
            // compared numerically instead of being passed here.
            if (role is AccessLevelRole.Deactivated)
            {
                return AccessLevelIncompatibility.Compatible;
            }
            
            if (!HasAccessLevel(role ?? AccessLevelRole.Deactivated, entity))
            {
                return AccessLevelIncompatibility.RoleIncompatibility;
            }
            
            // This check is skipped when no original level is supplied.
            if (originalEntityAccessLevel != null && !IsCompatibleAccessLevel(originalEntityAccessLevel.Value, entity))
            {
                return AccessLevelIncompatibility.EntityIncompatibility;
            }
            
            return AccessLevelIncompatibility.Compatible;
        }

        public static AccessLevelIncompatibility IsRestrictedAccessLevel(AccessLevelRole? role, Entity entity, EntityAccessLevel? originalEntityAccessLevel)
        {
            if (role is AccessLevelRole.Deactivated)
            {
                return AccessLevelIncompatibility.Compatible;
            }

            if (!HasAccessLevel(role ?? AccessLevelRole.Deactivated, entity))
            {
                return AccessLevelIncompatibility.RoleIncompatibility;
            }

            if (originalEntityAccessLevel != null && !IsCompatibleAccessLevel(originalEntityAccessLevel.Value, entity))
            {
                return AccessLevelIncompatibility.EntityIncompatibility;
            }

            return AccessLevelIncompatibility.Compatible;
        }
    }
}
