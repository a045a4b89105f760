/*
 * Generic contract that asynchronously builds a snapshot for one PartitionItem and a set of apps.
 * It takes a parallel task count, a base path, a timestamp, and collaborators for KPI snapshots,
 * path building, item creation and output writing.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.kpi.domain.snapshot;
using alnevan.galnelio.output;
using alnevan.galnelio.partition;
using alnevan.galnelio.path;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.snapshot
{
    /// <summary>
    /// TSnapshotItem must implement ISnapshotItem and have a public parameterless constructor.
    /// TOutputStreaming must be a reference type, and the KPI strategy and the output writer share
    /// it, so both must use the same type.
    /// </summary>
    public interface ISnapshotCreator<TSnapshotItem, TOutputStreaming>
    where TSnapshotItem: ISnapshotItem, new()
    where TOutputStreaming: class
    {
        Task CreateSnapshotAsync(
            int maxParallelTaskCount,
            PartitionItem project,
            ControllerSettings settings,
            IEnumerable<SnapshotAppInfo> apps,
            string pathBase,
            DateTime now,
            IKpiSnapshotStrategy<TOutputStreaming> kpiSnapshot,
            IPathBuilder pathBuilder,
            ISnapshotItemFactory<TSnapshotItem> itemFactory,
            IOutputStreamWriter<TOutputStreaming> outputWriter
            );
    }
}
