/*
 * Names for scheduled item XML: its key, its entity definition, its ScheduleType, an initial
 * schedule and a recurring schedule, the next run, the completed runs, and a next-run script.
 */
namespace alnevan.galnelio.scheduling.loader
{
    public static class ScheduledItemXml
    {
        public const string Key = "Key";
        public const string EntityDef = "EntityDef";
        public const string ScheduleType = "ScheduleType";
        public const string InitialSchedule = "InitialSchedule";
        public const string RecurringSchedule = "RecurringSchedule";
        public const string NextRun = "NextRun";
        public const string CompletedRuns = "CompletedRuns";
        public const string NextRunScript = "NextRunScript";
    }
}
