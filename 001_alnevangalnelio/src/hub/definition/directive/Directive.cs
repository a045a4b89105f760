/*
 * Base for every directive, holding the settings all directives share: an optional condition, a
 * scope, a disabled flag, a label, a name and an ordered list of execution options, all kept in
 * the Propertied property collection. The condition, scope and execution options are mirrored in
 * fields that are built lazily by the setters or rebuilt from stored child collections in
 * onPropertiesSet. The static Create method turns a loaded property collection into the matching
 * subclass by its property name. Subclasses add their own settings with the same read-through and
 * write-through pattern.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.execution;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive;

[TrimBaseName]
public abstract class Directive : Propertied
{
    /// <summary>
    /// Holds at most one condition: SetCondition clears it before adding, and Condition() returns
    /// the first entry.
    /// </summary>
    private ConditionCollection _conditions;
    /// <summary>
    /// Cached wrapper over the Scope child collection; only Scope(DirectiveScope) and
    /// onPropertiesSet assign it.
    /// </summary>
    private DirectiveScope _scope;
    
    /// <summary>
    /// Stays null until an option is added or a stored ExecutionOptions collection is loaded.
    /// </summary>
    private alnevan.galnelio.hub.definition.execution.ExecutionOptionCollection _executionOptions;

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    [Bindable(true)]
    public Condition Condition()
    {
        // Reads the field once into a local. The result is null when no condition collection was
        // ever created or loaded, and FirstOrDefault also gives null when the collection is empty.
        ConditionCollection condition = _conditions;
        if (condition == null)
        {
            return null;
        }
        return condition.FirstOrDefault();
    }

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    [Bindable(true)]
    public DirectiveScope Scope()
    {
        // Returns the cached object rather than a fresh read of Properties, so it reflects only
        // what Scope(DirectiveScope) or onPropertiesSet last stored.
        return _scope;
    }

    public Directive Scope(DirectiveScope scope)
    {
        // Sets the field and the Scope child entry together. A null scope writes null under the
        // key, so the stored entry and _scope agree.
        _scope = scope;
        Properties.Properties("Scope", scope != null ? scope.Properties : null);
        return this;
    }

    /// <summary>
    /// Keys for the shared settings. The members of this class write the same strings as literals,
    /// so a key changed here must also be changed there.
    /// </summary>
    protected static class Names
    {
        public const string Condition = "Condition";
        public const string Disabled = "Disabled";
        public const string Scope = "Scope";
        public const string ExecutionOptions = "ExecutionOptions";
    }

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public void SetCondition(Condition condition)
    {
        // The child collection is created once, and later calls clear it, so the stored Condition
        // entry is reused. Example: SetCondition(a) then SetCondition(b) leaves just b;
        // SetCondition(null) leaves it empty, and Condition() then returns null.
        if (this._conditions is null)
        {
            this._conditions = new ConditionCollection(Properties.New("Condition"));
        }
        else
        {
            this._conditions.Clear();
        }
        if (condition != null) 
        {
            this._conditions.Add(condition);
        }
    }

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    [Bindable(true)]
    public bool Disabled()
    {
        // Passes false as the default and unwraps the nullable result with .Value, so the getter
        // yields a plain bool.
        return Properties.BoolOrDefault("Disabled", false).Value;
    }

    public Directive Disabled(bool disabled)
    {
        // Returns this typed as Directive; Directive<T> hides this method with one that returns
        // the subclass type.
        Properties.Bool("Disabled", disabled);
        return this;
    }

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    [Bindable(true)]
    [LabelEditor]
    public string Label()
    {
        return Properties.String("Label");
    }

    /// <summary>
    /// Logical name for the directive. Also used to disambiguate
    /// versions of directives during upgrade.
    /// </summary>
    public Directive Label(string label)
    {
        Properties.String("Label", label);
        return this;
    }

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    [Bindable(true)]
    public string Name()
    {
        // Read from the Name key, which is a stored entry separate from the name string passed to
        // the constructor.
        return Properties.String("Name");
    }

    public Directive Name(string name)
    {
        Properties.String("Name", name);
        return this;
    }

    [Bindable(false)]
    public IEnumerable<ExecutionOption> ExecutionOptions()
    {
        // Typed as IOrdered so both operands of ?? share one type before being returned as
        // IEnumerable. Unlike the other getters, it is marked Bindable(false).
        IOrdered<ExecutionOption> collection = _executionOptions;
        return collection ?? OrderedHelper<ExecutionOption>.Empty;
    }

    public Directive ExecutionOption(ExecutionOption executionOption)
    {
        // Created with the first added option under the ExecutionOptions key; later options are
        // appended in call order.
        if (_executionOptions == null)
        {
            _executionOptions = new ExecutionOptionCollection(Properties.New("ExecutionOptions"));
        }
        _executionOptions.Add(executionOption);
        return this;
    }

    /// <summary>
    /// Starts a new, empty directive. Subclasses pass their Names constant here, and it matches
    /// their case in Create.
    /// </summary>
    public Directive(string name) : base(name)
    {
    }

    /// <summary>
    /// Wraps an existing property collection, as Create does when it rebuilds a stored directive.
    /// </summary>
    public Directive(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
        // Runs the base handling first, then rebuilds the condition, scope and execution option
        // fields from their child collections. A missing key leaves the matching field as it was.
        base.onPropertiesSet();
        PropertyCollection condition = Properties.Properties("Condition");
        if (condition != null)
        {
            this._conditions = new ConditionCollection(condition);
        }
        PropertyCollection scope = Properties.Properties("Scope");
        if (scope != null)
        {
            _scope = new DirectiveScope(scope);
        }
        PropertyCollection executionOptions = Properties.Properties("ExecutionOptions");
        if (executionOptions != null)
        {
            _executionOptions = new alnevan.galnelio.hub.definition.execution.ExecutionOptionCollection(executionOptions);
        }
    }
    
    // Create - this function instantiates a directive type object using its serialized json to create the proper type.
    public static Directive Create(PropertyCollection properties)
    {
        // Dispatches on the collection's property name and passes that same collection to the
        // chosen constructor, so the new object reads and writes that data directly. Example: a
        // collection named "Cost" yields a CostDirective over it. Types from sub-namespaces, such
        // as approval and system, are written with their full namespace.
        switch (properties.PropertyName)
        {
            case "Copy":
                return new CopyDirective(properties);
            case "Cost":
                return new CostDirective(properties);
            case "Distribute":
                return new DistributeDirective(properties);
            case "Task":
                return new TaskDirective(properties);
            case "Map":
                return new MapDirective(properties);
            case "StepTo":
                return new StepToDirective(properties);
            case "Event":
                return new EventDirective(properties);
            case "ItemsEvent":
                return new ItemsEventDirective(properties);
            case "InstallApp":
                return new InstallAppDirective(properties);
            case "TaskClose":
                return new TaskCloseDirective(properties);
            case "TaskRemove":
                return new TaskRemoveDirective(properties);
            case "Store":
                return new StoreDirective(properties);
            case "Apply":
                return new ApplyDirective(properties);
            case "Assertion":
                return new AssertionDirective(properties);
            case "AttachPortableView":
                return new AttachPortableViewDirective(properties);
            case "HubMapEvent":
                return new HubMapEventDirective(properties);
            case "Markup":
                return new MarkupDirective(properties);
            case "ExtractText":
                return new ExtractTextDirective(properties);
            case "Message":
                return new MessageDirective(properties);
            // The two case labels share one return, so either stored name loads a
            // MessageEventDirective.
            case "MessageEvent":
            case "EventMessage": // Old namespace name.
                return new MessageEventDirective(properties);
            case "RegisterAccount":
                return new RegisterAccountDirective(properties);
            case "AccountStatusEvent":
                return new AccountStatusEventDirective(properties);
            case "Transport":
                return new TransportDirective(properties);
            case "TransportDelete":
                return new TransportDeleteDirective(properties);
            case "TransportEvent":
                return new TransportEventDirective(properties);
            case "TransportTaskClose":
                return new TransportTaskCloseDirective(properties);
            case "RequestElectronicSignature":
                return new RequestElectronicSignatureDirective(properties);
            case "VoidElectronicSignature":
                return new VoidElectronicSignatureDirective(properties);
            case "PartitionMap":
                return new PartitionMapDirective(properties);
            case "BuildQuestionnaire":
                return new BuildQuestionnaireDirective(properties);
            case "Named":
                return new NamedDirective(properties);
            case "Diagnostics":
                return new DiagnosticsDirective(properties);
            case "Context":
                return new ContextDirective(properties);
            case "Schedule":
                return new ScheduleDirective(properties);
            case "New":
                return new NewDirective(properties);
            case "Delete":
                return new DeleteDirective(properties);
            case "Process":
                return new ProcessDirective(properties);
            case "Recurrence":
                return new alnevan.galnelio.hub.definition.directive.recurrence.RecurrenceDirective(properties);
            case "Directives":
                return new DirectivesDirective(properties);
            case "Variables":
                return new VariablesDirective(properties);
            case "Update":
                return new UpdateDirective(properties);
            case "UpdateAlnevanLink":
                return new UpdateAlnevanLinkDirective(properties);
            case "Unseal":
                return new UnsealDirective(properties);
            case "Web":
                return new WebDirective(properties);
            case "ExecuteLegacyWorkflow":
                return new ExecuteLegacyWorkflowDirective(properties);
            case "ItemsStepTo":
                return new ItemsStepToDirective(properties);
            case "StoreWeather":
                return new StoreWeatherDirective(properties);
            case "ItemsIterate":
                return new ItemsIterateDirective(properties);
            case "CashflowForecast":
                return new CashflowForecastDirective(properties);
            case "EarnedValue":
                return new EarnedValueDirective(properties);
            case "DesignManagement":
                return new DesignManagementDirective(properties);
            case "DataExchange":
                return new DataExchangeDirective(properties);
            case "CapitalPlanning":
                return new CapitalPlanningDirective(properties);
            case "Validate":
                return new ValidateDirective(properties);
            case "Persist":
                return new PersistDirective(properties);
            case "Approve":
                return new alnevan.galnelio.hub.definition.directive.approval.ApproveDirective(properties);
            case "ApprovalEnter":
                return new alnevan.galnelio.hub.definition.directive.approval.ApprovalEnterDirective(properties);
            case "ApprovalPIN":
                return new alnevan.galnelio.hub.definition.directive.approval.ApprovalPINDirective(properties);
            case "ApprovalTask":
                return new alnevan.galnelio.hub.definition.directive.approval.ApprovalTaskDirective(properties);
            case "ApprovalRecall":
                return new alnevan.galnelio.hub.definition.directive.approval.ApprovalRecallDirective(properties);
            case "ApprovalMaintenanceRecall":
                return new alnevan.galnelio.hub.definition.directive.approval.ApprovalMaintenanceRecallDirective(properties);
            case "Confirm":
                return new ConfirmDirective(properties);
            case "Alert":
                return new AlertDirective(properties);
            case "Fill":
                return new FillDirective(properties);
            case "system_AddContactToDefaultGroups":
                return new alnevan.galnelio.hub.definition.directive.system.system_AddContactToDefaultGroupsDirective(properties);
            case "system_RemoveContactFromGroups":
                return new alnevan.galnelio.hub.definition.directive.system.system_RemoveContactFromGroupsDirective(properties);
            case "system_InviteToAlnevanDirective":
                return new alnevan.galnelio.hub.definition.directive.system.system_InviteToAlnevanDirective(properties);
            case "BreakPoint":
                return new BreakPointDirective(properties);
            case "DocumentTransfer":
                return new DocumentTransferDirective(properties);
            case "Form":
                return new FormDirective(properties);
            case "View":
                return new ViewDirective(properties);
            case "Function":
                return new FunctionDirective(properties);
            case "ChronicleMap":
                return new alnevan.galnelio.hub.definition.chronicle.ChronicleMapDirective(properties);
            case "Chronicle":
                return new ChronicleDirective(properties);
            case "ChronologyEntry":
                return new ChronologyEntryDirective(properties);
            case "ProjectCopy":
                return new ProjectCopyDirective(properties);
            case "ProjectMove":
                return new ProjectMoveDirective(properties);
            case "AutoProcess":
                return new AutoProcessDirective(properties);
            case "LogUserEvent":
                return new LogUserEventDirective(properties);
            case "system_InvitationApproval":
                return new alnevan.galnelio.hub.definition.directive.system.system_InvitationApprovalDirective(properties);
            case "HostedService":
                return new HostedServiceDirective(properties);
            case "DocumentTaskCommand":
                return new DocumentTaskCommandDirective(properties);
            case "MatchAccessLevel":
                return new MatchAccessLevelDirective(properties);
            case "AddGroupContact":
                return new AddGroupContactDirective(properties);
            case "RemoveGroupContact":
                return new RemoveGroupContactDirective(properties);
            case "Report":
                return new ReportDirective(properties);
            case "CompositeFile":
                return new CompositeFileDirective(properties);
            case "PortableView":
                return new PortableViewDirective(properties);
            case "system_UserRecertify":
                return new alnevan.galnelio.hub.definition.directive.system.system_UserRecertifyDirective(properties);
            case "system_Recertification":
                return new alnevan.galnelio.hub.definition.directive.system.system_RecertificationDirective(properties);
            case "system_AddUpdateAssetAttribute":
                return new alnevan.galnelio.hub.definition.directive.system.system_AddUpdateAssetAttributeDirective(properties);
            case "system_AddUpdateAssetClass":
                return new alnevan.galnelio.hub.definition.directive.system.system_AddUpdateAssetClassDirective(properties);
            case "system_DeleteAssetClass":
                return new alnevan.galnelio.hub.definition.directive.system.system_DeleteAssetClassDirective(properties);
            case "system_AddUpdateAssetClassProject":
                return new alnevan.galnelio.hub.definition.directive.system.system_AddUpdateAssetClassProjectDirective(properties);
            case "system_DeleteAssetClassProject":
                return new alnevan.galnelio.hub.definition.directive.system.system_DeleteAssetClassProjectDirective(properties);
            case "system_Step":
                return new alnevan.galnelio.hub.definition.directive.system.system_StepDirective(properties);
            case "system_DeleteAssetAttribute":
                return new alnevan.galnelio.hub.definition.directive.system.system_DeleteAssetAttributeDirective(properties);
            case "EmbeddedWorksheet":
                return new EmbeddedWorksheetDirective(properties);
            case "Lock":
                return new LockDirective(properties);
            case "UpdateAssetType":
                return new UpdateAssetTypeDirective(properties);
            case "SetAutoNumber":
                return new SetAutoNumberDirective(properties);
            case "Navigate":
                return new NavigateDirective(properties);
            case "SetHubPath":
                return new SetHubPathDirective(properties);
            case "AssignDomainEntities":
                return new AssignDomainEntitiesDirective(properties);
            case "Connect":
                return new ConnectDirective(properties);
            case "SageIntacctIntegration":
                return new SageIntacctIntegrationDirective(properties);
            case "ConnectTargetRestore":
                return new ConnectTargetRestoreDirective(properties);
            case "system_AddUpdateDynamicLookupList":
                return new alnevan.galnelio.hub.definition.directive.system.system_AddUpdateDynamicLookupListDirective(properties);
            case "system_PrepareAssetLookupList":
                return new alnevan.galnelio.hub.definition.directive.system.system_PrepareAssetLookupListDirective(properties);
            case "Log":
                return new LogDirective(properties);
            // C# string cases are case-sensitive, so any name not listed, including one that
            // differs only in letter case, returns null. Callers must check the result before
            // using it.
            default:
                return null;
        }
    }
}
