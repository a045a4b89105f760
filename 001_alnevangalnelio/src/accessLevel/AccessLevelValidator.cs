/*
 * Keeps two kinds of access data and answers checks against them. The first is the access-level
 * role held for each entity definition and partition. The second is per-definition info on which
 * attributes are visible and which are restricted. Data comes in through AddRole, or through
 * Merge, which folds another validator into this one. The lookup, visibility and HasAccessLevel
 * methods all read the same two dictionaries. For entities, HasAccessLevel gates
 * GetVisibleAttributes: an entity that passes the check gets no attribute list back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.accessLevel
{
    public class AccessLevelValidator
    {
        /// <summary>
        /// Key pattern shared by every role lookup; definition "A.B" with partition 7 gives
        /// "AccessLevel_A.B.7".
        /// </summary>
        private const string AccessLevelKey = "AccessLevel_{0}.{1}";

        /// <summary>
        /// Role per definition and partition, keyed with AccessLevelKey; AddRole overwrites an
        /// entry, while Merge keeps the higher value.
        /// </summary>
        private Dictionary<string, AccessLevelRole> _accessLevelByAppAndPartition = new Dictionary<string, AccessLevelRole>();

        /// <summary>
        /// Attribute info keyed by the bare definition name with no partition, so one entry covers
        /// every partition of that definition.
        /// </summary>
        private Dictionary<string, AccessLevelAppInfo> _activeAccessLevelDefinitions = new Dictionary<string, AccessLevelAppInfo>();

        /// <summary>
        /// Same lookup as TryGetRole, but it returns null instead of a false flag when no role is
        /// stored.
        /// </summary>
        public AccessLevelRole? GetExistingRole(string entityDef, long partitionId)
        {
            string key = string.Format(AccessLevelKey, entityDef, partitionId);

            AccessLevelRole value;

            if (!this._accessLevelByAppAndPartition.TryGetValue(key, out value))
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Folds another validator's roles and attribute infos into this one, key by key.
        /// </summary>
        public void Merge(AccessLevelValidator validator)
        {
            if (validator._accessLevelByAppAndPartition.Any())
            {
                foreach (var item in validator._accessLevelByAppAndPartition)
                {
                    if (!this._accessLevelByAppAndPartition.ContainsKey(item.Key))
                    {
                        this._accessLevelByAppAndPartition[item.Key] = item.Value;
                    }
                    else
                    {
                        // On a shared key the larger enum value wins; a stored 1 against an
                        // incoming 3 keeps 3.
                        this._accessLevelByAppAndPartition[item.Key] = item.Value > this._accessLevelByAppAndPartition[item.Key] ? item.Value : this._accessLevelByAppAndPartition[item.Key];
                    }
                }
            }

            if (validator._activeAccessLevelDefinitions.Any())
            {
                foreach (var accessLevel in validator._activeAccessLevelDefinitions)
                {
                    // A definition new to this validator is copied as is, whether enabled or not.
                    if (!this._activeAccessLevelDefinitions.ContainsKey(accessLevel.Key))
                    {
                        this._activeAccessLevelDefinitions[accessLevel.Key] = accessLevel.Value;
                        continue;
                    }

                    // When both sides are disabled, the current entry stays untouched.
                    if (!accessLevel.Value.Enabled && !this._activeAccessLevelDefinitions[accessLevel.Key].Enabled)
                    {
                        continue;
                    }

                    var currentRole = this._activeAccessLevelDefinitions[accessLevel.Key];

                    // If either list is null, the other is taken whole; when both exist, incoming
                    // names missing from the current list are appended to that same list object,
                    // so the current role's list changes in place.
                    var visibleAttributes = currentRole.VisibleAttributes ?? accessLevel.Value.VisibleAttributes;
                    if (currentRole.VisibleAttributes != null && accessLevel.Value.VisibleAttributes != null)
                    {
                        foreach (var visibleAttribute in accessLevel.Value.VisibleAttributes)
                        {
                            if (!currentRole.VisibleAttributes.Contains(visibleAttribute))
                            {
                                visibleAttributes.Add(visibleAttribute);
                            }
                        }
                    }

                    // Restricted children are combined the same way, but appended without a
                    // presence check.
                    var restrictedChildren = currentRole.RestrictedChild ?? accessLevel.Value.RestrictedChild;
                    if (currentRole.RestrictedChild != null && accessLevel.Value.RestrictedChild != null)
                    {
                        foreach (var restrictedChild in accessLevel.Value.RestrictedChild)
                        {
                            restrictedChildren.Add(restrictedChild);
                        }
                    }

                    // The merged entry is enabled if either side was.
                    var mergedRole = new AccessLevelAppInfo(currentRole.Enabled || accessLevel.Value.Enabled, visibleAttributes, restrictedChildren);
                    this._activeAccessLevelDefinitions[accessLevel.Key] = mergedRole;
                }
            }
        }

        /// <summary>
        /// True once any attribute info is stored; AddRole stores only enabled infos, but Merge
        /// copies any definition it has not seen.
        /// </summary>
        public bool HasRestrictedAttributes => this._activeAccessLevelDefinitions.Any();

        public bool TryGetRole(string definition, long partitionId, out AccessLevelRole role)
        {
            string key = string.Format(AccessLevelKey, definition, partitionId);
            return this._accessLevelByAppAndPartition.TryGetValue(key, out role);
        }

        /// <summary>
        /// The role always replaces the stored one; the info is kept only if it is enabled and no
        /// info exists yet for the definition, so the first enabled info added wins.
        /// </summary>
        internal void AddRole(string definition, long partitionId, AccessLevelRole role, AccessLevelAppInfo info)
        {
            string key = string.Format(AccessLevelKey, definition, partitionId);
            this._accessLevelByAppAndPartition[key] = role;

            if (info.Enabled && !this._activeAccessLevelDefinitions.ContainsKey(definition))
            {
                this._activeAccessLevelDefinitions.Add(definition, info);
            }
        }

        public bool HasRole(string definition, long partitionId)
        {
            string key = string.Format(AccessLevelKey, definition, partitionId);
            return this._accessLevelByAppAndPartition.ContainsKey(key);
        }

        /// <summary>
        /// False when the definition has no info or its restricted list is null.
        /// </summary>
        public bool IsRestrictedAttribute(string definition, string attributeName)
        {
            if (!this._activeAccessLevelDefinitions.ContainsKey(definition))
            {
                return false;
            }

            return this._activeAccessLevelDefinitions[definition].RestrictedChild?.Contains(attributeName) ?? false;
        }

        /// <summary>
        /// Returns null when the entity passes HasAccessLevel; otherwise it returns the
        /// definition's visible list, or null when the definition has no info.
        /// </summary>
        public List<string> GetVisibleAttributes(EntityData entity)
        {
            if (this.HasAccessLevel(entity))
            {
                return null;
            }

            if (this._activeAccessLevelDefinitions.TryGetValue(entity.EntityDef(), out var accessLevel))
            {
                return accessLevel.VisibleAttributes;
            }

            return null;
        }

        /// <summary>
        /// Skips the access-level check and returns the definition's visible list, or null.
        /// </summary>
        public List<string> GetVisibleAttributes(string entityDef)
        {

            if (this._activeAccessLevelDefinitions.TryGetValue(entityDef, out var accessLevel))
            {
                return accessLevel.VisibleAttributes;
            }

            return null;
        }

        /// <summary>
        /// Same rule as the EntityData overload, reading the definition from the Entity's EntityDef
        /// property.
        /// </summary>
        public List<string> GetVisibleAttributes(Entity entity)
        {
            if (this.HasAccessLevel(entity))
            {
                return null;
            }

            if (this._activeAccessLevelDefinitions.TryGetValue(entity.EntityDef, out var accessLevel))
            {
                return accessLevel.VisibleAttributes;
            }

            return null;
        }

        /// <summary>
        /// Only levels above 2 are checked against a stored role; a null or lower level, or no role
        /// for the entity's definition and partition, counts as having access, and with a role
        /// AccessLevelHelper decides.
        /// </summary>
        public bool HasAccessLevel(EntityData entity)
        {
            if (entity.AccessLevel() != null && (int)entity.AccessLevel() > 2)
            {
                string key = string.Format(AccessLevelKey, entity.EntityDef(), entity.PartitionId());

                if (this._accessLevelByAppAndPartition.TryGetValue(key, out var role))
                {
                    return AccessLevelHelper.HasAccessLevel(role, entity.AccessLevel());
                }
            }

            return true;
        }

        /// <summary>
        /// Same rule as the EntityData overload, with the partition taken from the entity's key.
        /// </summary>
        public bool HasAccessLevel(Entity entity)
        {
            if (entity.AccessLevel() != null && (int)entity.AccessLevel() > 2)
            {
                string key = string.Format(AccessLevelKey, entity.EntityDef, entity.Key.PartitionId);

                if (this._accessLevelByAppAndPartition.TryGetValue(key, out var role))
                {
                    return AccessLevelHelper.HasAccessLevel(role, entity.AccessLevel());
                }
            }

            return true;
        }
    }
}
