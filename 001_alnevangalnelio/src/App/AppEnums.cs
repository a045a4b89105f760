namespace alnevan.galnelio.app;

/// <summary>
/// Defines the app group display mode.
/// </summary>
public enum AppGroupDisplayMode
{
    /// <summary>
    /// Default is zero and is the value when none is set.
    /// </summary>
    Default,
    Compact,
}

/// <summary>
/// Defines the App operation command.
/// </summary>
public enum AppOperationCommand
{
    /// <summary>
    /// Unknown is zero, so an unset command performs neither Grant nor Revoke.
    /// </summary>
    Unknown,
    Grant,
    Revoke,
}

/// <summary>
/// Defines App related permission mode.
/// </summary>
public enum AppPermissionMode
{
    /// <summary>
    /// Unknown is zero, so an unset mode is told apart from the explicit modes.
    /// </summary>
    Unknown,
    GrantByDefault,
    Ignore,
    RevokeByDefault,
    LicenseBased
}

/// <summary>
/// Specifies the available context of an app: if it is master only,
/// slave only, or both.
/// 
/// NOTE 1: Default is same as RootOnly
/// NOTE 2: Anything other than default is not used in domain apps right now
/// </summary>
public enum AppRefAvailableIn : byte
{
    /// <summary>
    /// Stored as a byte. Default has the same meaning as RootOnly.
    /// </summary>
    Default,
    RootOnly,
    PartitionOnly
}

/// <summary>
/// Defines app ref behavior.
///
/// Possible values are as follows:
/// - 0 Install
/// - 1 Disabled
/// - 2 DoNotInstall
/// </summary>
public enum AppRefBehavior
{
    /// <summary>
    /// Install the app when creating new domains.
    /// </summary>
    Install,
    /// <summary>
    /// The app is disabled. 
    /// The app is installed. 
    /// Administrators have to enable it manually by using Admin Tool.
    /// </summary>
    Disabled,
    /// <summary>
    /// Do not install the app.
    /// </summary>
    DoNotInstall
}

/// <summary>
/// Defines App role command.
/// </summary>
public enum AppRoleCommand
{
    /// <summary>
    /// Unknown is zero, so an unset command performs neither Grant nor Revoke.
    /// </summary>
    Unknown,
    Grant,
    Revoke,
}

/// <summary>
/// Defines App role type.
/// </summary>
public enum AppRoleType
{
    /// <summary>
    /// Unknown is zero and is the value when no role type is set.
    /// </summary>
    Unknown,
    /// <summary>
    /// Users can be assigned to this role explicitly in with ParticipationById
    /// </summary>
    EntityContact,
    /// <summary>
    /// Everyone can be in this role implicitly (all)
    /// </summary>
    Application
}

/// <summary>
/// Default is zero, so an unset scope falls back to the app reference.
/// </summary>
public enum AppScope
{
    /// <summary>
    /// Use app ref determines the scope.
    /// </summary>
    Default,
    /// <summary>
    /// App behavior.
    /// At app host level.
    /// </summary>
    Shell,
    /// <summary>
    /// App behavior.
    /// At domain level, read only data from company domain.
    /// Support domain.
    /// </summary>
    CompanyDomain,
    /// <summary>
    /// App behavior.
    /// At domain level, read and write data from personal domain.
    /// Support domain.
    /// </summary>
    PersonalDomain,
    /// <summary>
    /// App behavior.
    /// At domain level, read and write data from partition data.
    /// Support domain, partition.
    /// </summary>
    Partition,
    /// <summary>
    /// App group behavior: the scope new app groups start with.
    /// </summary>
    Enterprise
}

/// <summary>
/// Defines the attribute types used for app statistics.
/// </summary>
public enum AppStatisticAttributeType
{
    /// <summary>
    /// Trailing notes name the statistic each attribute type counts.
    /// </summary>
    AppHostType, //host
    AppRef, //domain
    Culture,  //partition
    DataSource,
    LookupList, //lookup
    PublisherCompany, //company
    PublisherContact, //contact
    View, //forms
    Workspace //workspaces
}

