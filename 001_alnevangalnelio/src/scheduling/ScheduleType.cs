namespace alnevan.galnelio.scheduling
{
    /// <summary>
    /// A one-time item runs once; a recurring item is rescheduled after each run.
    /// </summary>
    public enum ScheduleType
    {
        OneTime, 
        Recurring,

        // The schedules of legacy activity notifications that kBuilder's hub migration reads.
        Immediate,
        Exact,
        Interval
    }
}
