/*
 * Maps C# identifiers to fully qualified entity definition names, mostly shaped as a module
 * segment, a dot and a definition segment, such as "alnevan_Cost.CostItem". The values are const,
 * so the compiler copies each string into every calling assembly, and a changed value only takes
 * effect in callers that are rebuilt. A few members break that shape: a bare module prefix, bare
 * definition segments, a wildcard and two regular-expression patterns. Five fields carry a
 * SystemEntityDefBehaviors attribute, which is metadata on the field itself and can only be read
 * by reflecting over this class.
 */
namespace alnevan.galnelio.entity
{
	/// <summary>
	/// Note: The entity def names need not be a name which exists in the DB<br/>
	/// An example of this is the alnevan_Core.alnevan_Base* name which is then layered props of each of the entities that derive from alnevan_core.alnevan_base.
	/// </summary>
	public static class SystemEntityDefName
	{

		/// <summary>
		/// Comparisons see only the value, whose definition segment is
		/// RequestCompanyDomainAdditionWorfklowItem; the identifier shares neither that segment nor
		/// its spelling, so a text search for one will not find the other.
		/// </summary>
		public const string AccountRequestCompanyDomainWorkflow = "alnevan_Account.RequestCompanyDomainAdditionWorfklowItem";

		/// <summary>
		/// Shares the alnevan_Account module with the domain request name above, and its segment
		/// AccountInviteWorfklowItem must be matched exactly as written here.
		/// </summary>
		public const string AccountInvite = "alnevan_Account.AccountInviteWorfklowItem";

		/// <summary>
		/// Equal to Base below plus a trailing asterisk, so an exact comparison of
		/// "alnevan_Core.alnevan_Base" against this value is false; any code that treats it as a
		/// wildcard has to handle the asterisk itself.
		/// </summary>
		public const string All = "alnevan_Core.alnevan_Base*";
		public const string AppFlow = "alnevan_Core.alnevan_AppFlow";
		public const string AppPartition = "alnevan_Core.alnevan_AppPartition";
		public const string AppList = "alnevan_Core.alnevan_AppList";
		public const string App = "alnevan_Core.alnevan_App";
		/// <summary>
		/// Unlike its App-prefixed neighbours this name sits in the alnevan_AppService module, so a
		/// prefix test for "alnevan_Core." does not include it.
		/// </summary>
		public const string AppService = "alnevan_AppService.AppService";
		public const string AppConfiguration = "alnevan_Core.alnevan_AppConfiguration";
		public const string AppTrigger = "alnevan_Core.alnevan_AppTrigger";
		/// <summary>
		/// This and AttributeGroup omit the alnevan_ prefix on the definition segment even though
		/// the module is alnevan_Core, so "alnevan_Core.alnevan_AttributeGroup" would not equal
		/// either value.
		/// </summary>
		public const string AttributeGroupConfiguration = "alnevan_Core.AttributeGroupConfiguration";
		public const string AttributeGroup = "alnevan_Core.AttributeGroup";
		public const string AutoNumberConfig = "alnevan_Core.alnevan_AutoNumberConfig";
		public const string AutomationJob = "alnevan_Automation.alnevan_AutomationJob";
		public const string WeatherConfig = "alnevan_Core.alnevan_WeatherConfig";
		public const string BoxConfig = "alnevan_Core.alnevan_BoxConfig";
		/// <summary>
		/// A prefix test with this value differs from an equality test: All
		/// ("alnevan_Core.alnevan_Base*") starts with it, while ChildBase and ParentBase do not,
		/// since their segments read alnevan_ChildBase and alnevan_ParentBase.
		/// </summary>
		public const string Base = "alnevan_Core.alnevan_Base";
		public const string ChildBase = "alnevan_Core.alnevan_ChildBase";
		public const string ParentBase = "alnevan_Core.alnevan_ParentBase";
		public const string SynchronizedCurrencyChild = "alnevan_Core.alnevan_SynchronizedCurrencyChild";
		public const string SynchronizedCurrencyParent = "alnevan_Core.alnevan_SynchronizedCurrencyParent";
		public const string CurrencyRateEntityDef = "alnevan_Core.alnevan_CurrencyRateEntityDef";

		public const string QuestionnaireEntityDef = "alnevan_Core.Questionnaire";
		/// <summary>
		/// The segment writes PreDefined with a capital D, unlike the identifier's Predefined, and
		/// the questionnaire segment above has no alnevan_ prefix; an ordinal comparison follows
		/// the value's casing only.
		/// </summary>
		public const string QuestionnairePredefinedAnswers = "alnevan_Core.QuestionnairePreDefinedAnswers";
		/// <summary>
		/// Company, Certification and Office use the alnevan_CompanyManager module and Contact uses
		/// alnevan_PeopleManager, so their placement among alnevan_Core names says nothing about
		/// their module.
		/// </summary>
		public const string Company = "alnevan_CompanyManager.alnevan_Company";
		public const string Comment = "alnevan_Core.alnevan_Comment";
		public const string Contact = "alnevan_PeopleManager.alnevan_Contact";

