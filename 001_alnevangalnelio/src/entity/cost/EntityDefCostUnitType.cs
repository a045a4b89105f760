namespace alnevan.galnelio.entity.cost
{
    /// <summary>
    ///     Different types of unit to specify in an entity definition
    /// </summary>
    public enum EntityDefCostUnitType
    {
        /// <summary>
        ///     Default unit for entity def
        /// </summary>
        Default,

        /// <summary>
        ///     Unit for entity def is a composed property
        /// </summary>
        Composite
    }
}
