namespace alnevan.galnelio.kpi.domain.internals.documenttask
{
    /// <summary>
    /// Result of checking whether a document task link already exists.
    /// </summary>
    public class DocumentTaskMatch
    {
        // Check this value first
        public bool HasMatch { get; set; } 

        // Then this once verify this document/task is actually linked
        public string MatchShortLabel { get; set; }
    }
}