		/// <summary>
		/// A bare module prefix with no dot and no definition segment: it is the text before the
		/// dot in every alnevan_Core value, so "alnevan_Core.alnevan_Comment" begins with Core
		/// followed by ".".
		/// </summary>
		public const string Core = "alnevan_Core";

		public const string CulturedContent = "alnevan_Core.alnevan_CulturedContent";
		public const string NumberConfiguration = "alnevan_Core.NumberConfiguration";
		public const string DataStoreConfiguration = "alnevan_DataStore.DataStoreConfiguration";
		public const string DataStoreAppConfiguration = "alnevan_DataStore.DataStoreAppConfiguration";
		public const string DataTagConfiguration = "alnevan_Core.DataTagConfiguration";
		public const string DataTag = "alnevan_Core.DataTag";
		public const string DomainTimeZoneSettingsData = "alnevan_DomainTimeZone.DomainTimeZoneSettingsData";
		public const string DeletedListItem = "alnevan_DeletedList.alnevan_DeletedListItem";
		public const string Address = "alnevan_Address.Address";
		/// <summary>
		/// The calculation template names share the alnevan_Cost module with the cost items below,
		/// so a prefix test on "alnevan_Cost." accepts all four of them along with the cost items.
		/// </summary>
		public const string CalculationTemplateConfiguration = "alnevan_Cost.CalculationTemplateConfiguration";
		public const string CalculationTemplate = "alnevan_Cost.CalculationTemplate";
		public const string CalculationItemDefinition = "alnevan_Cost.CalculationItemDefinition";
		public const string SummaryGroupDefinition = "alnevan_Cost.SummaryGroupDefinition";
		public const string Certification = "alnevan_CompanyManager.alnevan_Certification";
		public const string ChronologyEntry = "alnevan_Core.alnevan_ChronologyEntry";

		#region Cost Items

		public const string CostItem = "alnevan_Cost.CostItem";
		public const string CostItemExtended = "alnevan_Cost.CostItemExtended";
		public const string CostItemDocument = "alnevan_Cost.CostItemDocument";
		public const string CostItemChildDocument = "alnevan_Cost.CostItemChildDocument";
		/// <summary>
		/// Unlike its region neighbours this value is in alnevan_CostItemIndex; a prefix test on
		/// "alnevan_Cost." rejects it because the character after "alnevan_Cost" here is "I", not a
		/// dot.
		/// </summary>
		public const string CostItemIndexConfiguration = "alnevan_CostItemIndex.CostItemIndexConfiguration";

		public const string CostItemStatus = "alnevan_Cost.CostItemStatus";
		public const string CostUnit = "alnevan_Cost.CostUnit";
		#endregion


		#region CommunicationsManager
		/// <summary>
		/// The three communications names share the alnevan_AEC_Communications module, and only
		/// Communications keeps the alnevan_ prefix on its definition segment.
		/// </summary>
		public const string Communications = "alnevan_AEC_Communications.alnevan_Communications";
		public const string CommunicationsTask = "alnevan_AEC_Communications.CommunicationsTask";
		public const string CommunicationsMessage = "alnevan_AEC_Communications.CommunicationsMessage";
		#endregion            

		public const string ConfigEntity = "alnevan_Core.alnevan_ConfigEntity";
		public const string DataView = "alnevan_Core.alnevan_DataView";
		public const string DataViewDef = "alnevan_Core.alnevan_DataViewDef";
		public const string Document = "alnevan_Core.alnevan_Document";
		public const string DomainPartition = "alnevan_Core.alnevan_DomainPartition";
		public const string DomainSubPartition = "alnevan_Core.alnevan_DomainSubPartition";
		public const string EntityAttributeConfiguration = "alnevan_Core.alnevan_EntityAttributeConfig";
		public const string EntityConfiguration = "alnevan_Core.alnevan_EntityConfig";
		public const string EntityTransform = "alnevan_Core.alnevan_EntityTransform";
		public const string ExternalReference = "alnevan_Core.alnevan_ExternalReference";
		/// <summary>
		/// Event is the only name in this class that uses the alnevan_Events module.
		/// </summary>
		public const string Event = "alnevan_Events.Event";
		/// <summary>
		/// A different definition from FileManagerFile: this value is "alnevan_Core.alnevan_File"
		/// while that one is "alnevan_FileManager.File", so the two never compare equal.
		/// </summary>
		public const string File = "alnevan_Core.alnevan_File";
		public const string FileData = "alnevan_Core.alnevan_FileData";
		public const string SaveFile = "alnevan_Core.alnevan_SaveFile";
		public const string NotificationItemConfiguration = "alnevan_Core.alnevan_NotificationItemConfig";
		public const string NotificationConfiguration = "alnevan_Core.alnevan_NotificationConfig";
		public const string NotificationMessageConfiguration = "alnevan_Core.alnevan_NotificationMessageConfig";

		public const string EntityDef = "alnevan_Core.EntityDef";
		public const string EntityDefAttribute = "alnevan_Core.EntityDefAttribute";
		public const string EntityShare = "alnevan_Core.alnevan_EntityShare";
		public const string ExchangeBase = "alnevan_Exchange.ExchangeBase";

