/*
 * Extension check that tells whether a Query stays within a single entity definition and
 * partition. A null query yields false.
 */
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.hub.query.match;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.query
{
    /// <summary>
    /// Query 非同期にハブイベント実行時に利用する。
    /// 指定したクエリが標準のqueryEntityDef,queryEntityPartitionで実行された場合、
    /// resultEntityDefとresultPartitionが返却される。この時、クライアント側で結果をキャッシュする判断では3つの値を利用するが、
    /// クライアント側で各値を判定することで取得パフォーマンスに影響が出る可能性があるため、サーバー側にて解析して存在判定を返却する。
    /// </summary>
    public static class QueryEntitiesExaminer
    {
        /// <summary>
        /// 指定したQueryが同一EntityDef andPartitionで実行されるかを判定する
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static bool IsSameEntityDefAndPartition(this Query query)
        {
            var result = false; 
            if (query != null)
            {
                var partition = query.Partition();
                // True only when the partition has no range, child domain partitions are excluded,
                // and the entity def mode is unset or Single; for example, any range on the
                // partition makes the result false.
                result = partition.Range() == null && !partition.IncludeChildDomainPartitions() &&
                    (query.EntityDefMode() == null || query.EntityDefMode() == EntityDefMode.Single);
            }
            return result;
        }
    }
}
