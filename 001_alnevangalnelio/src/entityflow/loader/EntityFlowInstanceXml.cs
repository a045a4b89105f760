namespace alnevan.galnelio.entityflow.loader
{
    #region EntityFlowInstanceXml

    /// <summary>
    /// Provides the xml tags used to serilize/deserilize 
    /// <see cref="alnevan.galnelio.entityflow.data.EntityFlowInstance">entity flow instance</see>
    /// objects.  
    /// </summary>
    public static class EntityFlowInstanceXml
    {
        /// <summary>
        /// Flow instance xml names; TargetApplication defaults to null when left out.
        /// </summary>
        public const string EntityFlowInstance = "EntityFlowInstance";
        public const string EntityFlowInstances = "EntityFlowInstances";
        public const string SourceEntityDef = "SourceEntityDef";
        public const string TargetEntityDef = "TargetEntityDef";
        public const string Name = "Name";
        public const string EntityId = "EntityId";  //source = appEntityDef.id|defEntityDef.id
        public const string EntityIds = "EntityIds";  //source = appEntityDef.id|defEntityDef.id
        public const string GroupPath = "GroupPath";//source = appEntityDef/defEntityDef.id
        public const string TargetPartitionId = "TargetPartitionId";//target = instance
        public const string TargetApplication = "TargetApplication";//target = application to push to. DEFAULT IS NULL!!!!
        public const string TargetAppList = "TargetAppList";//target = application to push to
        public const string SourceEntityFlow = "SourceEntityFlow";
        public const string EntityKey = "EntityKey";
		public const string UpdateEntityKey = "UpdateEntityKey";
		/// <summary>
		/// When true, a group of flow processes runs in one request.
		/// </summary>
		public const string IsMultiProcess = "IsMultiProcess";  //if the processing does a group of entityFlow processes at once
        public const string ReturnNewEntity = "ReturnNewEntity";  
		public const string ReferenceIds = "ReferenceIds";
        public const string DomainShareId = "DomainShareId";
        public const string HubPath = "HubPath";
        public const string TargetHubPath = "TargetHubPath";
        public const string TargetStartStep = "TargetStartStep";
        public const string IsDestinationDocumentSaved = "IsDestinationDocumentSaved";
        public const string EntityTransformMap = "EntityTransformMap";
    }

    #endregion EntityFlowInstanceXml
}
