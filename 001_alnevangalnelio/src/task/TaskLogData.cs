/*
 * A task log record holding who, what and when for one task, plus delegation and sharing links. It
 * plugs into the log system through ILogData by exposing its Id as text.
 */
using System;
using alnevan.galnelio.staticapplication.log;
namespace alnevan.galnelio.task
{
    public class TaskLogData : ILogData
    {
        public const long DELEGATED_TASK_TEMP_ID = -1;

        public string IdLogData
        { 
            // Formats Id as a decimal string; an Id of 42 gives "42".
            get {return Id.ToString();}
        }

        public long Id { get; set; }
        public long DomainId { get; set; }
        public long PartitionId {get; set;}
        public long TaskEntityId { get; set; }
        public string From {get; set;}
        public string To { get; set; }
        public string Subject { get; set; }
       
        //These are dates specified by the task form prior to initiation
        public DateTime? AssignedDate { get; set; }
        public string App { get; set; }
        public string Project { get; set; }
        public decimal? PercentComplete { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? CompletedDate { get; set; }
        public DateTime? StartDate { get; set; }


        //These are dates logged by the system
        public DateTime CreatedDateTime { get; set; }
   
        public string DelegatedBy { get; set; }
        public string DelegatedTo { get; set; }
        public string Description { get; set; }
        public string Priority { get; set; }
        public string Status { get; set; }
        public string DomainShareId { get; set; }
        public long? DelegatedTaskDomainId { get; set; }
        public long? DelegatedTaskId { get; set; }
        public string SharedToDomainKey { get; set; }
        public string SharedToDomainServiceUri { get; set; }

        //Useful to link between logData and hostTask that can be in different domain.
        public long? HostTaskEntityId { get; set; }
       

        /// <summary>
        /// True only when DelegatedTaskId holds a non-zero value. Null and 0 both give false and 7
        /// gives true; DELEGATED_TASK_TEMP_ID (-1) also counts as delegated.
        /// </summary>
        public bool IsDelegated()
        {
            return (DelegatedTaskId.GetValueOrDefault() != default(long));
        }

    }
}
