using System.Linq;

namespace alnevan.galnelio.entityflow.loader
{
    #region EntityFlowMappingXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// and from <see cref="alnevan.galnelio.entityflow.data.EntityFlowMapping">flow mapping</see>
    /// object to xml.  
    /// </summary>
    public static class EntityFlowMappingXml
    {
        /// <summary>
        /// Mappings use the short text "Mapping" and "Mappings".
        /// </summary>
        public const string EntityFlowMapping = "Mapping";
        public const string EntityFlowMappings = "Mappings";
        public const string Name = "Name";
        public const string MappingItems = "MappingItems";
        public const string MappingType = "MappingType";
    }

    #endregion EntityFlowMappingXml
}
