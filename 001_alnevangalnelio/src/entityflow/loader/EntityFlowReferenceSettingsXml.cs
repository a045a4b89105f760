using System.Linq;

namespace alnevan.galnelio.entityflow.loader
{
    #region EntityFlowReferenceSettingsXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// and from <see cref="alnevan.galnelio.entityflow.data.EntityFlowReferenceSettings">entity flow reference settings</see>
    /// object to xml.  
    /// </summary>
    public static class EntityFlowReferenceSettingsXml
    {
        /// <summary>
        /// Reference settings names; SupressReferenceLinking keeps its spelling as the saved name.
        /// </summary>
        public const string EntityFlowReferenceSettings = "EntityFlowReferenceSettings";
        public const string SourceEntityDef = "SourceEntityDef";
        public const string SourceKey = "SourceKey";
        public const string SupressReferenceLinking = "SupressReferenceLinking";
        public const string UseParentAsInitiatingDocument = "UseParentAsInitiatingDocument";
        public const string InitiatingDocumentViewName = "InitiatingDocumentViewName";
		public const string IncludeInitiatingReference = "IncludeInitiatingReference";
		public const string IncludeDestinationReference = "IncludeDestinationReference";
	}

	#endregion EntityFlowReferenceSettingsXml
}
