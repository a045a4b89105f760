/*
 * Main catalog of app name strings as public constants, many of them grouped by blank lines into
 * singular and plural pairs such as AppGroup and AppGroups or EntityDef and EntityDefs. Most
 * values equal their field names, but a set of values carries an App. prefix, such as App.Features
 * or App.Settings, and these never match an unprefixed constant with a similar name. C# copies
 * const strings into each caller at compile time, so an edited value here only takes effect in
 * assemblies rebuilt against it.
 */
namespace alnevan.galnelio.app.loader
{
	public static class AppXml
	{
		/// <summary>
		/// App is the text that comes before the dot in every App.-qualified value below, such as
		/// App.Launch.
		/// </summary>
		public const string App = "App";

		public const string AppGroups = "AppGroups";
		public const string AppGroup = "AppGroup";

		public const string AppLists = "AppLists";
		public const string AppList = "AppList";

		public const string AppTours = "AppTours";
		public const string AppTour = "AppTour";

		/// <summary>
		/// Apps is also declared with the same text in AppGroupXml; the two constants are separate
		/// declarations and change independently.
		/// </summary>
		public const string Apps = "Apps";

		/// <summary>
		/// AppVersion and AppVersionLabel differ in text from the Version and VersionLabel
		/// constants further down, so each pair matches only its own spelling.
		/// </summary>
		public const string AppVersion = "AppVersion";
		public const string AppVersionLabel = "AppVersionLabel";
		public const string Action = "Action";
		public const string Actions = "Actions";
		public const string AppPublishing = "AppPublishing";

		public const string AppHostTypes = "AppHostTypes";
		public const string AppHostType = "AppHostType";

		public const string AppConfiguration = "AppConfiguration";
		public const string AppConfigurations = "AppConfigurations";

		public const string AppInfo = "AppInfo";
		public const string AppInfos = "AppInfos";

		/// <summary>
		/// AppScope repeats text that is also declared in AppGroupXml and AppGroupInfoXml; the
		/// constants are independent, so changing the text here leaves those unchanged.
		/// </summary>
		public const string AppScope = "AppScope";

		public const string AppServices = "AppServices";

		public const string AttributeTemplates = "AttributeTemplates";

		public const string BlockScripts = "BlockScripts";
		public const string DataTags = "DataTags";
		public const string Capabilities = "Capabilities";
		public const string ControlTemplates = "ControlTemplates";
		public const string CreatedDateTime = "CreatedDateTime";


		/// <summary>
		/// Culture, DefaultCulture and CultureCode are distinct texts, and Cultures, declared a few
		/// lines below, is a fourth; each equals its field name.
		/// </summary>
		public const string Culture = "Culture";
		public const string DefaultCulture = "DefaultCulture";
		public const string ProductionDeployOnOrAfter = "ProductionDeployOnOrAfter";
		public const string CultureCode = "CultureCode";

		public const string DefinitionSource = "DefinitionSource";
		/// <summary>
		/// The field is named DisabledWhen, but its text is App.DisabledWhen, so a comparison
		/// against the bare word DisabledWhen will not match this constant.
		/// </summary>
		public const string DisabledWhen = "App.DisabledWhen";

		public const string RevisionId = "RevisionId";
		public const string Cultures = "Cultures";
		public const string DataStore = "DataStore";

		public const string DomainUserMeetsLicenseRequirements = "DomainUserMeetsLicenseRequirements";

		public const string Eulas = "Eulas";

		public const string Exchange = "Exchange";

		public const string Description = "Description";

		public const string DomainId = "DomainId";

		public const string WorkflowDefaultView = "WorkflowDefaultView";

		/// <summary>
		/// IsEnabled, EnabledApp and EnabledApps are three distinct texts even though they share
		/// the Enabled stem.
		/// </summary>
		public const string IsEnabled = "IsEnabled";
		public const string EnabledApp = "EnabledApp";
		public const string EnabledApps = "EnabledApps";

		public const string EntityAction = "EntityAction";
		public const string EntityActions = "EntityActions";

		public const string EntityActionList = "EntityAction";
		public const string EntityActionLists = "EntityActionLists";

		public const string EntityDef = "EntityDef";
		public const string EntityDefs = "EntityDefs";

		public const string EulaRequired = "EulaRequired";

		public const string Guard = "Guard";
		public const string Guards = "Guards";

		public const string EntityFlow = "EntityFlow";
		public const string EntityFlows = "EntityFlows";

		public const string EntitySet = "EntitySet";
		public const string EntitySets = "EntitySets";

		public const string EntityTransform = "EntityTransform";
		public const string EntityTransforms = "EntityTransforms";

		public const string EntityView = "EntityView";
		public const string EntityViews = "EntityViews";

		public const string Extends = "Extends";

		public const string Extensions = "Extensions";
		public const string ExtensionOrder = "ExtensionOrder";

		public const string Event = "Event";
		public const string Events = "Events";

