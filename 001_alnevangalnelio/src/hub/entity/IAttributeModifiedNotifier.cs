/*
 * Raises modification for an entity and path, and exposes mutable restricted attribute and entity
 * definition string sets.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity;

public interface IAttributeModifiedNotifier
{
    void FireAttributeModified(EntityData entityData, string path);

    HashSet<string> RestrictedNotifyAttributes { get; }

    HashSet<string> RestrictedNotifyEntityDefs { get; }
}
