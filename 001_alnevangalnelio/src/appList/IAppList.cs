/*
 * Read-only view of an app list, giving a 64-bit id and partition id, a selector label, its
 * AppListInfo and an app name.
 */
using System;
using alnevan.galnelio.app;

namespace alnevan.galnelio.appList
{
	public interface IAppList
	{
		Int64 Id { get; }
		string SelectorLabel { get; }
		AppListInfo AppListInfo { get; }
		Int64 PartitionId { get; }
		string AppName { get; }
	}
}
