/*
 * Wraps a service result of any type together with the notified items collection returned
 * alongside it.
 */
using alnevan.galnelio.domainnotification;

namespace alnevan.galnelio.kpi
{
    public class kpiResult<T>
    {
        public T Result { get; set; }
        public NotifiedItemCollection NotifiedItems { get; set; }
        public kpiResult(T result, NotifiedItemCollection notifiedItems)
        {
            Result = result;
            NotifiedItems = notifiedItems;
        }
    }
}
