namespace alnevan.galnelio
{
    /// <summary>
    /// Defines the execution type of a BlockScript.
    /// </summary>
    public enum ExecutionType
    {
        /// <summary>
        /// Define the state as Begin.
        /// This will be called first before any method is called.
        /// Here, you can prepare variables and other things you might want to initialize.
        /// </summary>
        Begin,
        /// <summary>
        /// This is the End stage of the Script.
        /// This is the last thing to be called.
        /// Here, you can dispose or do other things.
        /// </summary>
        End
    }
}
