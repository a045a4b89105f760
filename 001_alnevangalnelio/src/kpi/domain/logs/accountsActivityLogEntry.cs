/*
 * One account log row: the user name, when it happened and the action.
 */
using System;
 
namespace alnevan.galnelio.kpi.domain.logs
{
    public class accountsActivityLogEntry
    {
        public string accountUserName { get; set; }
        public DateTime timestamp { get; set; }
        public string action { get; set; }
    }
}