		/// <summary>
		/// From here on, the values join the App. prefix to the rest of the field name: AppFeatures
		/// holds App.Features, and AppChronicleAppInfo holds App.ChronicleInfo, which drops the
		/// second App of the field name.
		/// </summary>
		public const string AppFeatures = "App.Features";
		public const string AppChronicleAppInfo = "App.ChronicleInfo";
		public const string AppImports = "App.Imports";
		public const string AppShareFilters = "App.ShareFilters";
		public const string AppCredentialConfigurations = "App.CredentialConfigurations";
		public const string AppTriggers = "App.Triggers";
		public const string AppAttributeGroups = "App.AttributeGroups";
		public const string AppHubDefs = "App.HubDefs";
		public const string AppApprovals = "App.Approvals";
		public const string AppCredentialConfiguration = "App.CredentialConfigurations";
		public const string AppSupplements = "App.Supplements";

		public const string AvailableIn = "AvailableIn";

		public const string Group = "Group";

		public const string HubContainer = "HubContainer";

		public const string Groups = "Groups";

		public const string Images = "Images";
		public const string Image = "Image";

		public const string InflowDefs = "InflowDefs";

		public const string IsProjectDirectoryEnforced = "IsProjectDirectoryEnforced";

		public const string OutflowDefs = "OutflowDefs";

		public const string PlatformScript = "PlatformScript";

		public const string IsConfigurable = "IsConfigurable";

		public const string IsLabelConfigurable = "IsLabelConfigurable";

		public const string Behavior = "Behavior";

		public const string IsShareable = "IsShareable";

		public const string CanRevert = "CanRevert";

		public const string IsExtended = "IsExtended";

		public const string IsProtected = "IsProtected";

		public const string LookupList = "LookupList";
		public const string LookupLists = "LookupLists";

		public const string Menus = "Menus";

		public const string Name = "Name";
		public const string FamilyName = "FamilyName";

		public const string Operation = "Operation";
		public const string Operations = "Operations";

		public const string PermissionApp = "PermissionApp";
		public const string PermissionMode = "PermissionMode";

		public const string PortableViews = "PortableViews";

		public const string Label = "Label";

		public const string Ref = "Ref";

		public const string Revisions = "Revisions";

		public const string Report = "Report";
		public const string Reports = "Reports";
		/// <summary>
		/// Reports and AppReports hold separate texts, Reports and App.Reports, so a match on one
		/// never succeeds for the other.
		/// </summary>
		public const string AppReports = "App.Reports";

		public const string Role = "Role";
		public const string Roles = "Roles";

		public const string SelectTemplates = "SelectTemplates";

		public const string Scenarios = "Scenarios";

		public const string Scripts = "Scripts";
		public const string ScriptImports = "ScriptImports";

		public const string Style = "Style";

		public const string StoreVersion = "StoreVersion";

		public const string Styles = "Styles";

		public const string SubApp = "SubApp";
		public const string SubApps = "SubApps";

		public const string SuppressAtDomainRoot = "SuppressAtDomainRoot";

		public const string Topics = "Topics";
		public const string Topic = "Topic";

		public const string Ui = "Ui";
		
		public const string Version = "Version";
		public const string VersionLabel = "VersionLabel";

		public const string View = "View";
		public const string Views = "Views";

		public const string WorkflowDef = "WorkflowDef";
		public const string WorkflowDefs = "WorkflowDefs";

		public const string WorkflowForm = "WorkflowForm";
		public const string WorkflowForms = "WorkflowForms";

		public const string Workspace = "Workspace";
		public const string Workspaces = "Workspaces";

		public const string DataSources = "DataSources";
		/// <summary>
		/// DataSources and AppDataSources are split the same way: DataSources versus
		/// App.DataSources.
		/// </summary>
		public const string AppDataSources = "App.DataSources";
		public const string DataSource = "DataSource";
		public const string Id = "Id";
		public const string LicenseRequirements = "LicenseRequirements";
		/// <summary>
		/// The field name DefaultSorts has no App, yet its value is App.DefaultSorts.
		/// </summary>
		public const string DefaultSorts = "App.DefaultSorts";

		/// <summary>
		/// Every constant in this final run has a field name without App but a value with the App.
		/// prefix; for example, Mobile holds App.Mobile and PartsReferences holds
		/// App.PartsReferences.
		/// </summary>
		public const string Mobile = "App.Mobile";
		public const string CostConfiguration = "App.CostConfiguration";
		public const string Deployments = "App.Deployments";
		public const string AutoSequences = "App.AutoSequences";
		public const string Launch = "App.Launch";
		public const string Settings = "App.Settings";
		public const string Media = "App.Media";
		public const string Feeds = "App.Feeds";
		public const string Snapshot = "App.Snapshot";
		public const string HostedDomains = "App.HostedDomains";
		public const string ShareInstalls = "App.ShareInstalls";
		public const string PackageInstalls = "App.PackageInstalls";
		public const string Calculators = "App.Calculators";
		public const string DocumentTasks = "App.DocumentTasks";
		public const string Recurrences = "App.Recurrences";
		public const string PartDefinitions = "App.PartDefinitions";
		public const string PartsReferences = "App.PartsReferences";
	}
}