		#region File
		public const string FileManagerFile = "alnevan_FileManager.File";
		/// <summary>
		/// The drawing identifiers map to DrawingLog segments: FileManagerDrawing holds DrawingLog
		/// and FileManagerFileRevision holds DrawingLogRevision, so the identifier does not show
		/// the stored segment.
		/// </summary>
		public const string FileManagerDrawing = "alnevan_FileManager.DrawingLog";
		public const string FileManagerFileRevision = "alnevan_FileManager.DrawingLogRevision";
		public const string FileManagerFileWorkingRevision = "alnevan_FileManager.WorkingRevision";
		public const string FileManagerDrawingConfiguration = "alnevan_FileManager.DrawingLogConfiguration";
		public const string FileManagerFileConfiguration = "alnevan_FileManager.FileConfiguration";
		public const string FileManagerDisciplineConfiguration = "alnevan_FileManager.DisciplineConfiguration";
		public const string FileManagerMultiRevisionBase = "alnevan_FileManager.MultiRevisionBase";
		public const string FileManagerMedia = "alnevan_FileManager.Media";
		public const string FileManagerPinnableDrawing = "alnevan_FileManager.PinnableDrawing";
		public const string FileManagerTextExtractionTemplate = "alnevan_FileManager.TextExtractionTemplate";
		/// <summary>
		/// Holds the same string as FileManagerDrawingConfiguration, so either compares equal to a
		/// stored name, but using both as case labels in one switch statement would not compile
		/// because the constant values repeat.
		/// </summary>
		public const string FileManagerDrawingLogConfiguration = "alnevan_FileManager.DrawingLogConfiguration";

        public const string DesignReviewFile = "alnevan_AEC_DesignReviewSets.DesignReviewFile";
        public const string WorkflowDesignReviewFile = "alnevan_AEC_DesignReviewSets.WorkflowDesignReviewFile";
        public const string DesignReviewFileResponse = "alnevan_AEC_DesignReviewSets.DesignReviewFileResponse";
        public const string ReviewStatusItem = "alnevan_AEC_DesignReviewSets.ReviewStatusItem";
        /// <summary>
        /// The design review names share the alnevan_AEC_DesignReviewSets module; this value's
        /// segment is ReviewStatusConfiguration, so the identifier's spelling does not appear in
        /// the stored name.
        /// </summary>
        public const string DesignRevuewStatusConfiguration = "alnevan_AEC_DesignReviewSets.ReviewStatusConfiguration";

		#endregion

		/// <summary>
		/// Folder, WorkingFolder and AlnevanFileLink use the alnevan_FileManager module even though
		/// they sit outside the File region.
		/// </summary>
		public const string Folder = "alnevan_FileManager.Folder";
		public const string WorkingFolder = "alnevan_FileManager.WorkingFolder";
		public const string AlnevanFileLink = "alnevan_FileManager.AlnevanFileLink";
		public const string Location = "alnevan_Location.Location";

		public const string LookupList = "alnevan_Core.alnevan_LookupList";
		public const string LookupListValue = "alnevan_Core.alnevan_LookupListValue";
		public const string MappedOrigin = "alnevan_Core.alnevan_MappedOrigin";
		/// <summary>
		/// Message, MessageParticipant and CompositeMessage share the alnevan_MessageManager module
		/// with alnevan_-prefixed segments.
		/// </summary>
		public const string Message = "alnevan_MessageManager.alnevan_Message";
		public const string MessageParticipant = "alnevan_MessageManager.alnevan_MessageParticipant";
		public const string CompositeMessage = "alnevan_MessageManager.alnevan_CompositeMessage";

		public const string Office = "alnevan_CompanyManager.alnevan_Office";
		public const string OmniClassCode = "alnevan_OmniClassCode.OmniClassCode";
		/// <summary>
		/// Project and its two configuration names share alnevan_Project, while the two directory
		/// names each have their own module; ProjectDirectoryContacts is plural but its stored
		/// segment, ProjectDirectoryContact, is singular.
		/// </summary>
		public const string Project = "alnevan_Project.Project";
		public const string ProjectISO19650Configuration = "alnevan_Project.ISO19650Configuration";
		public const string ProjectReferencesConfiguration = "alnevan_Project.ReferencesConfiguration";
		public const string ProjectDirectoryCompany = "alnevan_ProjectDirectory_Companies.ProjectDirectoryCompany";
		public const string ProjectDirectoryContacts = "alnevan_ProjectDirectory_Contacts.ProjectDirectoryContact";
		public const string PartitionContact = "alnevan_Core.alnevan_PartitionContact";

