using System.Collections.Generic;

namespace alnevan.galnelio.hub.condition {
    public static class DataConditionFinder {
        /// <summary>
        /// Searches for DataConditions recursively at any nesting level of the conditions collection.  Apply a path filter by using the path parameter.
        /// </summary>
        public static IEnumerable<DataCondition> Find(IEnumerable<Condition> conditions, string path = "") {
            if (conditions == null)
                yield break;
            Queue<Condition> processQueue = new Queue<Condition>(conditions);
            while (processQueue.Count > 0) {
                Condition condition = processQueue.Dequeue();
                if (condition is DataCondition dataCondition) {
                    // An empty or null path matches every DataCondition; otherwise the match is
                    // exact and case-sensitive.
                    if (string.IsNullOrEmpty(path) || dataCondition.Path() == path) {
                        yield return dataCondition;
                    }
                } else if (condition is ICollectionCondition) {
                    foreach (Condition innerCondition in condition) {
                        processQueue.Enqueue(innerCondition);
                    }
                }

            }
        }
    }
}
