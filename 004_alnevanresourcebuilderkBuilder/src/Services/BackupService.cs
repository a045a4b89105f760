/*
 * Makes backup copies of unsaved work in a "kBuilder Backup" folder under the user's temp
 * directory, and deletes that folder. Each backup goes into a new GUID-named subfolder, so backups
 * never share a folder. All three operations take the same instance lock, so a clean cannot run
 * while a backup on this instance is writing. Progress is reported to the shell's output with a
 * file URI of the backup folder.
 */
using alnevan.resourcebuilder.kBuilder.Project;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    [Export(typeof(BackupService))]
    public sealed class BackupService
    {
        [Import]
        public Shell.ShellViewModel Shell { get; private set; }

        /// <summary>
        /// Returns at once when the project is not dirty; otherwise saves only the dirty apps, each
        /// through the shell's application service.
        /// </summary>
        public async Task Backup(ProjectViewModel project)
        {
            if (!project.IsDirty)
            {
                return;
            }

            var tempPath = Path.Combine(Path.GetTempPath(), "kBuilder Backup");
            using (SyncLock.Lock())
            {
                Directory.CreateDirectory(tempPath);
                var appFolders = Directory.GetDirectories(tempPath);
                // A fresh GUID folder per call keeps this backup apart from earlier ones.
                string appFolder = Path.Combine(tempPath, Guid.NewGuid().ToString());
                bool saved = false;
                foreach (var app in project.Apps.Where(a => a.IsDirty))
                {
                    saved = true;
                    // Apps that have a path are saved under that file's name without extension,
                    // for example "C:\Apps\Orders.xml" gives "Orders"; unsaved apps fall back to
                    // their Name.
                    string fileName = app.Name;
                    if (!string.IsNullOrEmpty(app.Path))
                    {
                        fileName = Path.GetFileNameWithoutExtension(app.Path);
                    }
                    await Shell.ApplicationService.SaveApp(app, Path.Combine(appFolder, fileName));
                }
                // The message is only written when at least one dirty app was saved.
                if (saved == true)
                {
                    Shell.Output($"#Modified applications#{new Uri(appFolder).AbsoluteUri}# backup complete.");
                }
            }
        }

        /// <summary>
        /// Copies the workspace definition file, unchanged, into its own new GUID folder, named
        /// after the original without its extension.
        /// </summary>
        public void Backup(WorkspaceService.WorkspaceDefinition definition)
        {
            var tempPath = Path.Combine(Path.GetTempPath(), "kBuilder Backup");
            using (SyncLock.Lock())
            {
                Directory.CreateDirectory(tempPath);
                var folders = Directory.GetDirectories(tempPath);
                string workspacePath = Path.Combine(tempPath, Guid.NewGuid().ToString());
                string workspaceFile = Path.GetFileNameWithoutExtension(definition.FullPath);
                string filePath = Path.Combine(workspacePath, workspaceFile);

                Directory.CreateDirectory(workspacePath);
                File.Copy(definition.FullPath, filePath);
                Shell.Output($"#{workspaceFile}#{new Uri(workspacePath).AbsoluteUri}# backup complete.");
            }
        }

        /// <summary>
        /// Deletes the whole backup folder, but only when this is the only running process with the
        /// entry assembly's name. A second running instance could still be writing backups there.
        /// </summary>
        public void Clean()
        {
            var appName = Assembly.GetEntryAssembly().GetName().Name;
            var processes = Process.GetProcessesByName(appName);
            if (processes.Length > 1)
            {
                // Another instance is still running.
                return;
            }
            using (SyncLock.Lock())
            {
                var tempPath = Path.Combine(Path.GetTempPath(), "kBuilder Backup");
                if (Directory.Exists(tempPath))
                {
                    try
                    {
                        // Any failure to delete, such as a file still open, is ignored and leaves
                        // the folder in place.
                        Directory.Delete(tempPath, true);
                    }
                    catch
                    {
                        // Don't worry about it.
                    }
                }
            }
        }

        private AsyncLock SyncLock { get; } = new AsyncLock();
    }
}