		#region ReportView
		public const string PortableViewEntitySettings = "alnevan_Core.alnevan_PortableViewEntitySettings";
		/// <summary>
		/// Only the definition segment of PortableViewEntitySettings, with no module, so it matches
		/// the text after the dot rather than the full name.
		/// </summary>
		public const string PortableViewEntitySettings_Base = "alnevan_PortableViewEntitySettings";
        public const string LogoOption = "alnevan_Core.alnevan_LogoOption";
        public const string PortableView = "alnevan_Core.alnevan_PortableView";
        public const string PortableViewConfiguration = "alnevan_Core.alnevan_PortableViewConfiguration";
        public const string PortableViewConfigurationItem = "alnevan_Core.alnevan_PortableViewConfigurationItem";
        public const string PortableViewTemplate = "alnevan_Core.alnevan_PortableViewTemplate";
        public const string PortableViewTemplateConfiguration = "alnevan_Core.alnevan_PortableViewTemplateConfiguration";
        public const string PortableViewTemplateConfigurationItem = "alnevan_Core.alnevan_PortableViewTemplateConfigurationItem";
        public const string PortableViewTemplatePart = "alnevan_Core.alnevan_PortableViewTemplatePart";
        #endregion

        public const string SignatureStamp = "alnevan_Stamp.alnevan_SignatureStamp";
		public const string StringValue = "alnevan_Core.alnevan_StringValue";
		public const string SubscriberAppShare = "alnevan_AppSharing.alnevan_SubscriberAppShare";
		public const string TransportSourceTarget = "alnevan_Core.alnevan_TransportSourceTarget";
		public const string TransportSource = "alnevan_Core.alnevan_TransportSource";
		public const string TransportTarget = "alnevan_Core.alnevan_TransportTarget";
		public const string Transport = "alnevan_Core.alnevan_Transport";
		public const string Group = "alnevan_GroupManagement.alnevan_Group";
		public const string PdfMarkup = "alnevan_Core.alnevan_PdfMarkup";
		public const string PdfMarkupItem = "alnevan_Core.alnevan_PdfMarkupItem";

		#region Reports
		public const string Report = "alnevan_Report.Report";
		public const string ReportAppReference = "alnevan_Report.ReportAppReference";
		public const string ReportReference = "alnevan_Report.ReportReference";
		public const string DataSource = "alnevan_Core.alnevan_DataSource";
		#endregion     

		public const string PartitionBase = "alnevan_Core.alnevan_PartitionBase";
		#region Reference
		/// <summary>
		/// ReferenceBase_Base is this value's definition segment alone and Reference its module
		/// alone, so Reference + "." + ReferenceBase_Base rebuilds
		/// "alnevan_Reference.alnevan_ReferenceBase".
		/// </summary>
		public const string ReferenceBase = "alnevan_Reference.alnevan_ReferenceBase";
		public const string ReferenceBase_Base = "alnevan_ReferenceBase";
		public const string Reference = "alnevan_Reference";
		#endregion     

		#region RemovedLink
		/// <summary>
		/// The behavior attribute belongs to this field, not to the string; a use site of the
		/// constant receives only the value, so reading the behavior takes reflection over this
		/// class's fields. HubTask, HubShadowTask, HubMap and Shadow carry the same behavior.
		/// </summary>
		[SystemEntityDefBehaviors(SystemEntityDefBehavior.SuppressPartitionLinks)]
		public const string RemovedLink = "alnevan_Core.alnevan_RemovedLink";
		#endregion

		/// <summary>
		/// Both scheduled item names share alnevan_Scheduling, while ExtractReportScheduledItem
		/// further down uses alnevan_ExtractScheduling instead.
		/// </summary>
		public const string ScheduledItem = "alnevan_Scheduling.alnevan_ScheduledItem";
		public const string ExecuteScriptScheduledItem = "alnevan_Scheduling.alnevan_ExecuteScriptScheduledItem";
		/// <summary>
		/// Shares the alnevan_Reference module with ReferenceBase, with the segment
		/// alnevan_CompositeItem rather than the identifier's wording.
		/// </summary>
		public const string CompositeReferenceItem = "alnevan_Reference.alnevan_CompositeItem";

		#region Share
		/// <summary>
		/// Share names use alnevan_Sharing, and ShareInstallWorkflowItem's segment is
		/// ShareInstallAppWorkflowItem; the invitation names in this region use alnevan_Invitation
		/// with no alnevan_ segment prefix.
		/// </summary>
		public const string Share = "alnevan_Sharing.alnevan_Share";
		public const string InboundShare = "alnevan_Sharing.alnevan_InboundShare";

		public const string InvitationTemplate = "alnevan_Invitation.InvitationTemplate";
		public const string InvitationTemplateRequiredLicense = "alnevan_Invitation.RequiredLicense";
		public const string InvitationTemplateInstallApp = "alnevan_Invitation.InstallApp";
		public const string InvitationJoinApproval = "alnevan_Invitation.JoinApproval";
		public const string InvitationInstallAppsApproval = "alnevan_Invitation.InstallAppsApproval";
		public const string InvitationJoinAlnevanUserApproval = "alnevan_Invitation.JoinAlnevanUserApproval";
		public const string Invitation = "alnevan_Invitation.Invitation";
		public const string ShareInviteWorkflowItem = "alnevan_Sharing.ShareInviteWorkflowItem";
		public const string ShareInstallWorkflowItem = "alnevan_Sharing.ShareInstallAppWorkflowItem";
		#endregion            

