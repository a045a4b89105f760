/*
 * Builds a snapshot of a partition in three passes that share one SnapshotManifest and one path
 * shortener. First, for each app, throttled tasks ask the KPI strategy for entity IDs and manifest
 * documents, at app level and per app list, and fill per-app and per-list document lists; when
 * platform services or settings are missing, the app lists passed in are used instead of lists
 * fetched from the platform. Second, once all those tasks finish, every document is registered
 * with the path shortener and turned into an artifact. Third, the artifacts are downloaded through
 * the output writer, and only then is the manifest serialized, so it carries any shortened file
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.app;
using alnevan.galnelio.appList;
using alnevan.galnelio.controller;
using alnevan.galnelio.kpi.domain.snapshot;
using alnevan.galnelio.output;
using alnevan.galnelio.partition;
using alnevan.galnelio.path;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;
using Newtonsoft.Json;

namespace alnevan.galnelio.snapshot
{
    /// <summary>
    /// The two optional callbacks report each progress item as it is announced and as its work
    /// finishes.
    /// </summary>
    public class SnapshotCreator<TSnapshotItem, TOutputStreaming> : ISnapshotCreator<TSnapshotItem, TOutputStreaming>
        where TSnapshotItem : ISnapshotItem, new()
        where TOutputStreaming : class
    {

        private readonly IPathShortenerFactory _pathShortenerFactory;
        private readonly Action<ISnapshotItem> _onSnapshotItemCreated;
        private readonly Action<ISnapshotItem> _onSnapshotItemCompleted;
        /// <summary>
        /// These three dependencies are nullable; if any of them, or the settings passed to
        /// CreateSnapshotAsync, is null, the app lists come from the caller's SnapshotAppInfo
        /// instead of the platform.
        /// </summary>
        private IPlatformServiceProvider? _platformServiceProvider;
        private IAppListFactory? _appListFactory;
        private IAppListInfoBuilder? _appListInfoBuilder;

        /// <summary>
        /// Name under which the manifest is registered with the path shortener and written at the
        /// end of a snapshot.
        /// </summary>
        public const string ManifestFileName = "manifest.v1.json";

        public SnapshotCreator(IPathShortenerFactory pathShortenerFactory, IPlatformServiceProvider platformServiceProvider, IAppListInfoBuilder appListInfoBuilder, IAppListFactory appListFactory,
            Action<ISnapshotItem>? onSnapshotItemCreated = null, Action<ISnapshotItem>? onSnapshotItemCompleted = null)
        {
            _pathShortenerFactory = pathShortenerFactory;
            _onSnapshotItemCreated = onSnapshotItemCreated;
            _onSnapshotItemCompleted = onSnapshotItemCompleted;
            _appListInfoBuilder = appListInfoBuilder;
            _appListFactory = appListFactory;
            _platformServiceProvider = platformServiceProvider;
        }

        /// <summary>
        /// The apps passed in may be changed: on the platform path, each app's AppLists is cleared
        /// and refilled from the fetched lists. The first scope uses the async overload, so the
        /// platform call awaited inside the loop completes before the scope waits for the queued
        /// tasks.
        /// </summary>
        public async Task CreateSnapshotAsync(int maxParallelTaskCount, PartitionItem project, ControllerSettings settings, IEnumerable<SnapshotAppInfo> apps, string pathBase, DateTime now, IKpiSnapshotStrategy<TOutputStreaming> kpiSnapshot, IPathBuilder pathBuilder, ISnapshotItemFactory<TSnapshotItem> itemFactory, IOutputStreamWriter<TOutputStreaming> outputWriter)
        {
            var artifacts = new List<SnapshotArtifact>();
            var pathShortener = _pathShortenerFactory.Create(pathBuilder);

            var snapshotManifest = new SnapshotManifest
            {
                Timestamp = now
            };

            await TaskExecutionScope.Execute(maxParallelTaskCount, async executor =>
                {
                    foreach (var app in apps)
                    {
                        var manifestApp = new ManifestApp()
                        {
                            Documents = new List<Document>(),
                            Name = app.Label,
                            AppLists = new List<ManifestDocumentSet>()
                        };

                        var appItem = itemFactory.CreateItem($"Building manifest {app.Name}", app.Label);

                        // Fallback path: one task collects app-level documents for the project
                        // itself, and one task per caller-supplied list uses that list's Id as the
                        // partition, with no domain share.
                        if (_platformServiceProvider == null || _appListInfoBuilder == null || _appListFactory == null || settings == null)
                        {

                            _onSnapshotItemCreated?.Invoke(appItem);
                            executor.Add(getEntityManifestChunksAsync(executor, kpiSnapshot, null, project.EntityId, project.EntityId, app.EntityDefs, manifestApp.Documents, appItem,
                                new Action(() => { _onSnapshotItemCompleted?.Invoke(appItem); })));

                            foreach (var list in app.AppLists)
                            {
                                var listManifest = new ManifestDocumentSet
                                {
                                    Documents = new List<Document>(),
                                    Name = list.Label
                                };

                                manifestApp.AppLists.Add(listManifest);

                                var appListItem = itemFactory.CreateItem($"Building manifest {app.Name} {list.Name}", app.Label, list.Name);

                                executor.Add(getEntityManifestChunksAsync(executor, kpiSnapshot, null, project.EntityId, list.Id, app.EntityDefs,
                                    listManifest.Documents, appListItem, () => { _onSnapshotItemCompleted?.Invoke(appListItem); }));

                                _onSnapshotItemCreated?.Invoke(appListItem);
                            }
                        }
                        else
                        {
                            var appGroupInfoRequest = new AppGroupInfoRequest
                            {
                                Name = app.Name,
                                PartitionId = project.EntityId,
                            };

                            var response =
                                await _platformServiceProvider.GetInstance().GetAppGroupInfoAsync(settings, appGroupInfoRequest);
                            // Only the first app info in the response is used. A missing response
                            // or an empty result gives no lists, so the loop below never reaches
                            // appInfo.Hub while appInfo is null.
                            var appInfo = response?.Result?.AppInfos?.FirstOrDefault();

                            var lists = appInfo == null ? new List<AppListInfo>() :
                                _appListInfoBuilder.Build(appInfo, scope => appGroupInfoRequest.PartitionId).ToList();

                            // App-level documents are collected only when no fetched list already
                            // has the project's own ID. With no lists at all, All returns true and
                            // the app-level task is queued.
                            if (lists.All(i => i.Id() != project.EntityId))
                            {
                                _onSnapshotItemCreated?.Invoke(appItem);
                                executor.Add(getEntityManifestChunksAsync(executor, kpiSnapshot, null, project.EntityId, project.EntityId, app.EntityDefs, manifestApp.Documents, appItem,
                                    new Action(() => { _onSnapshotItemCompleted?.Invoke(appItem); })));
                            }

                            // The caller's app lists are replaced by the fetched ones, so
                            // afterwards the app object matches what the manifest records.
                            app.AppLists.Clear();
                            foreach (var list in lists)
                            {
                                var appList = _appListFactory.Create(settings, appInfo.Hub, list);
                                var snapshotAppList = new SnapshotAppList
                                {
                                    Id = appList.Id,
                                    Name = appList.SelectorLabel,
                                    Label = appList.SelectorLabel
                                };

                                var manifestAppList = new ManifestDocumentSet
                                {
                                    Documents = new List<Document>(),
                                    Name = snapshotAppList.Name,
                                    DomainShareId = appList.AppListInfo.AppList().DomainShareId,
                                    PartitionId = appList.PartitionId
                                };

                                app.AppLists.Add(snapshotAppList);
                                manifestApp.AppLists.Add(manifestAppList);

                                var appListItem = itemFactory.CreateItem($"Building manifest {app.Name} {snapshotAppList.Name}", app.Label, snapshotAppList.Name);

                                // For fetched lists, the list's PartitionId goes in as the
                                // projectId argument and the list Id as the partition, together
                                // with its domain share.
                                executor.Add(getEntityManifestChunksAsync(executor, kpiSnapshot, manifestAppList.DomainShareId, appList.PartitionId, snapshotAppList.Id, app.EntityDefs, manifestAppList.Documents, appListItem, () => { _onSnapshotItemCompleted?.Invoke(appListItem); }));

                                _onSnapshotItemCreated?.Invoke(appListItem);
                            }
                        }

                        // The manifest app is added at once, while queued tasks are still filling
                        // its document lists; those lists are read only after the scope has
                        // awaited every task.
                        snapshotManifest.Apps.Add(manifestApp);
                    }
                }
            );

            // This runs only after the first scope has finished, so every document list is
            // complete; a null document list counts as empty.
            foreach (var manifestApp in snapshotManifest.Apps)
            {
                foreach (var document in manifestApp.Documents ?? Enumerable.Empty<Document>())
                {
                    var documentItem = itemFactory.CreateItem($"{document.FileName} pending", manifestApp.Name);
                    var filePath = pathShortener.RegisterPath(documentItem, document.FileName, document.Subdirectory);
                    // App-level documents are downloaded from the project partition with no domain
                    // share.
                    artifacts.Add(new SnapshotArtifact
                    {
                        SnapshotItem = documentItem,
                        Document = document,
                        FilePath = filePath,
                        PartitionId = project.EntityId
                    });
                }

                foreach (var documentSet in manifestApp.AppLists)
                {
                    foreach (var document in documentSet.Documents ?? Enumerable.Empty<Document>())
                    {
                        var documentItem = itemFactory.CreateItem($"{document.FileName} pending", manifestApp.Name, documentSet.Name);
                        var filePath = pathShortener.RegisterPath(documentItem, document.FileName, document.Subdirectory);
                        artifacts.Add(new SnapshotArtifact
                        {
                            SnapshotItem = documentItem,
                            Document = document,
                            FilePath = filePath,
                            DomainShareId = documentSet.DomainShareId,
                            PartitionId = documentSet.PartitionId
                        });
                    }
                }
            }

            var manifestItem = itemFactory.CreateItem("Saving manifest");
            var manifestPathKey = pathShortener.RegisterPath(manifestItem, ManifestFileName);
            // The project path, timestamp first, is registered alongside the documents so that it
            // goes through the same shortening.
            var projectPathKey = pathShortener.RegisterPath(new[] { itemFactory.Timestamp }.Concat(itemFactory.ProjectPathParts).ToArray());

            // The second scope uses the synchronous overload: every artifact is queued inside the
            // loop, and then the scope waits for all the downloads.
            await TaskExecutionScope.Execute(maxParallelTaskCount, executor =>
            {
                foreach (var artifact in artifacts)
                {
                    _onSnapshotItemCreated?.Invoke(artifact.SnapshotItem);
                    var path = pathShortener.ResolvePath(artifact.FilePath, pathBase);
                    if (path.IsFileNameShortened)
                    {
                        // The shortened name is written back into the manifest's Document here,
                        // which is why the manifest is serialized only after this loop.
                        artifact.Document.FileName = path.FileName;
                    }

                    executor.Add(
                        downloadArtifactAsync(executor, kpiSnapshot, project, artifact, async s =>
                            {
                                await outputWriter.WriteAsync(s, path.FullPath);
                            }, () =>
                            {
                                _onSnapshotItemCompleted?.Invoke(artifact.SnapshotItem);
                            }
                        )
                    );
                }
            }
            );

            _onSnapshotItemCreated?.Invoke(manifestItem);
            var manifestPath = pathShortener.ResolvePath(manifestPathKey, pathBase).FullPath;
            await writeManifestAsync(snapshotManifest, manifestPath, outputWriter);
            _onSnapshotItemCompleted?.Invoke(manifestItem);
            // The project path is resolved with no base, split on either separator, and its first
            // segment dropped. The remaining segments become ProjectPathParts, which the factory
            // then gives to every item it creates afterwards.
            var projectPath = pathShortener.ResolvePath(projectPathKey, null);
            itemFactory.ProjectPathParts = projectPath.FullPath.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Skip(1).ToArray();
        }



        /// <summary>
        /// Runs one download under the executor's throttle and reports completion once the throttle
        /// is released. The type cases are tested in order; a document that matches none of them
        /// gets no download but still reports completion.
        /// </summary>
        private static async Task downloadArtifactAsync(TaskExecutionScopeExecutor executor, IKpiSnapshotStrategy<TOutputStreaming> kpiSnapshot, PartitionItem project, SnapshotArtifact artifact, Func<TOutputStreaming, Task> streamWriter, Action onCompleted)
        {
            await executor.ThrottleAsync(async () =>
            {
                artifact.SnapshotItem.Status = $"{artifact.Document.FileName} downloading";
                switch (artifact.Document)
                {
                    case PortableViewDocument document:
                        await kpiSnapshot.GetPortableViewData(artifact.PartitionId, document.EntityId, document.Name, streamWriter, artifact.DomainShareId);
                        break;
                    case ReferenceDocument document:
                        await kpiSnapshot.GetReferenceData(artifact.PartitionId, document.FileItemId, streamWriter, artifact.DomainShareId);
                        break;
                    case EntityDocument document:
                        await kpiSnapshot.GetEntityData(artifact.PartitionId, artifact.Document.EntityId, streamWriter, artifact.DomainShareId);
                        break;
                }
            });
            onCompleted?.Invoke();
        }

        /// <summary>
        /// Fills manifestDocuments for one app or list. For each entity definition it fetches the
        /// IDs, then requests documents in batches of 100: 250 IDs give requests of 100, 100 and
        /// 50. Total is reset to each definition's ID count, while Value is the running size of
        /// manifestDocuments across all definitions, so with several definitions Value can exceed
        /// Total. A null result from either call counts as empty.
        /// </summary>
        private static async Task getEntityManifestChunksAsync(TaskExecutionScopeExecutor executor, IKpiSnapshotStrategy<TOutputStreaming> kpiSnapshot, string domainShareId, long projectId, long partitionId, IEnumerable<string> entityDefs, List<Document> manifestDocuments, ISnapshotItem item, Action onCompleted)
        {
            await executor.ThrottleAsync(async () =>
            {
                foreach (var def in entityDefs)
                {
                    var entityIds = await kpiSnapshot.GetEntityIds(projectId, partitionId, def, domainShareId) ?? Array.Empty<long>();
                    item.Total = entityIds.Length;

                    foreach (var chunk in entityIds.Batch(100))
                    {
                        var chunkDocs = await kpiSnapshot.GetManifestDocuments(projectId, partitionId, def, chunk,
                            domainShareId) ?? Array.Empty<Document>();

                        manifestDocuments.AddRange(chunkDocs);
                        item.Value = manifestDocuments.Count;
                    }
                }
            });
            onCompleted?.Invoke();
        }

        /// <summary>
        /// The JSON is written into a memory stream, and AutoFlush pushes each write through the
        /// StreamWriter. The using declarations keep all three objects open until the output writer
        /// has taken the stream.
        /// </summary>
        private async Task writeManifestAsync(SnapshotManifest manifest, string path, IOutputStreamWriter<TOutputStreaming> outputWriter)
        {
            using var stream = new MemoryStream();
            using var sw = new StreamWriter(stream){ AutoFlush = true };
            using var jtw = new JsonTextWriter(sw)
            {
                Formatting = Formatting.Indented,
            };

            await manifest.SerializeAsync(jtw);
            await outputWriter.WriteStreamAsync(stream, path);
        }
    }
}
