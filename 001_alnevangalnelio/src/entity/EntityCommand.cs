/*
 * Names the operations an entity command can request. They cover lifecycle changes, copying and
 * moving between partitions, saving with conflict checks or versioning, locking, and reads of
 * definitions, configuration, files and history.
 */
namespace alnevan.galnelio.entity
{
    /// <summary>
    /// No member has an explicit value, so each number comes from its position starting at zero;
    /// inserting a member renumbers every member after it.
    /// </summary>
    public enum EntityCommand
    {
        ActivateEntity,
        CopyToPartition,
        BulkCopyToPartition,
        DeactivateEntity,
        DeleteEntity,
        ExecuteAction,
        GetAppEntityDefPortableViewNames,
        GetConfigurableEntityDefsForApp,
        GetDefaultEntity,
        GetDeletedListItemViews,
        GetEntityActionList,
        GetEntityConfiguration,
        GetEntityDef,
        GetEntityDefAttributes,
        GetEntityDefaults,
        GetEntityPortableViewNames,
        GetFileFromEntity,
        GetFileFromWorkflowEntity,
        GetHistory,
        GetAlnevanFileForEntityPortableView,
        GetReferenceFileFromEntity,
        Lock,
        MoveToPartition,
        RemoveEntityConfiguration,
        RestoreEntity,
        SaveEntityConfiguration,
        SaveToList,
        SaveToListConflictCheck,
        SaveToListWithVersioning,
        Unlock,
        WriteViewHistory,
    }
}
