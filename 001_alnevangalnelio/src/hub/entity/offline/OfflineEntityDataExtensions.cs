/*
 * Get/set pairs for offline bookkeeping values that are kept as ordinary attributes on an entity.
 * Each getter accepts a null entity and falls back to a default: Guid.Empty, false or
 * OfflineStatus.Default. Each setter does nothing on a null entity and returns the same entity, so
 * calls can be chained. The status is stored as the enum member's name and parsed back when read.
 */
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.entity.debug;
using System;

namespace alnevan.galnelio.hub.entity.offline
{
    public static class OfflineEntityDataExtensions
    {
        public static Guid OfflineId(this EntityData entityData)
        {
            // The null-conditional makes a null entity yield null, which the ?? turns into
            // Guid.Empty.
            return entityData?.GuidOrDefault("OfflineId", Guid.Empty) ?? Guid.Empty;
        }

        public static EntityData OfflineId(this EntityData entityData, Guid offlineId)
        {
            entityData?.Guid("OfflineId", offlineId);
            return entityData;
        }

        public static bool OfflineReferencesIncluded(this EntityData entityData)
        {
            return entityData?.BooleanOrDefault("OfflineReferencesIncluded", false) ?? false;
        }

        public static EntityData OfflineReferencesIncluded(this EntityData entityData, bool included)
        {
            entityData?.Boolean("OfflineReferencesIncluded", included);
            return entityData;
        }

        public static OfflineStatus OfflineStatus(this EntityData entityData)
        {
            // OfflineStatus.Default is passed as the parse fallback; the attribute read is null
            // when the entity is null.
            return EnumHelper<OfflineStatus>.Parse(entityData?.String("OfflineStatus"), alnevan.galnelio.hub.entity.offline.OfflineStatus.Default);
        }

        public static EntityData OfflineStatus(this EntityData entityData, OfflineStatus offlineStatus)
        {
            // The member name written here is the text the getter parses back.
            entityData?.String("OfflineStatus", offlineStatus.ToString());

            return entityData;
        }

        public static Guid OfflineSyncId(this EntityData entityData)
        {
            return entityData?.GuidOrDefault("OfflineSyncId", Guid.Empty) ?? Guid.Empty;
        }

        public static EntityData OfflineSyncId(this EntityData entityData, Guid syncId)
        {
            entityData?.Guid("OfflineSyncId", syncId);

            return entityData;
        }
    }
}