/// <summary>
/// Default is zero and leaves the data scope unchanged, so the app scope decides it.
/// </summary>
public enum DataScope
{
    /// <summary>
    /// This is used when the app wants to user the default behavior defined by AppScope
    /// Many of the data source and services like CDM and Report sub-job, the data scope is part of the script.
    /// For each of this of the script logic, this will be mapped to the Default.
    /// The idea behind this, Default data scope means untouch. 
    /// The old behavior for alnevan.CDM, the default (untouch) behavior is by default redirected to the partition data.
    /// In the new design, redirection where caller do not specify DataScope can be avoided by defining the execution app to have a scope of Partition.
    /// </summary>
    Default,
    /// <summary>
    /// Explicit force of the data scope to be the domain.
    /// </summary>
    Domain,
    /// <summary>
    /// Explicit force of the data scope to be the partition.
    /// </summary>
    Partition
}

/// <summary>
/// Specifies if the app needs to go through a download step before it is installed on a partition.
/// </summary>
public enum InstallType : byte
{
    /// <summary>
    /// No validity check is done on this value.
    /// The systems is going to use the default value for each platform version.
    /// Use  </summary>
    Default = 0,
    /// <summary>
    /// Client need to download the content of the app to in order to install the app.
    /// </summary>
    App = 1,
    /// <summary>
    /// A choice of install type for apps that do not require user data.
    /// </summary>
    None = 2,
    Game = 3
}

/// <summary>
/// Defines license type.
/// </summary>
public enum LicenseType
{
    /// <summary>
    /// Default is zero and is the value when no license type is set.
    /// </summary>
    Default,
    User,
    Domain
}

/// <summary>
/// This is the max phase covered by this app.
/// </summary>
public enum LifecycleStage
{
    /// <summary>
    /// Starts at 1, so zero is not a stage, and a larger value is a later stage.
    /// </summary>
    Planning = 1,
    Design = 2,
    Procurement = 3,
    Construction = 4,
    Operations = 5
}

/// <summary>
/// Defines the Product delivery type.
/// </summary>
/// 
public enum ProductDeliveryType : byte
{
    /// <value>
    /// Sets the default value (not sure how this is used)
    /// </value>
    Default = 0,

    /// <value>
    /// Clients need to make an install app call to install the type.
    /// </value>
    InstallApp = 1,

    /// <value>
    /// No specific delivery method.
    /// </value>
    None = 2,

    /// <value>
    /// Installed from kBuilder for development.
    /// </value>
    Development = 3,
}

/// <summary>
/// Defines how to provide an image for a view
/// </summary>
public enum ProductImageType : byte
{
    Image = 0,
    /// <summary>
    /// There is no zero member, so the default value of this type is not a named member.
    /// </summary>
    ShowCase = 1
}

/// <summary>
/// Use to specify how a product should be priced.
/// </summary>
public enum ProductPriceType : byte
{
    /// <summary>
    /// Unknown is zero and is the value when no price type is set.
    /// </summary>
    Unknown = 0,
    Renewal = 1,
    Flat = 2,
    NotForSale = 3
}

public enum ProductType : byte
{
    /// <summary>
    /// Starts at 1, so the default zero is not a named member.
    /// </summary>
    Platform = 1,
    App = 2,
    Host = 3,
    Service = 4,
    Integration = 5,
    Free = 6,
}

public enum ReleaseStatus
{
    /// <summary>
    /// Ordered from earliest to final release.
    /// </summary>
    Alpha,
    Beta,
    Released
}

/// <summary>
/// Specifies if an app should be displayed if no subapps are selected.
/// </summary>
public enum SubAppDisplay
{
    /// <summary>
    /// Hide app unless an item with matching app ref is checked.
    /// </summary>
    Default = 0,

    /// <summary>
    /// Display app when no item with matching app ref is checked.
    /// </summary>
    RequireMultiple = 1
}