		#region SAP
		/// <summary>
		/// This region holds the alnevan_SecureSignature module; ExternalSignatureRecipient's
		/// segment is just ExternalRecipient, so the identifier and the stored name differ.
		/// </summary>
		public const string SignatureRequest = "alnevan_SecureSignature.SignatureRequest";
		public const string SignatureBase = "alnevan_SecureSignature.SignatureBase";
		public const string RecipientRoute = "alnevan_SecureSignature.RecipientRoute";
		public const string EnvelopeStatus = "alnevan_SecureSignature.EnvelopeStatus";
		public const string RecipientStatus = "alnevan_SecureSignature.RecipientStatus";
		public const string ExternalSignatureRecipient = "alnevan_SecureSignature.ExternalRecipient";

		#endregion      

		#region Task
		/// <summary>
		/// Task and AlnevanPersonTask share alnevan_Task, whereas PersonalTask in the TaskManager
		/// region uses a separate module, alnevan_TaskManager.
		/// </summary>
		public const string Task = "alnevan_Task.alnevan_Task";
		public const string AlnevanPersonTask = "alnevan_Task.alnevan_AlnevanPersonTask";
		#endregion

		#region Workflow
		/// <summary>
		/// WorkflowConfig and DefaultEntityDefWorkflow are in alnevan_Core while the rest of this
		/// region is in alnevan_Workflow, so a prefix test on "alnevan_Workflow." misses those two.
		/// </summary>
		public const string WorkflowConfig = "alnevan_Core.alnevan_WorkflowConfig";
		public const string DefaultEntityDefWorkflow = "alnevan_Core.alnevan_DefaultEntityDefWorkflow";
		public const string Workflow = "alnevan_Workflow.alnevan_Workflow";
		public const string WorkflowDef = "alnevan_Workflow.alnevan_WorkflowDef";
		public const string WorkflowExceptionTask = "alnevan_Workflow.alnevan_WorkflowExceptionTask";
		public const string WorkflowForm = "alnevan_Workflow.alnevan_WorkflowForm";
		public const string WorkflowHistoryItem = "alnevan_Workflow.alnevan_WorkflowHistoryItem";
		public const string WorkflowParticipant = "alnevan_Workflow.alnevan_WorkflowParticipant";
		public const string WorkflowStep = "alnevan_Workflow.alnevan_WorkflowStep";
		public const string WorkflowStepTask = "alnevan_Workflow.alnevan_WorkflowStepTask";
		/// <summary>
		/// The stored segment reverses the identifier's word order: alnevan_TaskWorkflow, not
		/// alnevan_WorkflowTask.
		/// </summary>
		public const string WorkflowTask = "alnevan_Workflow.alnevan_TaskWorkflow";
		#endregion

		#region Project
		public const string ProjectShareWorkflowItem = "alnevan_ProjectSharing.ProjectShareWorkflowItem";

		#endregion
		public const string ProgramSummary = "alnevan_ProgramSummary.ProgramSummary";
		public const string ProjectSummary = "alnevan_ProjectSummary.ProjectSummary";


		#region TaskManager

		public const string PersonalTask = "alnevan_TaskManager.alnevan_PersonalTask";
		/// <summary>
		/// Though placed under TaskManager this value is in alnevan_Workflow, and its segment
		/// alnevan_TaskWorkflowEntityShare extends WorkflowTask's segment alnevan_TaskWorkflow.
		/// </summary>
		public const string WorkflowTaskEntityShare = "alnevan_Workflow.alnevan_TaskWorkflowEntityShare";

		#endregion

		#region WorkBreakdown
		public const string SegmentConfiguration = "alnevan_WorkBreakdown.SegmentConfiguration";
		public const string SegmentDefinition = "alnevan_WorkBreakdown.SegmentDefinition";
		public const string WorkBreakdownSegment = "alnevan_WorkBreakdown.Segment";

		public const string WorkBreakdownColumnConfiguration = "alnevan_WorkBreakdown.ColumnConfiguration";
		/// <summary>
		/// The stored segment is ColumnGroupDefinition, not the identifier's ColumnDefinition.
		/// </summary>
		public const string WorkBreakdownColumnDefinition = "alnevan_WorkBreakdown.ColumnGroupDefinition";

		public const string BudgetConfiguration = "alnevan_WorkBreakdown.BudgetConfiguration";
		public const string WorkBreakdownItem = "alnevan_WorkBreakdown.Item";
		/// <summary>
		/// HubTask, HubShadowTask, HubMap and Shadow sit in the WorkBreakdown region but use the
		/// alnevan_Core module, and all four carry the SuppressPartitionLinks behavior, as
		/// RemovedLink does.
		/// </summary>
		[SystemEntityDefBehaviors(SystemEntityDefBehavior.SuppressPartitionLinks)]
		public const string HubTask = "alnevan_Core.alnevan_HubTask";
		[SystemEntityDefBehaviors(SystemEntityDefBehavior.SuppressPartitionLinks)]
		public const string HubShadowTask = "alnevan_Core.alnevan_HubShadowTask";
		[SystemEntityDefBehaviors(SystemEntityDefBehavior.SuppressPartitionLinks)]
		public const string HubMap = "alnevan_Core.alnevan_HubMap";
		[SystemEntityDefBehaviors(SystemEntityDefBehavior.SuppressPartitionLinks)]
		public const string Shadow = "alnevan_Core.alnevan_Shadow";
		public const string WorkBreakdownBudgetItem = "alnevan_WorkBreakdown.WorkBreakdownBudgetItem";
		#endregion            

