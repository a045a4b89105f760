namespace alnevan.galnelio.entity.loader
{
    #region DependencyRelationshipXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// <see cref="alnevan.galnelio.entity.data.DependencyRelationship">data</see> 
    /// and <see cref="alnevan.galnelio.entity.EntityDef">def</see> objects from xml.  
    /// </summary>
    public static class DependencyRelationshipXml
    {
        #region FIELDS

        /// <summary>
        /// Singular and plural names pair as item element and its container element.
        /// </summary>
        public const string DependencyRelationship = "DependencyRelationship";
        public const string DependencyRelationships = "DependencyRelationships";

        /// <summary>
        /// Both paths identify the two ends of one dependency; swapping their values would reverse
        /// every saved relationship.
        /// </summary>
        public const string DependentPath = "DependentPath";
        public const string DependencyProviderPath = "DependencyProviderPath";

        #endregion FIELDS
    }

    #endregion DependencyRelationshipXml
}
