namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings for closing a <see cref="Step"/> and all of its tasks.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class CloseTaskActivitySettings : ActivitySettings
    {
        /// <summary>
        /// Name of the step to close.
        /// </summary>
        [System.Runtime.Serialization.DataMember] public string StepName { get; set; }

        /// <summary>
        /// Name of the task to close.
        /// </summary>
        [System.Runtime.Serialization.DataMember] public string TaskName { get; set; }

        /// <summary/>
        public CloseTaskActivitySettings() { }

        /// <summary/>
        public CloseTaskActivitySettings(CloseTaskActivitySettings updateTaskActivitySettings)
        {
            // Plain string copy; there are no nested objects to clone.
            this.StepName = updateTaskActivitySettings.StepName;
            this.TaskName = updateTaskActivitySettings.TaskName;
        }
    }
}
