/*
 * Keeps local copies of application definitions, one XML file per dev group and name under the
 * configured workspace folder. A LiteDB database in that folder records each file's revision,
 * source revision and last-write time. Load opens the database; until then lookups return null or
 * an empty sequence, and the other methods lock on that shared instance while they query it.
 * AddUpdateDefinitionAsync writes the file and upserts its record, and HasUserModified spots local
 * edits by comparing the file's current write time with the stored one. The compare, clone and
 * merge methods fetch server content through the shell's application service and pass files to the
 * merge service or to a conflict prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AppRepository.Client.Model;
using Caliburn.Micro;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;
using LiteDB;
using MahApps.Metro.Controls.Dialogs;
using MahApps.Metro.IconPacks;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    [Export(typeof(WorkspaceService))]
    public sealed class WorkspaceService
    {
        /// <summary>
        /// One stored record per dev group and name pair; the constructor maps Key as its LiteDB
        /// document id.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DevGroup}: {Name}")]
        public sealed class WorkspaceDefinition
        {
            /// <summary>
            /// Built on first read of Key and then kept, so a later change to Name or DevGroup does
            /// not change the key.
            /// </summary>
            private DefinitionKey _key;

            public string Name { get; set; }
            public string DevGroup { get; set; }
            public long Revision { get; set; }
            /// <summary>
            /// Non-null when the content came from another dev group through a clone or merge;
            /// MergeToDevGroup refuses to run while it is set.
            /// </summary>
            public long? SourceRevision { get; set; }
            /// <summary>
            /// The file's UTC last-write time as truncated by ToDateTimeWithoutNanoseconds,
            /// recorded when the file was saved; new records start at DateTime.MinValue.
            /// </summary>
            public DateTime LastModified { get; set; }

            /// <summary>
            /// This composite id is what lookups match on (Key.Name and Key.DevGroup) and what
            /// Delete receives as a BSON document.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public DefinitionKey Key => _key ?? (_key = new DefinitionKey { Name = Name, DevGroup = DevGroup });

            public sealed class DefinitionKey
            {
                public string DevGroup { get; set; }
                public string Name { get; set; }
            }

            /// <summary>
            /// Example: workspace "C:\ws", DevGroup "Dev", Name "App" gives "C:\ws\Dev\App.xml";
            /// BsonIgnore keeps this settings-dependent path out of the database.
            /// </summary>
            [BsonIgnore]
            public string FullXmlPath => Path.Combine(Settings.Settings.Workspace, DevGroup + "\\" + Name + ".xml");

            [BsonIgnore]
            public string FullPath => FullXmlPath;
        }

        /// <summary>
        /// Single record, with its id fixed at 1, holding the workspace format version that
        /// LoadWorkspaceAsync checks.
        /// </summary>
        public sealed class WorkspaceInfo
        {
            public int Id => 1;
            public long Version { get; set; }
        }

        private const string FileName = "Workspace.bin";
        private const string FileNameDb = "Workspace.db";
        /// <summary>
        /// When the stored version is missing or differs from this value, LoadWorkspaceAsync runs
        /// the BOM upgrade pass.
        /// </summary>
        private const int WorkspaceVersion = 1;

        private LiteDatabase _db;
        private ShellViewModel _shell;

        /// <summary>
        /// Resolved from IoC on first use and cached.
        /// </summary>
        private ShellViewModel Shell => _shell ?? (_shell = IoC.Get<ShellViewModel>());
        /// <summary>
        /// True as soon as settings name a workspace, even before Load has opened the database;
        /// IsLoaded needs the database itself.
        /// </summary>
        public bool HasWorkspace => _db != null || !string.IsNullOrEmpty(Settings.Settings.Workspace);
        public bool IsLoaded => _db != null;
        public WorkspaceService()
        {
            // Registers Key as the id on the global mapper, so Upsert, FindOne and Delete by key
            // document all address the same record.
            BsonMapper.Global.Entity<WorkspaceDefinition>().Id(p => p.Key, autoId: true);
        }

        /// <summary>
        /// Does nothing when no workspace is configured, and shows an error when the folder is
        /// missing; otherwise it opens the database.
        /// </summary>
        public Task Load()
        {
            var workspacepath = Settings.Settings.Workspace;
            if (string.IsNullOrEmpty(workspacepath))
            {
                return Task.CompletedTask;
            }

            if (!Directory.Exists(workspacepath))
            {
                Shell.ShowError("Workspace path does not exist. Please update in Application Repository Explorer.");
                return Task.CompletedTask;
            }

            return LoadWorkspaceAsync();
        }

        /// <summary>
        /// Finds the existing record or creates one with LastModified at MinValue, then persists
        /// it. With persistLastModifed false, LastModified stays as it was, so once the file exists
        /// HasUserModified reports the definition as modified. With write false, only the revisions
        /// and record are stored.
        /// </summary>
        public async Task<WorkspaceDefinition> AddUpdateDefinitionAsync(string devGroup, string name, long revision, long? sourceRevision, string definitionContent, bool persistLastModifed = true, bool write = true)
        {
            if (!HasWorkspace)
            {
                throw new InvalidOperationException("No workspace configured.");
            }

            var workspaceDefinition = await GetWorkspaceDefinitionAsync(devGroup, name);

            if (workspaceDefinition == null)
            {
                workspaceDefinition = new WorkspaceDefinition
                {
                    DevGroup = devGroup,
                    Name = name,
                    LastModified = DateTime.MinValue.ToDateTimeWithoutNanoseconds(),
                };
            }

            await PersistWorkspaceDefinitionAsync(workspaceDefinition, revision, sourceRevision, definitionContent, persistLastModifed, write);

            return workspaceDefinition;
        }

        public async Task RemoveDefinitionAsync(string devGroup, string name)
        {
            if (!HasWorkspace)
            {
                throw new InvalidOperationException("No workspace configured.");
            }

            var workspaceDefinition = await GetWorkspaceDefinitionAsync(devGroup, name);

            if (workspaceDefinition == null)
            {
                return;
            }

            // The file is deleted before the database record, by the same key the record was
            // stored under.
            await FileHelper.TryDeleteAsync(workspaceDefinition.FullPath);

            await Task.Run(() =>
            {
                lock (_db)
                {
                    var collection = _db.GetCollection<WorkspaceDefinition>();
                    // Delete by id needs a document equal to the stored id, so the key is
                    // converted through the same mapper used at insert.
                    var bid = BsonMapper.Global.ToDocument(new WorkspaceDefinition.DefinitionKey()
                    {
                        DevGroup = devGroup,
                        Name = name
                    });

                    collection.Delete(bid);
                }
            });
        }

        /// <summary>
        /// With no database open, the lock falls back to a throwaway object and the result is null.
        /// </summary>
        public Task<WorkspaceDefinition> GetWorkspaceDefinitionAsync(string devGroup, string name)
        {
            return Task.Run(() =>
            {
                lock (_db ?? new object())
                {
                    var collection = _db?.GetCollection<WorkspaceDefinition>();
                    return collection?.FindOne(x => x.Key.Name == name && x.Key.DevGroup == devGroup);
                }
            });
        }

        public Task<IEnumerable<WorkspaceDefinition>> GetWorkspaceDefinitionsAsync(string devGroup)
        {
            return Task.Run(() =>
            {
                lock (_db ?? new object())
                {
                    var collection = _db?.GetCollection<WorkspaceDefinition>();
                    // Skip 0 and limit int.MaxValue return every match for the dev group; the
                    // result is an empty sequence when the database is not open.
                    return collection?.Find(x => x.Key.DevGroup == devGroup, 0, int.MaxValue) ?? Enumerable.Empty<WorkspaceDefinition>();
                }
            });
        }

        /// <summary>
        /// Returns false for no workspace, a null definition or a missing file. Both sides of the
        /// comparison use the same truncation, so only a real change in write time counts.
        /// </summary>
        public bool HasUserModified(WorkspaceDefinition workspaceDefinition)
        {
            if (!HasWorkspace || workspaceDefinition == null)
            {
                return false;
            }

            var fullpath = workspaceDefinition.FullPath;
            if (!File.Exists(fullpath))
            {
                return false;
            }

            return File.GetLastWriteTimeUtc(fullpath).ToDateTimeWithoutNanoseconds() != workspaceDefinition.LastModified;
        }

        /// <summary>
        /// Compares the local file with the server copy of the revision recorded for it; this
        /// assumes a record exists.
        /// </summary>
        public async Task CompareWithWorkspace(string devGroup, string name)
        {
            var workspaceDefinition = await GetWorkspaceDefinitionAsync(devGroup, name);
            await CompareWithRevision(devGroup, name, workspaceDefinition.Revision);
        }

        /// <summary>
        /// Fetches the given server revision, writes it to a temp file and opens a
        /// server-versus-local compare; the temp file is deleted in a continuation.
        /// </summary>
        public async Task CompareWithRevision(string devGroup, string name, long revision)
        {
            var workspaceDefinition = await GetWorkspaceDefinitionAsync(devGroup, name);

            var definition = await Shell.ApplicationService.GetAppDefinitionAsync(name, devGroup, revision);
            if (definition == null)
            {
                Shell.ShowError("The Application Repository did not return a definition.");
                return;
            }

            var workspaceFile = await FileHelper.WriteTempContent(definition.Content);
            var compareTask = IoC.Get<MergeService>().LaunchCompare(workspaceFile, $"{workspaceDefinition.Name}-{workspaceDefinition.Revision} (Server)",
                workspaceDefinition.FullPath, $"{workspaceDefinition.Name}-{workspaceDefinition.Revision} (Local)",
                true).ContinueWith(async t => await FileHelper.TryDeleteAsync(workspaceFile));
            // The wait is skipped only when LaunchCompareNonModally is set and no CompareTool is
            // configured.
            if (!Settings.Settings.LaunchCompareNonModally
                || !string.IsNullOrEmpty(Settings.Settings.CompareTool))
            {
                await compareTask;
            }
        }

        public async Task CompareWithLatest(string devGroup, string name)
        {
            var workspaceDefinition = await GetWorkspaceDefinitionAsync(devGroup, name);

            var definition = await Shell.ApplicationService.GetAppDefinitionAsync(name, devGroup);
            if (definition == null)
            {
                Shell.ShowError("The Application Repository did not return a definition.");
                return;
            }

            var latestFile = await FileHelper.WriteTempContent(definition.Content);
            // The server label carries the latest AppRevisionId and the local label the recorded
            // revision.
            var compareTask = IoC.Get<MergeService>().LaunchCompare(latestFile, $"{workspaceDefinition.Name}-{definition.AppRevisionId} (Server)",
                                                              workspaceDefinition.FullPath, $"{workspaceDefinition.Name}-{workspaceDefinition.Revision} (Local)",
                                                                true).ContinueWith(async t => await FileHelper.TryDeleteAsync(latestFile));
            if (!Settings.Settings.LaunchCompareNonModally
                || !string.IsNullOrEmpty(Settings.Settings.CompareTool))
            {
                await compareTask;
            }
        }

        /// <summary>
        /// Asks before overwriting local edits in the target dev group, copies the latest source
        /// content into the target workspace, then publishes it to the target.
        /// </summary>
        public async Task CloneToDevGroup(string devGroup, string name, string targetDevGroup)
        {
            // The record is looked up in the target dev group, since that local file is the one
            // about to be overwritten.
            var workspaceDefinition = await GetWorkspaceDefinitionAsync(targetDevGroup, name);
            if (HasUserModified(workspaceDefinition))
            {
                if (!Shell.ShowQuestion("Overwrite Changes", targetDevGroup + " with application '" + name + "' has changes, are you sure you want to overwrite?"))
                {
                    return;
                }
            }

            var definition = await Shell.ApplicationService.GetAppDefinitionAsync(name, devGroup);
            if (definition == null)
            {
                Shell.ShowError("The Application Repository did not return a definition.");
                return;
            }

            var targetDefinition = await Shell.ApplicationService.GetAppDefinitionAsync(name, targetDevGroup);
            // The revision is the target's latest server revision (0 if none) and the source
            // revision is the source's, which marks the copy as a pending clone.
            // persistLastModifed false leaves LastModified untouched.
            await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(
                targetDevGroup,
                name,
                targetDefinition?.AppRevisionId ?? 0,
                definition.AppRevisionId,
                definition.Content, false);
            // Tuple order: dev group, name, content, base revision, source revision.
            await Shell.ApplicationService.PublishApps(new[]
            {
                (targetDevGroup,
                 name,
                 definition.Content,
                 targetDefinition?.AppRevisionId ?? 0,
                 (long?)definition.AppRevisionId)
            }, comment: "Cloned from " + devGroup + ".", workItemId: 0, projectId: null, isGated: false);
        }

        /// <summary>
        /// Prepares a merge of the latest source definition into the target dev group and opens the
        /// conflict prompt for the user to resolve.
        /// </summary>
        public async Task MergeToDevGroup(string devGroup, string name, string targetDevGroup)
        {
            var workspaceDefinition = await GetWorkspaceDefinitionAsync(targetDevGroup, name);

            // A non-null SourceRevision means an earlier clone or merge into the target has not
            // been published yet.
            if (workspaceDefinition?.SourceRevision != null)
            {
                Shell.ShowError(targetDevGroup + " with application '" + name + "' has an outstanding clone or merge that has not been published.");
                return;
            }

            var definition = await Shell.ApplicationService.GetAppDefinitionAsync(name, devGroup);
            if (definition == null)
            {
                Shell.ShowError("The Application Repository did not return a definition.");
                return;
            }

            // With no local record, a target missing on the server simply receives the source
            // content at revision 0 and the method ends. Otherwise the server's target content is
            // checked out locally first, so the conflict entry has a target revision.
            if (workspaceDefinition == null)
            {
                var targetDefinition = await Shell.ApplicationService.GetAppDefinitionAsync(name, targetDevGroup);
                if (targetDefinition == null)
                {
                    await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(
                        targetDevGroup,
                        name,
                        0,
                        definition.AppRevisionId,
                        definition.Content, false);
                    return;
                }

                workspaceDefinition = await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(
                    targetDevGroup,
                    name,
                    targetDefinition.AppRevisionId,
                    targetDefinition.SourceAppRevisionId,
                    targetDefinition.Content);
            }


            // A common ancestor is looked up only for release dev groups; for the rest, null is
            // passed to the conflict handler.
            AppRevision ancestorRevision = null;
            var targetDevGroupDetails = await Shell.ApplicationService.GetDevGroup(targetDevGroup);
            if (targetDevGroupDetails?.IsRelease == true)
            {
                ancestorRevision = await Shell.ApplicationService.FindCommonAncestorAsync(name, devGroup, definition.AppRevisionId, targetDevGroup);
            }

            // Adds a single conflict entry, and its callback hands the chosen resolution type to
            // HandleConflict with the source content and ancestor.
            var conflictsViewModel = new ConflictsPromptViewModel();
            conflictsViewModel.AddConflict(name, devGroup, definition.AppRevisionId, targetDevGroup, workspaceDefinition.Revision,
                                        type =>
                                        {
                                            return Shell.ApplicationService.HandleConflict(type,
                                                name,
                                                devGroup, false,
                                                definition.AppRevisionId,
                                                definition.Content,
                                                targetDevGroup, false, ancestorRevision);
                                        });

            IoC.Get<ShellViewModel>().ShowInput("Conflicts", "Resolve conflicts:", null, promptViewModel: conflictsViewModel);
        }

        /// <summary>
        /// Requires a name, optionally rewrites the file, records the revisions and write time,
        /// then upserts the record under the database lock.
        /// </summary>
        private async Task PersistWorkspaceDefinitionAsync(WorkspaceDefinition workspaceDefinition, long revision, long? sourceRevision, string definitionContent, bool persistLastModifed = true, bool write = true)
        {
            if (string.IsNullOrEmpty(workspaceDefinition.Name))
            {
                throw new InvalidOperationException("Name cannot be empty in the workspace.");
            }

            var path = workspaceDefinition.FullPath;
            if (write)
            {
                // Creates the dev group folder on first write into it.
                Directory.CreateDirectory(Path.GetDirectoryName(path));

                if (File.Exists(path))
                {
                    // Clears attributes such as read-only so the overwrite below can open the
                    // file.
                    File.SetAttributes(path, FileAttributes.Normal);
                }

                // A StreamWriter with Encoding.UTF8 writing a new file from position 0 emits the
                // UTF-8 BOM, matching the format the upgrade pass enforces.
                using (var defininitionSW = new StreamWriter(path, false, Encoding.UTF8))
                {
                    await defininitionSW.WriteAsync(definitionContent);
                }
            }

            workspaceDefinition.Revision = revision;
            workspaceDefinition.SourceRevision = sourceRevision;

            if (persistLastModifed)
            {
                // Read after the write, so the stored time equals what HasUserModified will see;
                // with write false it captures the existing file's time.
                workspaceDefinition.LastModified = File.GetLastWriteTimeUtc(path).ToDateTimeWithoutNanoseconds();
            }

            lock (_db)
            {
                _db.GetCollection<WorkspaceDefinition>().Upsert(workspaceDefinition);
            }
        }

        private async Task LoadWorkspaceAsync()
        {
             // Closes any database opened by an earlier Load before reopening for the current
             // workspace path.
             _db?.Dispose();

            var dbpath = Path.Combine(Settings.Settings.Workspace, FileNameDb);
            // Shared connection mode with Upgrade enabled; UtcDate makes stored dates come back as
            // UTC, the same kind HasUserModified compares with.
            _db = new LiteDatabase(new ConnectionString(dbpath) { Upgrade = true, Connection = ConnectionType.Shared });
            _db.UtcDate = true;

            var collection = _db.GetCollection<WorkspaceDefinition>();
            var workspaceInfoCollection = _db.GetCollection<WorkspaceInfo>();

            var workspaceInfo = workspaceInfoCollection.FindAll().FirstOrDefault();
            // Upgrade pass: each existing definition file is given a UTF-8 BOM.
            if (workspaceInfo == null || workspaceInfo.Version != WorkspaceVersion)
            {
                await Shell.ShowProgressAsync("Workspace", "Upgrading Workspace...", () => Task.Run(() =>
                {
                    lock (_db)
                    {
                        foreach (var definition in collection.FindAll().ToArray())
                        {
                            if (File.Exists(definition.FullPath))
                            {
                                var changed = false;
                                // Checked before the BOM is added, because adding it changes the
                                // file's write time.
                                var hasUserModified = HasUserModified(definition);

                                using (var fs = new FileStream(definition.FullPath, FileMode.Open, FileAccess.ReadWrite))
                                {
                                    if (!HasBOM(fs))
                                    {
                                        PrependBOM(fs);
                                        changed = true;
                                    }
                                }

                                // The stored time moves to the new write time only for files the
                                // user had not edited, so edited files still show as modified.
                                if (changed && !hasUserModified)
                                {
                                    definition.LastModified = File.GetLastWriteTimeUtc(definition.FullPath).ToDateTimeWithoutNanoseconds();
                                    collection.Upsert(definition);
                                }
                            }
                        }

                        // Creates the version record when none exists; the upsert below stores it.
                        if (workspaceInfo == null)
                        {
                            workspaceInfo = new WorkspaceInfo
                            {
                                Version = WorkspaceVersion
                            };
                        }

                        workspaceInfoCollection.Upsert(workspaceInfo);
                    }
                }));
            }

            // Removes records with an empty name and records whose file no longer exists.
            await Task.Run(() =>
            {
                lock(_db)
                {
                    collection.DeleteMany(wd => string.IsNullOrEmpty(wd.Name));

                    foreach(var definition in collection.FindAll().ToArray())
                    {
                        if (File.Exists(definition.FullPath))
                        {
                            continue;
                        }

                        var bid = BsonMapper.Global.ToDocument(definition.Key);
                        collection.Delete(bid);
                    }
                }
            });
        }

        /// <summary>
        /// Reads the first three bytes, rewinds, and compares them with the UTF-8 preamble; in a
        /// file shorter than three bytes the unread slots stay zero and the check fails.
        /// </summary>
        private bool HasBOM(FileStream fs)
        {
            byte[] bom = new byte[3];

            fs.Read(bom, 0, 3);

            // Reset stream state
            fs.Seek(0, SeekOrigin.Begin);

            var utf8Preamble = Encoding.UTF8.GetPreamble();
            return bom[0] == utf8Preamble[0]
               && bom[1] == utf8Preamble[1]
               && bom[2] == utf8Preamble[2];
        }

        /// <summary>
        /// Reads the whole file into memory, rewinds, grows the length by the preamble size and
        /// writes the preamble followed by the original bytes; a 10-byte file becomes 13 bytes.
        /// </summary>
        private void PrependBOM(FileStream fs)
        {
            byte[] buffer = new byte[fs.Length];

            int bytesRead = 0;
            int bytesCurrent = 0;
            // Reads in a loop, since one Read may return fewer bytes than requested.
            while ((bytesCurrent = fs.Read(buffer, bytesRead, buffer.Length - bytesRead)) != 0)
                bytesRead += bytesCurrent;

            if (!fs.CanWrite) throw new ArgumentException("The specified file cannot be written.", "file");  // Check if writable.

            fs.Position = 0;
            var utf8Preamble = Encoding.UTF8.GetPreamble();

            fs.SetLength(buffer.Length + utf8Preamble.Length);
            fs.Write(utf8Preamble, 0, utf8Preamble.Length);
            fs.Write(buffer, 0, buffer.Length);
        }
    }
}
