/*
 * One app log row recording who ran which operation in which app, when, with domain and app
 * partitions and free context.
 */
using System;
 
namespace alnevan.galnelio.kpi.domain.logs
{
    public class appsActivityLogEntry
    {
        public string accountUserName { get; set; }
        public DateTime timestamp { get; set; }
        public string appName { get; set; }
        public long domainPartitionId { get; set; }
        public long partitionId { get; set; }
        public string operation { get; set; }
        public string context { get; set; }
    }
}
