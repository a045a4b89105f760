/*
 * A host's file sync settings as plain properties: whether sync is on, the local folder, the
 * synced projects and a nullable full-rescan flag.
 */
using System.Collections.Generic;
namespace alnevan.galnelio.kpi.account.filesync
{
    public class FileSync
    {
        public bool isEnabled { get; set; }
        public string localPath { get; set; }
        public List<FileSyncProject> projects {get; set;}
        public bool? requiresFullRescan { get; set; }
        public FileSync()
        {
            // A new instance starts with an empty project list, so callers can add to it without a
            // null check.
            projects = new List<FileSyncProject>();
        }
    }
}