		public const string DefaultSorts = "alnevan_Core.alnevan_DefaultSorts";
		public const string HubConfig = "alnevan_Core.alnevan_HubConfig";
		public const string Log = "alnevan_Core.alnevan_Log";
		/// <summary>
		/// PartitionMapIn uses the alnevan_PartitionMapIn module while the two out names use
		/// alnevan_PartitionMap, so no single module prefix covers all three.
		/// </summary>
		public const string PartitionMapIn = "alnevan_PartitionMapIn.PartitionMapIn";
		public const string PartitionMapOut = "alnevan_PartitionMap.PartitionMapOut";
		public const string PartitionMapOutExecutionItem = "alnevan_PartitionMap.PartitionMapOutExecutionItem";
		public const string FormLetter = "alnevan_FormLetters.FormLetter";
		public const string Condition = "alnevan_Core.alnevan_Condition";
		public const string DateOffset = "alnevan_Core.alnevan_DateOffset";
		public const string AllocationLineage = "alnevan_Core.alnevan_AllocationLineage";
		/// <summary>
		/// Allocation and AllocationItem reuse segments found in other modules, such as
		/// "alnevan_EarnedValueManager.Allocation" and "alnevan_CashflowManager.AllocationItem";
		/// only the full value, module included, tells them apart.
		/// </summary>
		public const string Allocation = "alnevan_Core.Allocation";
		public const string AllocationItem = "alnevan_Core.AllocationItem";

		#region financial

		/// <summary>
		/// Cashflow names span two modules: the forecast and its type configurations in
		/// alnevan_CashflowForecasting, the financial allocation and item names in
		/// alnevan_CashflowManager.
		/// </summary>
		public const string CashflowForecast = "alnevan_CashflowForecasting.alnevan_CashflowForecast";
		public const string CashflowForecastConfiguration = "alnevan_CashflowForecasting.alnevan_ForecastConfiguration";
		public const string CashflowForecastFinancialAllocation = "alnevan_CashflowManager.FinancialAllocation";
		public const string CashflowForecastAllocationItem = "alnevan_CashflowManager.AllocationItem";
		public const string CashflowForecastCashflowItem = "alnevan_CashflowManager.CashflowItem";
		public const string CashflowForecastTypeConfiguration = "alnevan_CashflowForecasting.alnevan_ForecastTypeConfiguration";
		public const string CashflowForecastLineTypeConfiguration = "alnevan_CashflowForecasting.alnevan_ForecastLineTypeConfiguration";

		/// <summary>
		/// Capital planning splits the same way: plan and configuration in alnevan_CapitalPlanning,
		/// project, item and allocation names in alnevan_CapitalPlanManager.
		/// </summary>
		public const string CapitalPlan = "alnevan_CapitalPlanning.CapitalPlan";
		public const string CapitalPlanProject = "alnevan_CapitalPlanManager.CapitalPlanProject";
		public const string CapitalPlanItem = "alnevan_CapitalPlanManager.CapitalPlanItem";
		public const string CapitalPlanFinancialAllocation = "alnevan_CapitalPlanManager.FinancialAllocation";
		public const string CapitalPlanAllocationItem = "alnevan_CapitalPlanManager.AllocationItem";
		public const string CapitalPlanAllocationTotals = "alnevan_CapitalPlanManager.AllocationTotals";
		public const string CapitalPlanConfiguration = "alnevan_CapitalPlanning.CapitalPlanConfiguration";

		/// <summary>
		/// Earned value also splits: alnevan_EarnedValue for the value, type and configuration
		/// names, alnevan_EarnedValueManager for the item and allocation names.
		/// </summary>
		public const string EarnedValue = "alnevan_EarnedValue.EarnedValue";
		public const string EarnedValueItem = "alnevan_EarnedValueManager.EarnedValueItem";
		public const string EarnedValueAllocation = "alnevan_EarnedValueManager.Allocation";
		public const string EarnedValueAllocationItem = "alnevan_EarnedValueManager.AllocationItem";
		public const string EarnedValueType = "alnevan_EarnedValue.EarnedValueType";
		public const string EarnedValueConfiguration = "alnevan_EarnedValue.EarnedValueConfiguration";
		public const string EarnedValueTypeConfiguration = "alnevan_EarnedValue.EarnedValueTypeConfiguration";
		public const string EarnedValueLineTypeConfiguration = "alnevan_EarnedValue.EarnedValueLineTypeConfiguration";