/// <summary>
/// Starts at 1, so the default zero is not a named member.
/// </summary>
public enum VisibilityType : byte
{
    Private = 1,
    Public = 2,
    Restricted = 3
}

/// <summary>
/// Defines the  static class.
/// </summary>
public static class SystemApp
{
    /// <summary>
    /// App names are the alnevan_ prefix followed by the app name. A few values differ from their
    /// member names, such as FileSystem and Users.
    /// </summary>
    public const string AccessLevel = @"alnevan_AccessLevel";
    public const string Address = @"alnevan_Address";
    public const string Admin = @"alnevan_Admin";
    public const string AdminGroup = @"alnevan_GroupManagement"; // Member of "Admin" apps
    public const string AdminUserRecertification = @"alnevan_AdminUserRecertification"; // Member of "Admin" apps
    public const string Analytics = @"alnevan_Analytics";
    public const string AppSharing = @"alnevan_AppSharing";
    public const string AssetDefinition = @"alnevan_AssetDefinition";
    public const string AssetDefinitionAttributes = @"alnevan_AssetDefinition_Attributes";
    public const string AssetDefinitionClassesMaster = @"alnevan_AssetDefinition_ClassesMaster";
    public const string AssetDefinitionClassesProject = @"alnevan_AssetDefinition_ClassesProject";
    public const string AssetDefinitionClassesTemplate = @"alnevan_AssetDefinition_ClassesTemplate";
    public const string AssetManager = @"alnevan_AssetManager";
    public const string AssetManagerAssets = @"alnevan_AssetManager_Assets";
    public const string AssetManagerSystem = @"alnevan_AssetManager_System";
    public const string AssetManagerTypes = @"alnevan_AssetManager_Types";
    public const string Automation = @"alnevan_Automation";
    public const string Calendar = @"alnevan_Calendar";
    public const string CapitalPlanManager = @"alnevan_CapitalPlanManager";
    public const string CapitalPlanning = @"alnevan_CapitalPlanning";
    public const string CashflowForecasting = @"alnevan_CashflowForecasting";
    public const string CashflowManager = @"alnevan_CashflowManager";
    public const string Communications = @"alnevan_AEC_Communications";
    public const string Community = @"alnevan_Community";
    public const string CompanyDomain = @"alnevan_CompanyDomain";
    public const string CompanyManager = @"alnevan_CompanyManager";
    public const string Configuration = @"alnevan_Configuration";
    public const string Core = @"alnevan_Core";
    public const string Dashboard = @"alnevan_Dashboard";
    public const string Data = @"alnevan_Data";
    public const string DataStore = @"alnevan_DataStore";
    public const string DeletedList = @"alnevan_DeletedList";
    public const string DesignReviewSets = @"alnevan_AEC_DesignReviewSets";
    public const string Discussions = @"alnevan_Discussions";
    public const string Domain = @"alnevan_Domain";
    public const string DomainAuthentication = @"alnevan_DomainAuthentication";
    public const string DomainCompany = @"alnevan_DomainCompany";
    public const string DomainSettings = @"alnevan_DomainSettings";
    public const string DomainTimeZoneSettings = @"alnevan_DomainTimeZone";
    public const string DynamicDefinition = @"alnevan_DynamicDefinition";
    public const string EarnedValue = @"alnevan_EarnedValue";
    public const string EarnedValueManager = @"alnevan_EarnedValueManager";
    public const string Exchange = @"alnevan_Exchange";
    public const string Extract = @"alnevan_Extract";
    public const string FileSystem = @"alnevan_FileManager";
    public const string FundingBudget = @"alnevan_FundingBudget";
    public const string FundingBudgetExtension = @"alnevan_FundingBudget_extension";
    public const string GettingStarted = @"alnevan_GettingStarted";
    public const string GettingStartedSettings = @"alnevan_GettingStartedSettings";
    public const string Help = @"alnevan_Help";
    public const string InitialScheduledItems = @"alnevan_InitialScheduledItems";
    public const string Integration = @"alnevan_Integration";
    public const string Invitation = @"alnevan_Invitation";
    /// <summary>
    /// This value has no alnevan_ prefix, unlike the other app names.
    /// </summary>
    public const string AlnevanInternal = @"AlnevanInternal";
    public const string kBuilder = @"alnevan_kBuilder";
    public const string Licenses = @"alnevan_License";
    public const string Location = @"alnevan_Location";
    public const string MediaManager = @"alnevan_MediaManager"; //v5.3.0
    public const string Meeting = @"alnevan_Meeting";
    public const string MeetingExtension = @"alnevan_Meeting_sub_extension";
    public const string Message = @"alnevan_MessageManager";
    public const string MyWorkspace = @"alnevan_MyWorkspace";
    public const string NoReplySignature = @"alnevan_NoReplySignature";
    public const string NotificationConfig = @"alnevan_NotificationConfig";
    public const string OfflineSync = @"alnevan_OfflineSync";
    public const string PdcManagement = @"alnevan_ProjectDocControls";
    public const string PeopleManager = @"alnevan_PeopleManager";
    public const string Personal = @"alnevan_Personal";
    public const string Project = @"alnevan_Project";
    public const string ProjectDirectory = @"alnevan_ProjectDirectory";
    public const string ProjectDirectoryCompanies = @"alnevan_ProjectDirectory_Companies";
    public const string ProjectDirectoryContacts = @"alnevan_ProjectDirectory_Contacts";
    public const string ProjectSettings = @"alnevan_ProjectSettings";
    public const string ProjectTasks = @"alnevan_ProjectTaskManager";
    public const string PunchList = @"alnevan_AEC_PunchList";
    public const string Publishing = @"alnevan_Publishing";
    public const string QRCodes = @"alnevan_QRCodes";
    public const string Rates = @"alnevan_Rates";
    public const string RecycleBin = @"alnevan_RecycleBin";
    public const string Reference = @"alnevan_Reference";
    public const string Render3d = @"alnevan_Render3d";
    public const string Report = @"alnevan_Report";
    public const string ReportManager = @"alnevan_ReportManager";
    public const string Scheduling = @"alnevan_Scheduling";
    public const string Search = @"alnevan_Search";
    public const string SecureSignature = @"alnevan_SecureSignature";
    public const string SecurityAudit = @"alnevan_SecurityAudit";
    public const string Sharing = @"alnevan_Sharing";
    public const string SharingOutbound = @"alnevan_SharingOutbound";
    public const string Stamp = @"alnevan_Stamp";
    public const string Task = @"alnevan_Task";
    public const string Tasks = @"alnevan_TaskManager";
    public const string TaskSharing = @"alnevan_TaskSharing";
    public const string Users = @"alnevan_UserManagement";
    public const string Weather = @"alnevan_Weather";
    public const string WorkBreakdown = @"alnevan_WorkBreakdown"; //v7.1.0
    public const string Workflow = @"alnevan_Workflow";

    /// <summary>
    /// Defines the Renrefen static class.
    /// </summary>
    public static class Renrefen
    {
        /// <summary>
        /// The one app here that uses the renrefen_ prefix.
        /// </summary>
        public const string AecSubmittal = @"renrefen_AEC_Submittal";
    }

    /// <summary>
    /// Defines the NoAppDef static class.
    /// </summary>
    public static class NoAppDef
    {
        /// <summary>
        /// Names for settings areas that have no app definition.
        /// </summary>
        public const string AccountSettings = @"alnevan_AccountSettings";
        public const string UserSettingsFileSync = @"alnevan_UserSettings_FileSync";
        public const string UserSettingsOffline = @"alnevan_UserSettings_Offline";
        public const string UserSettingsOutOfOffice = @"alnevan_UserSettings_OutOfOffice";
        public const string UserSettingsPassword = @"alnevan_UserSettings_Password";
        public const string UserSettingsPreferences = @"alnevan_UserSettings_Preferences";
        public const string UserSettingsProfile = @"alnevan_UserSettings_Profile";
        public const string UserSettingsSignature = @"alnevan_UserSettings_Signature";
    }
}
