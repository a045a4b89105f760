/*
 * Container for local-file sync setup: the sync object plus dictionaries of entity settings, file
 * listings and sync permission. The only constructor fills every member with an empty instance and
 * sets the get-only IsInitialized to true. The setters are internal, so code outside the assembly
 * can change contents but not replace them.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.account.filesync
{
    public class LocalFilesInitializeData
    {
        public bool IsInitialized { get; }
        public FileSync FileSync { get; internal set; }

        public Dictionary <string, List<FileSyncEntitySetting>> SettingsList
        {
            get; internal set;
        }

        public Dictionary<string, domain.filemanager.ListFiles> FilesList
        {
            get; internal set;
        }

        public Dictionary<string, bool> DomainSyncAllowed
        {
            get; internal set;
        }

        public LocalFilesInitializeData()
        {
            FileSync = new FileSync();
            SettingsList = new Dictionary<string, List<FileSyncEntitySetting>>();
            FilesList = new Dictionary<string, domain.filemanager.ListFiles>();
            DomainSyncAllowed = new Dictionary<string, bool>();
            IsInitialized = true;
        }
    }
}
