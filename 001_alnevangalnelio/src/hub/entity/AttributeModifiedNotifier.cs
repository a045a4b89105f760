/*
 * Raises attribute-modified events on an entity and then walks upward through the entities that
 * reference it. At each level it rebuilds a dotted path and raises a linked event. Two lists
 * decide what propagates: restricted attribute names and restricted entity definitions, built from
 * fixed defaults plus any extras given to the constructor. The thread's AttributeModifiedContext
 * can override these lists: it can suppress everything, disable names or entity definitions, or
 * force restricted names through.
 */
using alnevan.galnelio;
using alnevan.galnelio.hub.entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.entity
{
    public class AttributeModifiedNotifier : IAttributeModifiedNotifier
    {
        // Various attributes that we'll likely not want Workflow Objects to propagate events along.
        static readonly HashSet<string> _defaultRestrictedNotifyAttributes = new HashSet<string> {
                "_RemovedLink",
                "ProcessedTargets",
                "ProcessedSource",
                "LineageSource",
                "HubParent",
                "HubRoot",
                "HubMap",
                "HubTasks",
                "HubTask",
                "Workflows",
                "InwardReferences",
                "DomainPartition",
                "Partition",
                "OutwardReferences",
                "CreatedBy"
            };
        static readonly HashSet<string> _defaultRestrictedNotifyEntityDefs = new HashSet<string> {
                "alnevan_Core.alnevan_HubMap",
                "alnevan_Core.alnevan_HubTask",
                "alnevan_Core.alnevan_RemovedLink"
            };
        HashSet<string> _restrictedNotifyAttributes;
        HashSet<string> _restrictedNotifyEntityDefs;

        public virtual HashSet<string> RestrictedNotifyAttributes { get { return _restrictedNotifyAttributes; } }
        public virtual HashSet<string> RestrictedNotifyEntityDefs { get { return _restrictedNotifyEntityDefs; } }
        /// <summary>
        /// Without extras, the instance shares the static default sets. With extras, it gets its
        /// own copy, so the defaults shared by every instance are never changed.
        /// </summary>
        public AttributeModifiedNotifier(IEnumerable<string> additionalRestrictedAttributes = null, IEnumerable<string> additionalRestrictedEntityDefs = null)
        {
            // Add the remaining and more context dependent restricted attributes.
            if (additionalRestrictedAttributes != null && additionalRestrictedAttributes.Any())
            {
                _restrictedNotifyAttributes = new HashSet<string>(_defaultRestrictedNotifyAttributes);
                _restrictedNotifyAttributes.UnionWith(additionalRestrictedAttributes);
            }
            else
            {
                _restrictedNotifyAttributes = _defaultRestrictedNotifyAttributes;
            }

            if (additionalRestrictedEntityDefs != null && additionalRestrictedEntityDefs.Any())
            {
                _restrictedNotifyEntityDefs = new HashSet<string>(_defaultRestrictedNotifyEntityDefs);
                _restrictedNotifyEntityDefs.UnionWith(additionalRestrictedEntityDefs);
            }
            else
            {
                _restrictedNotifyEntityDefs = _defaultRestrictedNotifyEntityDefs;
            }
        }

        /// <summary>
        /// Checks run in this order: SuppressAll, then the entity's state, then Disabled, then
        /// Enabled, then the restricted lists. Disabled wins over Enabled, and Enabled only lets a
        /// restricted path through.
        /// </summary>
        public void FireAttributeModified(EntityData entityData, string path)
        {
            if (AttributeModifiedContext.Current?.IsOptionSuppressed(AttributedModifiedSuppressOptions.SuppressAll) == true) 
            {
                return;
            }

            // Only entities in the Modified state, or with the notifications flag set, raise
            // events.
            if (entityData._currentChangeState == AttributeState.Modified || entityData._fireModifiedNotifications) // If our active state changed...
            {
                // See if this attribute is suppressed
                var forceNotification = false;
                if (AttributeModifiedContext.Current?.Disabled?.Contains(path) == true)
                {
                    return;
                }
                else if (AttributeModifiedContext.Current?.Enabled?.Contains(path) == true)
                {
                    forceNotification = true;
                }
                else if (RestrictedNotifyEntityDefs.Contains(entityData._entityDef) || RestrictedNotifyAttributes.Contains(path))
                {
                    return;
                }

                // Only this first event carries the context's suppress options. The events built
                // during propagation fall back to the default.
                var attributeModifiedEventArgs = new AttributedModifiedEventArgs(notifier: entityData, owner: entityData, previous: null, name: path, supressOptions: AttributeModifiedContext.Current?.SuppressOptions);
                entityData.FireAttributeModified(attributeModifiedEventArgs);

                // Propagation is skipped when the event suppresses reference notification or when
                // no entity references this one.
                if ((entityData._parentEntityReferences != null)
                    && (entityData._parentEntityReferences.Any())
                    && !attributeModifiedEventArgs.IsOptionSuppressed(AttributedModifiedSuppressOptions.SuppressReferenceNotify)) // Loop through all our EntityData connections...
                {
                    // These objects are going to check on the array of objects they're referencing to trigger modified events up the chain of objects...
                    HashSet<EntityData> notified = new HashSet<EntityData>();
                    foreach (var parentEntityReference in entityData._parentEntityReferences)
                    {
                        var parentEntityData = parentEntityReference.Key;
                        foreach (var attributeData in parentEntityReference.Value.ToList()) // We copy the set because the underlying set will get modified when we call ChangeParent...
                        {
                            // Each parent attribute starts a fresh visited set seeded with the
                            // originator, so one branch's walk does not block another's.
                            notified.Clear();
                            notified.Add(entityData);
                            // Attributes without a name in the parent's map are skipped.
                            if (parentEntityData._entityAttributeToName.TryGetValue(attributeData, out var parentAttributeName))
                            {
                                if (shouldNotifyAttribute(parentAttributeName, forceNotification)
                                    && AttributeModifiedContext.Current?.DisabledEntityDefs?.Contains(parentEntityData.EntityDef()) != true)
                                {
                                    notifyModified(parentEntityData, path, parentAttributeName, attributeData, attributeModifiedEventArgs, ref notified, forceNotification);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises the event on this entity with the path extended by the attribute name, then
        /// recurses into each parent that is not disabled. Returns true if any event in the subtree
        /// reported firing. An entity already in notified stops the walk, which keeps reference
        /// cycles from looping.
        /// </summary>
        private bool notifyModified(EntityData entityData, string path, string attributeName, EntityAttributeData attributeData, AttributedModifiedEventArgs previous, ref HashSet<EntityData> notified, bool forceNotification)
        {
            if (notified.Contains(entityData))
            {
                return false;
            }
            notified.Add(entityData);

            var fired = false;
            // For example, path "Name" reached through attribute "Owner" becomes "Owner.Name", and
            // one level up through "Account" becomes "Account.Owner.Name".
            var newPath = attributeName + "." + path; // Build up the path that when traversed through to get to the originator entity data...
            var attributeModifiedEventArgs = new AttributedModifiedEventArgs(notifier: entityData, owner: previous.Owner, previous: previous, name: newPath);
            fired = entityData.FireAttributeModified(attributeModifiedEventArgs);

            if (entityData._parentEntityReferences != null) // Loop through all our EntityData connections...
            {
                foreach (var parentEntityReference in entityData._parentEntityReferences)
                {
                    if(AttributeModifiedContext.Current?.DisabledEntityDefs?.Contains(parentEntityReference.Key.EntityDef()) != true)
                    {
                        foreach (var parentAttributeData in parentEntityReference.Value.ToList())
                        {
                            if (parentEntityReference.Key._entityAttributeToName.TryGetValue(parentAttributeData, out var parentAttributeName))
                            {
                                if (shouldNotifyAttribute(parentAttributeName, forceNotification))
                                {
                                    // Each branch works on its own copy of the visited set. If the
                                    // branch fired, its visits are dropped. If it did not fire but
                                    // visited more entities, its set is adopted so later siblings
                                    // skip those entities.
                                    var n = new HashSet<EntityData>(notified);
                                    if (notifyModified(parentEntityReference.Key, newPath, parentAttributeName, parentAttributeData, attributeModifiedEventArgs, ref n, forceNotification))
                                    {
                                        fired = true;
                                    }
                                    else if (notified.Count != n.Count)
                                    {
                                        notified = n;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return fired;
        }

        /// <summary>
        /// A Disabled name is always blocked. A restricted name passes only when forced through
        /// Enabled.
        /// </summary>
        private bool shouldNotifyAttribute(string attributeName, bool forceNotification)
        {
            return (AttributeModifiedContext.Current?.Disabled?.Contains(attributeName) != true)
                    && (!RestrictedNotifyAttributes.Contains(attributeName)
                    || forceNotification);
        }
    }
}