		/// <summary>
		/// Each pair from here to the end of the region shares a module named after its first
		/// member, for example "alnevan_ForecastCurve" for ForecastCurve and
		/// ForecastCurveConfiguration.
		/// </summary>
		public const string FinancialPeriod = "alnevan_FinancialPeriod.FinancialPeriod";
		public const string FinancialPeriodConfiguration = "alnevan_FinancialPeriod.FinancialPeriodConfiguration";

		public const string ForecastCurve = "alnevan_ForecastCurve.ForecastCurve";
		public const string ForecastCurveConfiguration = "alnevan_ForecastCurve.ForecastCurveConfiguration";

		public const string PlanningBudget = "alnevan_PlanningBudget.PlanningBudget";
		public const string PlanningBudgetItem = "alnevan_PlanningBudget.PlanningBudgetItem";

		public const string PlanningAdjustment = "alnevan_PlanningAdjustment.PlanningAdjustment";
		public const string PlanningAdjustmentItem = "alnevan_PlanningAdjustment.PlanningAdjustmentItem";


		#endregion

		#region LinkManager - S_LinkManager_cs.sql

		#region Document Selection

		/// <summary>
		/// The anonymous link and document source names are all in alnevan_Core, while
		/// DocumentRequestTask at the end of this region uses alnevan_DocumentRequest.
		/// </summary>
		public const string AnonymousLink = "alnevan_Core.alnevan_AnonymousLink";
		public const string DocumentSource = "alnevan_Core.alnevan_DocumentSource";
		public const string FileDocumentSource = "alnevan_Core.alnevan_FileDocumentSource";
		public const string EntityDocumentSource = "alnevan_Core.alnevan_EntityDocumentSource";
		public const string DocumentSourced = "alnevan_Core.alnevan_DocumentSourced";
		public const string FileDocumentSourced = "alnevan_Core.alnevan_FileDocumentSourced";
		public const string EntityDocumentSourced = "alnevan_Core.alnevan_EntityDocumentSourced";
		public const string TransferrableDocument = "alnevan_Core.alnevan_TransferrableDocument";
		public const string DocumentRequestTask = "alnevan_DocumentRequest.alnevan_DocumentRequestTask";

		#endregion

		#endregion

		public const string BaseApproval = "alnevan_Workflow.alnevan_BaseApproval";
		/// <summary>
		/// The stored segment is alnevan_PINApproval in capitals, so an ordinal, case-sensitive
		/// comparison with "alnevan_Workflow.alnevan_PinApproval" fails; only a case-insensitive
		/// comparison equates them.
		/// </summary>
		public const string PinApproval = "alnevan_Workflow.alnevan_PINApproval";
		public const string ApprovalResult = "alnevan_Workflow.alnevan_ApprovalResult";

		#region MediaManager
		/// <summary>
		/// This Media is "alnevan_Core.alnevan_Media", a separate value from FileManagerMedia,
		/// which is "alnevan_FileManager.Media".
		/// </summary>
		public const string Media = "alnevan_Core.alnevan_Media";
		public const string MediaImage = "alnevan_Core.alnevan_MediaImage";
		public const string ExternalLinks = "alnevan_Core.alnevan_ExternalLinks";
		#endregion

		public const string SecurityAlert = "alnevan_SecurityAudit.SecurityAlert";

		// Extract Definition

		public const string ExtractDefinition = "alnevan_Extract.ExtractDefinition";
		/// <summary>
		/// Uses alnevan_ExtractScheduling, not the alnevan_Scheduling module of ScheduledItem,
		/// while the two chronicle names that follow are in alnevan_Core.
		/// </summary>
		public const string ExtractReportScheduledItem = "alnevan_ExtractScheduling.alnevan_ExtractReportScheduledItem";
		public const string ChronicleInstance = "alnevan_Core.alnevan_ChronicleInstance";
		public const string ChronicleRecord = "alnevan_Core.alnevan_ChronicleRecord";


		public const string BidAlternatePackages = "alnevan_AEC_BidAlternatePackages.AlternatePackages";
		//pins
		public const string Pin = "alnevan_Core.alnevan_Pin";
		public const string PinSource = "alnevan_Core.alnevan_PinSource";
		public const string Property = "alnevan_Properties.Property";
		public const string BusinessUnit = "alnevan_BusinessUnit.BusinessUnit";

		// DocumentTasks
		public const string DocumentTaskSource = "alnevan_Core.alnevan_DocumentTaskSource";
		public const string DocumentTaskSourceInstance = "alnevan_Core.alnevan_DocumentTaskSourceInstance";
		public const string DocumentTaskTarget = "alnevan_Core.alnevan_DocumentTaskTarget";
		public const string DocumentTaskTargetInstance = "alnevan_Core.alnevan_DocumentTaskTargetInstance";
		public const string DocumentTaskPreviousLinks = "alnevan_Core.alnevan_DocumentTaskPreviousLinks";

		// EphemeralEntity ...phemeral because others points to me
		public const string EphemeralEntity = "alnevan_Core.alnevan_EphemeralEntity";

		public const string StorageFile = "alnevan_Core.alnevan_StorageFile";

