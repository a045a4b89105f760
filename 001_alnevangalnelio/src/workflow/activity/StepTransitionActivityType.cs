namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// How a step transition activity picks its source and target steps.
    /// </summary>
    public enum StepTransitionActivityType
    {
        Default,
        /// <summary>
        /// Source and Target name the steps.
        /// </summary>
        Fixed,
        /// <summary>
        /// ClassName and MethodName name the method that picks the transitions.
        /// </summary>
        Flexible
    }
}
