namespace alnevan.galnelio.entity
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Defines cardinality.
    /// </summary>
    public enum Cardinality : byte
    {
        /// <summary>
        /// The one to one cardinality.
        /// </summary>
        OneToOne,

        /// <summary>
        /// The one to many cardinality.
        /// </summary>
        OneToMany,

        ManyToMany,

        ZeroToMany,

        // Read when a definition names no cardinality.
        NotSet
    }
}