		#region Dynamic Entity
		/// <summary>
		/// These four definitions share alnevan_DynamicDefinition, and the DynamicEntityDef
		/// attribute-name classes name them in their generated summaries as the source of their
		/// attribute names.
		/// </summary>
		public const string DynamicEntityDef = "alnevan_DynamicDefinition.DynamicEntityDef";
		public const string DynamicEntityDefProjectInfo = "alnevan_DynamicDefinition.DynamicEntityDefProjectInfo";
		public const string DynamicEntityDefMetaData = "alnevan_DynamicDefinition.DynamicEntityDefMetaData";
		public const string DynamicEntityDefAttributeMetaData = "alnevan_DynamicDefinition.DynamicEntityDefAttributeMetaData";
		#endregion 

		#region AssetManager
		/// <summary>
		/// Asset definition names span three modules, alnevan_AssetDefinition_Attributes,
		/// _ClassesMaster and _ClassesProject, and the Core asset names are separate values from
		/// the asset manager ones.
		/// </summary>
		public const string AssetDefinitionAttribute = "alnevan_AssetDefinition_Attributes.AssetAttribute";
		public const string AssetDefinitionAssetClass = "alnevan_AssetDefinition_ClassesMaster.AssetClass";
		public const string AssetDefinitionAssetClassAttribute = "alnevan_AssetDefinition_ClassesMaster.AssetClassAttribute";
		public const string AssetDefinitionAssetProject = "alnevan_AssetDefinition_ClassesProject.AssetProject";
		public const string CoreAssetType = "alnevan_Core.alnevan_AssetType";
		public const string CoreAsset = "alnevan_Core.alnevan_Asset";
		public const string AssetManagerType = "alnevan_AssetManager_Types.Type";
		public const string AssetManagerAsset = "alnevan_AssetManager_Assets.Asset";
		public const string AssetManagerSystem = "alnevan_AssetManager_Systems.System";
		/// <summary>
		/// Read as a regular expression, "\." is a literal dot and ".+Type" needs at least one
		/// character before Type, so "alnevan_AssetManager_Types.PumpType" matches but
		/// AssetManagerType's own value does not; with no anchors a match can also sit inside a
		/// longer string.
		/// </summary>
		public const string AssetManagerTypesPattern = @"alnevan_AssetManager_Types\..+Type";
		/// <summary>
		/// Same shape for assets: "alnevan_AssetManager_Assets.Asset" fails because nothing
		/// precedes Asset after the dot, while a segment such as "PumpAsset" matches.
		/// </summary>
		public const string AssetManagerAssetsPattern = @"alnevan_AssetManager_Assets\..+Asset";
		#endregion

		public const string QueryEventResult = "alnevan_Core.alnevan_QueryEventResult";

		// TagBase
		public const string TagSource = "alnevan_Core.alnevan_TagSource";
		/// <summary>
		/// TagSource, TagTarget and TagAnchor are alnevan_Core names; the unit, CSI code and
		/// meeting names that follow each use their own module.
		/// </summary>
		public const string TagTarget = "alnevan_Core.alnevan_TagTarget";
		public const string TagAnchor = "alnevan_Core.alnevan_TagAnchor";
		public const string UnitOfMeasurement = "alnevan_SystemOfMeasurement.UnitOfMeasurement";
		public const string CSICode = "alnevan_AEC_CSICode.CSICode";
		public const string Meeting = "alnevan_Meeting.Meeting";
		public const string MeetingItem = "alnevan_Meeting.MeetingItem";

		// QRCodes
		public const string DataScopeBase = "alnevan_Core.alnevan_DataScopeBase";
		public const string QRCodeTargetBase = "alnevan_Core.alnevan_QRCodeTargetBase";
		/// <summary>
		/// The stored segment is QR_Code with an underscore, unlike the identifier, and the two
		/// base names above it are in alnevan_Core.
		/// </summary>
		public const string QRCode = "alnevan_QRCodes.QR_Code";

		// Connections
		public const string ConnectTargetBase = "alnevan_Core.alnevan_ConnectTargetBase";
		/// <summary>
		/// All five connection names are in alnevan_Core with alnevan_-prefixed segments.
		/// </summary>
		public const string ConnectSourceBase = "alnevan_Core.alnevan_ConnectSourceBase";
		public const string ConnectBase = "alnevan_Core.alnevan_ConnectBase";
		public const string ProjectConnectTarget = "alnevan_Core.alnevan_ProjectConnectTarget";
		public const string ProjectConnectSource = "alnevan_Core.alnevan_ProjectConnectSource";
		
		// DISCUSSIONS
		public const string Discussion = "alnevan_Discussions.Discussion";
		/// <summary>
		/// Discussion names share alnevan_Discussions, and the Mention, Post and Reaction segments
		/// drop the Discussion prefix that the identifiers carry.
		/// </summary>
		public const string DiscussionMention = "alnevan_Discussions.Mention";
		public const string DiscussionPost = "alnevan_Discussions.Post";
		public const string DiscussionReaction = "alnevan_Discussions.Reaction";

	}
}
