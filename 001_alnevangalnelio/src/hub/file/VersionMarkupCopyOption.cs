namespace alnevan.galnelio.hub.file
{
    /// <summary>
    /// Default is 0 and copies markups only when Design Manager versions the file. AlwaysCopy and
    /// NeverCopy apply to every versioning path.
    /// </summary>
    public enum VersionMarkupCopyOption
    {

        /// <summary>
        /// Copy markups when a file is versioned using Design manager.
        /// </summary>
        Default,
        /// <summary>
        /// Copy markups when a file is versioned.
        /// </summary>
        AlwaysCopy,

        /// <summary>
        /// Never copy markups when a file is versioned.
        /// </summary>
        NeverCopy,

        /// <summary>
        /// Prompt the person to decide whether to version with markups whne
        /// filing the file.
        /// </summary>
        PromptToCopy


    }
}
