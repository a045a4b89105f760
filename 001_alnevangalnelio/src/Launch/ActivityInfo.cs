/*
 * Abstract base for activity records: each subclass fixes Type as a read-only override, DueDate
 * may be null, and DateAssignment may not.
 */
using System;

namespace alnevan.galnelio.launch
{
    public abstract class ActivityInfo
    {
        public long Id { get; set; }
        public long LegacyTaskEntityId { get; set; }
        public string Subject { get; set; }   
        public string FromCompany { get; set; }
        public string FromContact { get; set; }
        public DateTime DateAssignment { get; set; }
        public DateTime? DueDate { get; set; }
        public abstract ActivityType Type { get; }
    }
}
