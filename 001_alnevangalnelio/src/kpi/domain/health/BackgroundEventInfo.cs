/*
 * Plain record of one background event run: key, app and event names, status, start time, and an
 * end time that is null until set.
 */
using System;

namespace alnevan.galnelio.kpi.domain.health
{
    public class BackgroundEventInfo
    {
        public string key { get; set; }
        public DateTime startDateTime { get; set; }
        public DateTime? endDateTime { get; set; }
        public string appName { get; set; }
        public string eventName { get; set; }
        public string status { get; set; }
    }
}
