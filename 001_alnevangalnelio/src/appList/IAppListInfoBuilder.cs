/*
 * Builds AppListInfo values for an AppInfo, using a callback that turns an AppScope into a
 * partition id; addDefaultIfEmpty is false unless the caller passes it.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.appList
{
	public interface IAppListInfoBuilder
	{
		IEnumerable<AppListInfo> Build(AppInfo info, Func<AppScope, long> getScopedPartitionId, bool addDefaultIfEmpty = false);
	}
}
