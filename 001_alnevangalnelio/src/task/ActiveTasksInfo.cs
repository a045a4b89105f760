/*
 * Carries a list of active task log entries together with one long marker value.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.task
{
    public class ActiveTasksInfo
    {
        #region PUBLIC PROPERTIES
        public List<TaskLogData> ActiveTasks { get; set; }
        public long StaticMarker { get; set; }
        #endregion PUBLIC PROPERTIES
    }
}
