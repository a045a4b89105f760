/*
 * Holds the string constants that name xml elements and attributes for entity definitions, so
 * every reader and writer shares one spelling. Being const, each value is compiled into the
 * calling code, so changing a string means rebuilding those callers, and it changes the names they
 * read and write. Values come in two forms: plain names such as "Label" and dotted names such as
 * "EntityDef.Options". A field name does not always match its value, so xml is matched by the
 * value.
 */
namespace alnevan.galnelio.entity.loader
{
    #region EntityDefXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// <see cref="alnevan.galnelio.entity.EntityDef">def</see> 
    /// and <see cref="alnevan.galnelio.entity.data.Entity">data</see> objects from xml.  
    /// </summary>
    public static class EntityDefXml
    {
        #region FIELDS

        /// <summary>
        /// Plain names here, such as Name, Id and Label, recur in other xml classes, so a string
        /// alone does not show which class it came from.
        /// </summary>
        public const string Action = "Action";
        public const string ActionView = "ActionView";
        public const string ActionViews = "ActionViews";
        public const string Attribute = "Attribute";
        public const string Attributes = "Attributes";
        public const string AttributeName = "AttributeName";
        public const string BaseType = "BaseType";
        /// <summary>
        /// Copy and the other dotted constants carry an "EntityDef." prefix in their value, so Copy
        /// is matched as "EntityDef.Copy", not as "Copy".
        /// </summary>
        public const string Copy = "EntityDef.Copy";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string CreatedUserName = "CreatedUserName";
        public const string DefaultEntityActions = "DefaultEntityActions";
        public const string DeleteDeactivatesLinks = "DeleteDeactivatesLinks";
        public const string Description = "Description";
        public const string EntityDef = "EntityDef";
        public const string EntityDefs = "EntityDefs";
        public const string EntityType = "EntityType";
        public const string Id = "Id";
        public const string Instance = "Instance";
        public const string InstanceId = "InstanceId";
        /// <summary>
        /// Invalidations and Invalidation form a container and item pair, like Attributes and
        /// Attribute or Permissions and Permission.
        /// </summary>
        public const string Invalidations = "Invalidations";
        public const string Invalidation = "Invalidation";
        public const string IsAttachable = "IsAttachable";
        public const string IsConfigurable = "IsConfigurable";
        public const string IsEnabled = "IsEnabled";
        public const string IsSearchable = "IsSearchable";
        public const string IsReportable = "IsReportable";
        public const string Label = "Label";
        public const string LabelAbbv = "LabelAbbv";
        public const string LabelAbbvPlural = "LabelAbbvPlural";
        public const string LabelPlural = "LabelPlural";
        public const string LastModifiedDateTime = "LastModifiedDateTime";
        public const string LastModifiedUserName = "LastModifiedUserName";
        public const string Name = "Name";
        public const string Operation = "Operation"; // operations of Import and None
        public const string OwnerDeleteDeactivatesLinks = "OwnerDeleteDeactivatesLinks";
        public const string OwnerDeleteDeactivatesOwnerChildren = "OwnerDeleteDeactivatesOwnerChildren";
        public const string ParentDomainId = "ParentDomainId";          // IsOwnedBy
        public const string ParentEntityDef = "ParentEntityDef";        // DefinedInApp
        public const string ParentEntityDefs = "ParentEntityDefs";
        public const string ParentEntityDefInstance = "ParentEntityDefInstance"; /* this is used in EntityDef<->DefinedInApp and DefinedInApp <-> AppEntityDef
																					for pack/unpack serialize/deserialize only!! not part of object model */
		public const string AppName = "AppName";	/*these not part of object model but pull from ef.parent.def.parent.instanceid*/
		public const string AppLabel = "AppLabel";	/*these not part of object model but pull from ef.parent.def.parent.label*/
        public const string ParentId = "ParentId";
        public const string ParentInstance = "ParentInstance";
        public const string ParentInstanceId = "ParentInstanceId";
        public const string ParentPartitionId = "ParentPartitionId";
        public const string PartitionId = "PartitionId";            // DefinedInDomain
        public const string Permission = "Permission";
        public const string Permissions = "Permissions";
		public const string PlatformScript = "PlatformScript";
		public const string PlatformHooks = "PlatformHooks";
        public const string EntityDefTokens = "EntityDefTokens";
        public const string Ref = "Ref";
        public const string Suppress = "Suppress";
        public const string SuppressInheritedSearches = "SuppressInheritedSearches";
        public const string Version = "Version";
        public const string Where = "Where";
        /// <summary>
        /// The Where prefix exists only in the field names: WhereDoesNotEqual holds just
        /// "DoesNotEqual" and WhereEquals holds just "Equals".
        /// </summary>
        public const string WhereDoesNotEqual = "DoesNotEqual";
        public const string WhereEquals = "Equals";         // operations of Equals and DoesNotEquals
        /// <summary>
        /// From here on most values use the "EntityDef." prefix; DocumentLabel and AutomationLabel
        /// below are the exceptions and stay plain.
        /// </summary>
        public const string UnrestrictedAttributes = "EntityDef.UnrestrictedAttributes";
        public const string Options = "EntityDef.Options";
        public const string Delete = "EntityDef.Delete";
        public const string RecycleBin = "EntityDef.RecycleBin";
        public const string Expressions = "EntityDef.Expressions";
        public const string Behaviors = "EntityDef.Behaviors";
        public const string EmailIn = "EntityDef.EmailIn";
        public const string Navigate = "EntityDef.Navigate";
        public const string Import = "EntityDef.Import";
        public const string DefaultMappings = "EntityDef.DefaultMappings";
        public const string Deactivates = "EntityDef.Deactivates";
        public const string DataFunctions = "EntityDef.DataFunctions";
        public const string EntityEvents = "EntityDef.EntityEvents";
        public const string DocumentLabel = "DocumentLabel";
        public const string AutomationLabel = "AutomationLabel";
        public const string Cost = "EntityDef.Cost";
        public const string DataAspects = "EntityDef.DataAspects";

		/// <summary>
		/// Tokens holds "EntityDef.Tokens", a different string from EntityDefTokens
		/// ("EntityDefTokens") above, so the two cannot be swapped.
		/// </summary>
		public const string Cache = "EntityDef.Cache";
		public const string Tokens = "EntityDef.Tokens";

		public const string ChangeTracking = "EntityDef.ChangeTracking";
		/// <summary>
		/// IsDynamicEntityDef is plain, unlike the dotted names just above it.
		/// </summary>
		public const string IsDynamicEntityDef = "IsDynamicEntityDef";

        #endregion FIELDS
	}

    #endregion EntityDefXml
}
