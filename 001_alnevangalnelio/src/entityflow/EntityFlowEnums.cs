using System;

namespace alnevan.galnelio.entityflow
{
    #region EntityFlowActionUse

    /// <summary>
    /// Provides the intended use of an <see cref="alnevan.galnelio.entity.EntityDefAction">action</see> 
    /// that has been defined for an <see cref="alnevan.galnelio.entity.EntityDef">entity def</see>.  
    /// </summary>
    public enum EntityFlowActionUse
    {
        /// <summary>
        /// Picks which def action list receives the action.
        /// </summary>
        Source,   // Applies action to action list in source entity definition
        Target    // Applies action to action list in target entity definition
    }

    #endregion EntityFlowActionUse

    #region EntityFlowCommand

    public enum EntityFlowCommand
    {
        None,
        CheckEntityFlowStatus,
        GetEntityFlows,
        GetEntityFlowsProcessOptions,
        ProcessEntityFlow,
        ProcessMultiEntityFlow,
        ResolveReferences,
        GetSharesForApps
    }

    #endregion EntityFlowCommand

    #region EntityFlowMappingType

    public enum EntityFlowMappingType
    {
        Default,
        New,
        Existing
    }

    #endregion EntityFlowMappingType

	#region EntityFlowStateXml

	public static class EntityFlowStateXml
	{
        /// <summary>
        /// HubFlowState and EntityFlowState share the same text, so both name one element.
        /// </summary>
        public const string HubFlowState = "EntityFlowState";
		public const string EntityFlowState = "EntityFlowState";
		public const string EntityFlowStates = "EntityFlowStates";
		public const string EntityFlowStatus = "EntityFlowStatus";
        public const string EntityFlowInstance = "EntityFlowInstance";
		public const string StatusMessage = "StatusMessage";
		public const string StatusMessages = "StatusMessages";
		public const string ErrorMessages = "ErrorMessages";
		//EntityFlow2
		public const string SourceEntityId = "SourceEntityId";
		public const string TargetEntityId = "TargetEntityId";
		public const string TargetEntity = "TargetEntity";
        public const string TargetEntities = "TargetEntities";
        public const string DocumentLabel = "DocumentLabel";
	}

	#endregion EntityFlowStateXml

	#region EntityFlowStatus

	/// <summary>
	/// A flow ends as Failed or Done; Processing is the only state that is not final.
	/// </summary>
	public enum EntityFlowStatus
	{
		Processing,
		Failed,
		Done,
	}

	#endregion EntityFlowStatus

	#region EntityFlowVariableDataBinding

	public enum EntityFlowVariableDataBinding
	{
		Default,
		Source,
		Target
	}

	#endregion EntityFlowVariableDataBinding

	#region ProcessItemMatchType

	public enum ProcessItemMatchType
	{
		Default,
		Attribute,
        // None means to always create a new entity when processing the similar-drawing into the existing-drawing, i.e. no attempt to match an entity
        // is made.  In effect, it overwrites any match type that has been set.
        None
	}

	#endregion ProcessItemMatchType

	#region SetAttributeOperation

	public enum SetAttributeOperation
	{
		Default,
		/// <summary>
		/// Replace leaves one value, the source; Add keeps the target values and adds the source
		/// one.
		/// </summary>
		Replace, //<- This will override the target so that the attribute has only 1 value - the source value.
		Add //<- This will add the source value to the target value - multivalue if it wasn't before
	}

	#endregion SetAttributeOperation

}
