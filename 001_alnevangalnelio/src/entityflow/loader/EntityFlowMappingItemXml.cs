using System.Linq;

namespace alnevan.galnelio.entityflow.loader
{
    #region EntityFlowMappingItemXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// and from <see cref="alnevan.galnelio.entityflow.data.EntityFlowMappingItem">flow mapping item</see>
    /// object to xml.  
    /// </summary>
    public static class EntityFlowMappingItemXml
    {
        /// <summary>
        /// The constant names say EntityFlowMapping but the xml text is only "MappingItem" and
        /// "MappingItems".
        /// </summary>
        public const string EntityFlowMappingItem = "MappingItem";
        public const string EntityFlowMappingItems = "MappingItems";
		public const string Transform = "Transform";
    }

    #endregion EntityFlowMappingItemXml
}
