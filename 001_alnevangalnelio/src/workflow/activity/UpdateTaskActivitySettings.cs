namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings for updating tasks of a step
    /// </summary>
    public class UpdateTaskActivitySettings : ActivitySettings
    {
        /// <summary/>
        private string _stepName;
        /// <summary/>
        private string _taskName;
        /// <summary/>
        private string _targetStep;
        /// <summary/>
        private string _entityTransformName;

        /// <summary>
        /// Name of the step to being updated.
        /// </summary>
        public string StepName
        {
            get { return _stepName; }
            set { _stepName = value; }
        }

        /// <summary>
        /// Name of the task to update.
        /// </summary>
        public string TaskName
        {
            get { return _taskName; }
            set { _taskName = value; }
        }

        /// <summary>
        /// Name to update the target step to.
        /// </summary>
        public string TargetStep
        {
            get { return _targetStep; }
            set { _targetStep = value; }
        }

        /// <summary>
        /// Name of the entity tranform rule to use when updating the tasks.
        /// </summary>
        public string EntityTransformName
        {
            get { return _entityTransformName; }
            set { _entityTransformName = value; }
        }

        /// <summary/>
        public UpdateTaskActivitySettings()
        {
        }

        /// <summary/>
        public UpdateTaskActivitySettings(UpdateTaskActivitySettings updateTaskActivitySettings)
        {
            // All members are strings, so a field-by-field copy fully separates the two instances.
            this.StepName = updateTaskActivitySettings.StepName;
            this.TargetStep = updateTaskActivitySettings.TargetStep;
            this.TaskName = updateTaskActivitySettings.TaskName;
            this.EntityTransformName = updateTaskActivitySettings.EntityTransformName;
        }
    }
}
