/*
 * Plain holder for one folder partition's PlanGrid sync settings: whether PlanGrid is installed,
 * whether syncing is on, the last sync time and the sync account's id, key and label. The
 * properties only read and write their backing fields, with no checks, so they carry whatever the
 * loader parsed or the caller set.
 */
using System;

namespace alnevan.galnelio.plangrid
{
  public class PlanGridSettings
  {
    private long _folderPartitionId;
    private bool _isPlanGridInstalled;
    private DateTime _lastSyncDateTime;
    private bool _syncWithPlanGrid;
    private long _planGridSyncAccountId;
    private string _planGridSyncAccountKey;
    private string _planGridSyncAccountLabel;

    public long   FolderPartitionId      { get => _folderPartitionId;      set => _folderPartitionId = value; }
    public bool   IsPlanGridInstalled    { get => _isPlanGridInstalled;    set => _isPlanGridInstalled   = value; }
    /// <summary>
    /// DateTime is a value type, so an unset last sync time is DateTime.MinValue rather than null.
    /// </summary>
    public DateTime LastSyncDateTime     { get => _lastSyncDateTime;       set => _lastSyncDateTime      = value; }
    public bool   SyncWithPlanGrid       { get => _syncWithPlanGrid;       set => _syncWithPlanGrid      = value; }
    public long   PlanGridSyncAccountId  { get => _planGridSyncAccountId;  set => _planGridSyncAccountId = value; }
    public string PlanGridSyncAccountKey { get => _planGridSyncAccountKey; set => _planGridSyncAccountKey    = value; }
    public string PlanGridSyncAccountLabel { get => _planGridSyncAccountLabel; set => _planGridSyncAccountLabel    = value; }
  }
}
