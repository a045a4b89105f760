namespace alnevan.galnelio.kpi.domain.admin.calendar
{
    /// <summary>
    ///  Defines a work and office calendar type that can be used to determine sequenced project task durations.
    /// </summary>
    public enum CalendarType
    {
        /// <summary>
        /// A work calendar removes holidays from the calendar
        /// </summary>
        WorkDays,

        /// <summary>
        /// A office calendar removes exception dates from the calendar
        /// </summary>
        OfficeDays,

        /// <summary>
        /// A default calendar uses the assocaited account calendar definition 
        /// to calculate holidays and exceptions
        /// </summary>
        Default
    }
}
