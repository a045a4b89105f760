/*
 * Holds the xml names for entity flows: source and target definitions, views, workflow, mappings,
 * process options, references and post actions.
 */
using System.Linq;

namespace alnevan.galnelio.entityflow.loader
{
    #region EntityFlowXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// and from <see cref="alnevan.galnelio.entityflow.data.EntityFlow">entity flow</see>
    /// objects to xml.  
    /// </summary>
    public static class EntityFlowXml
    {
        /// <summary>
        /// EntityFlow and EntityFlows are the item and container names.
        /// </summary>
        public const string EntityFlow = "EntityFlow";
        public const string EntityFlows = "EntityFlows";
        public const string ExistingItemsDataSource = "ExistingItemsDataSource";// vs DataSource    
        /// <summary>
        /// SourceEntityDef and TargetEntityDef share their values with EntityFlowInstanceXml.
        /// </summary>
        public const string SourceEntityDef = "SourceEntityDef";                // vs SourceEntityDef    
        public const string TargetEntityDef = "TargetEntityDef";                // vs TargetEntityDefId  
        public const string TargetAppGroup = "TargetAppGroup";                  // new
		public const string TargetView = "TargetView";                  // vs TargetViewId
        public const string DefaultTargetView = "DefaultTargetView";            // vs DefaultTargetViewId  
        public const string TargetWorkflow = "TargetWorkflow";                  // vs TargetWorkflowId  
        public const string TargetStartStep = "TargetStartStep";                // vs TargetStartStep  
        public const string Name = "Name";
        public const string Label = "Label";
        /// <summary>
        /// Where has the same value as EntityDefXml.Where and EntityViewXml.Where.
        /// </summary>
        public const string Where = "Where"; 
		public const string Mappings = "Mappings";                 // vs MappingCollection  
        public const string SourceView = "SourceView";                          // vs SourceViewId
        public const string EntityFlowProcessOptions = "EntityFlowProcessOptions";  // vs EntityFlowProcessOptionsCollection  
        public const string EntityPartitionId = "EntityPartitionId";  
        public const string References = "References";                          // vs ReferenceCollection
        public const string Disabled = "Disabled";  //True/False
        /// <summary>
        /// PostActions holds the plain name and EntityFlowPostActions the dotted
        /// "EntityFlow.PostActions", two different strings for the same word.
        /// </summary>
        public const string PostActions = "PostActions";
        public const string EntityFlowPostActions = "EntityFlow.PostActions";

        /// <summary>
        /// The New and Existing directives use the dotted "EntityFlow." form, like ProcessMap
        /// below.
        /// </summary>
        public const string EntityFlowNewDirective = "EntityFlow.New";
        public const string EntityFlowExistingDirective = "EntityFlow.Existing";

		public const string ProcessMap = "EntityFlow.ProcessMap";

	}

    #endregion EntityFlowXml
}
