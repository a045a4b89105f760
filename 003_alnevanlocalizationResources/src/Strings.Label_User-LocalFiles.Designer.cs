namespace alnevan.localization.Resources {
    public partial class Strings {
        
        public static string Label_User {
            get {
                return ResourceManager.GetString("Label_User", resourceCulture);
            }
        }
        
        public static string Label_User_Name {
            get {
                return ResourceManager.GetString("Label_User_Name", resourceCulture);
            }
        }
        
        public static string Label_UserCompany {
            get {
                return ResourceManager.GetString("Label_UserCompany", resourceCulture);
            }
        }
        
        public static string Label_UserCompanyRemoved {
            get {
                return ResourceManager.GetString("Label_UserCompanyRemoved", resourceCulture);
            }
        }
        
        public static string Label_UseReminderDefaults {
            get {
                return ResourceManager.GetString("Label_UseReminderDefaults", resourceCulture);
            }
        }
        
        public static string Label_UseReportFile {
            get {
                return ResourceManager.GetString("Label_UseReportFile", resourceCulture);
            }
        }
        
        public static string Label_UserImportBatches {
            get {
                return ResourceManager.GetString("Label_UserImportBatches", resourceCulture);
            }
        }
        
        public static string Label_UserImportExcelError {
            get {
                return ResourceManager.GetString("Label_UserImportExcelError", resourceCulture);
            }
        }
        
        public static string Label_UserImportProgress {
            get {
                return ResourceManager.GetString("Label_UserImportProgress", resourceCulture);
            }
        }
        
        public static string Label_UserImportStarting {
            get {
                return ResourceManager.GetString("Label_UserImportStarting", resourceCulture);
            }
        }
        
        public static string Label_Username {
            get {
                return ResourceManager.GetString("Label_Username", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewAllowAutoApprove {
            get {
                return ResourceManager.GetString("Label_UserPrefViewAllowAutoApprove", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewAtLeastOneUser {
            get {
                return ResourceManager.GetString("Label_UserPrefViewAtLeastOneUser", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewDaysIfNotProcessed {
            get {
                return ResourceManager.GetString("Label_UserPrefViewDaysIfNotProcessed", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewEnterDomains {
            get {
                return ResourceManager.GetString("Label_UserPrefViewEnterDomains", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewPasswordMinLengthLabel {
            get {
                return ResourceManager.GetString("Label_UserPrefViewPasswordMinLengthLabel", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewPasswordMinLowerCaseLabel {
            get {
                return ResourceManager.GetString("Label_UserPrefViewPasswordMinLowerCaseLabel", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewPasswordMinNumsLabel {
            get {
                return ResourceManager.GetString("Label_UserPrefViewPasswordMinNumsLabel", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewPasswordMinSpecsLabel {
            get {
                return ResourceManager.GetString("Label_UserPrefViewPasswordMinSpecsLabel", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewPasswordMinUpperCaseLabel {
            get {
                return ResourceManager.GetString("Label_UserPrefViewPasswordMinUpperCaseLabel", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewPasswordSettingsLabel {
            get {
                return ResourceManager.GetString("Label_UserPrefViewPasswordSettingsLabel", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewSendReminderEvery {
            get {
                return ResourceManager.GetString("Label_UserPrefViewSendReminderEvery", resourceCulture);
            }
        }
        
        public static string Label_UserPrefViewUserMgrsToBeNotified {
            get {
                return ResourceManager.GetString("Label_UserPrefViewUserMgrsToBeNotified", resourceCulture);
            }
        }
        
        public static string Label_UserProcessingBatches {
            get {
                return ResourceManager.GetString("Label_UserProcessingBatches", resourceCulture);
            }
        }
        
        public static string Label_UserProcessingProgress {
            get {
                return ResourceManager.GetString("Label_UserProcessingProgress", resourceCulture);
            }
        }
        
        public static string Label_UserProfileRequired {
            get {
                return ResourceManager.GetString("Label_UserProfileRequired", resourceCulture);
            }
        }
        
        public static string Label_UserProfilesNotFound {
            get {
                return ResourceManager.GetString("Label_UserProfilesNotFound", resourceCulture);
            }
        }
        
        public static string Label_UserRecertification {
            get {
                return ResourceManager.GetString("Label_UserRecertification", resourceCulture);
            }
        }
        
        public static string Label_USERS {
            get {
                return ResourceManager.GetString("Label_USERS", resourceCulture);
            }
        }
        
        public static string Label_UsersCantReuseLastXPasswordsPrefix {
            get {
                return ResourceManager.GetString("Label_UsersCantReuseLastXPasswordsPrefix", resourceCulture);
            }
        }
        
        public static string Label_UsersCantReuseLastXPasswordsSuffix {
            get {
                return ResourceManager.GetString("Label_UsersCantReuseLastXPasswordsSuffix", resourceCulture);
            }
        }
        
        public static string Label_UsersMustChangePasswordEveryXDaysPrefix {
            get {
                return ResourceManager.GetString("Label_UsersMustChangePasswordEveryXDaysPrefix", resourceCulture);
            }
        }
        
        public static string Label_UsersMustChangePasswordEveryXDaysSuffix {
            get {
                return ResourceManager.GetString("Label_UsersMustChangePasswordEveryXDaysSuffix", resourceCulture);
            }
        }
        
        public static string Label_UsersOnboardingExcelTemplateMissingColumns {
            get {
                return ResourceManager.GetString("Label_UsersOnboardingExcelTemplateMissingColumns", resourceCulture);
            }
        }
        
        public static string Label_UsersOnboardingImport {
            get {
                return ResourceManager.GetString("Label_UsersOnboardingImport", resourceCulture);
            }
        }
        
        public static string Label_UsesComments {
            get {
                return ResourceManager.GetString("Label_UsesComments", resourceCulture);
            }
        }
        
        public static string Label_UsesReferences {
            get {
                return ResourceManager.GetString("Label_UsesReferences", resourceCulture);
            }
        }
        
        public static string Label_UseThisCompany {
            get {
                return ResourceManager.GetString("Label_UseThisCompany", resourceCulture);
            }
        }
        
        public static string Label_ValidateBatchDateGreaterThanToday {
            get {
                return ResourceManager.GetString("Label_ValidateBatchDateGreaterThanToday", resourceCulture);
            }
        }
        
        public static string Label_ValidateBatchDateMaxDaysPrior {
            get {
                return ResourceManager.GetString("Label_ValidateBatchDateMaxDaysPrior", resourceCulture);
            }
        }
        
        public static string Label_Validation {
            get {
                return ResourceManager.GetString("Label_Validation", resourceCulture);
            }
        }
        
        public static string Label_ValidationError {
            get {
                return ResourceManager.GetString("Label_ValidationError", resourceCulture);
            }
        }
        
        public static string Label_ValidationLabel {
            get {
                return ResourceManager.GetString("Label_ValidationLabel", resourceCulture);
            }
        }
        
        public static string Label_ValidationLabel_AutoNumber_NumericOnly {
            get {
                return ResourceManager.GetString("Label_ValidationLabel_AutoNumber_NumericOnly", resourceCulture);
            }
        }
        
        public static string Label_ValidationRegularExpression {
            get {
                return ResourceManager.GetString("Label_ValidationRegularExpression", resourceCulture);
            }
        }
        
        public static string Label_ValidationRule {
            get {
                return ResourceManager.GetString("Label_ValidationRule", resourceCulture);
            }
        }
        
        public static string Label_ValidUrlDetected {
            get {
                return ResourceManager.GetString("Label_ValidUrlDetected", resourceCulture);
            }
        }
        
        public static string Label_Value {
            get {
                return ResourceManager.GetString("Label_Value", resourceCulture);
            }
        }
        
        public static string Label_ValueEmpty {
            get {
                return ResourceManager.GetString("Label_ValueEmpty", resourceCulture);
            }
        }
        
        public static string Label_Verdana {
            get {
                return ResourceManager.GetString("Label_Verdana", resourceCulture);
            }
        }
        
        public static string Label_VerificationCode {
            get {
                return ResourceManager.GetString("Label_VerificationCode", resourceCulture);
            }
        }
        
        public static string Label_Verify {
            get {
                return ResourceManager.GetString("Label_Verify", resourceCulture);
            }
        }
        
        public static string Label_Version {
            get {
                return ResourceManager.GetString("Label_Version", resourceCulture);
            }
        }
        
        public static string Label_Version_Capitalized {
            get {
                return ResourceManager.GetString("Label_Version_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_VersionDate {
            get {
                return ResourceManager.GetString("Label_VersionDate", resourceCulture);
            }
        }
        
        public static string Label_VersionLabel {
            get {
                return ResourceManager.GetString("Label_VersionLabel", resourceCulture);
            }
        }
        
        public static string Label_VersionLabel_Capitalized {
            get {
                return ResourceManager.GetString("Label_VersionLabel_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_VerticalAxis {
            get {
                return ResourceManager.GetString("Label_VerticalAxis", resourceCulture);
            }
        }
        
        public static string Label_Videos {
            get {
                return ResourceManager.GetString("Label_Videos", resourceCulture);
            }
        }
        
        public static string Label_VideosAndDocumentation {
            get {
                return ResourceManager.GetString("Label_VideosAndDocumentation", resourceCulture);
            }
        }
        
        public static string Label_VideoStream {
            get {
                return ResourceManager.GetString("Label_VideoStream", resourceCulture);
            }
        }
        
        public static string Label_VideoStream_Description {
            get {
                return ResourceManager.GetString("Label_VideoStream_Description", resourceCulture);
            }
        }
        
        public static string Label_View {
            get {
                return ResourceManager.GetString("Label_View", resourceCulture);
            }
        }
        
        public static string Label_View_Annotations {
            get {
                return ResourceManager.GetString("Label_View_Annotations", resourceCulture);
            }
        }
        
        public static string Label_View_Approval_Document {
            get {
                return ResourceManager.GetString("Label_View_Approval_Document", resourceCulture);
            }
        }
        
        public static string Label_View_Capitalized {
            get {
                return ResourceManager.GetString("Label_View_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_View_Caps {
            get {
                return ResourceManager.GetString("Label_View_Caps", resourceCulture);
            }
        }
        
        public static string Label_View_Command {
            get {
                return ResourceManager.GetString("Label_View_Command", resourceCulture);
            }
        }
        
        public static string Label_View_Composite_Document {
            get {
                return ResourceManager.GetString("Label_View_Composite_Document", resourceCulture);
            }
        }
        
        public static string Label_View_Document {
            get {
                return ResourceManager.GetString("Label_View_Document", resourceCulture);
            }
        }
        
        public static string Label_View_FailedToLoad {
            get {
                return ResourceManager.GetString("Label_View_FailedToLoad", resourceCulture);
            }
        }
        
        public static string Label_View_Generating_Please_Wait {
            get {
                return ResourceManager.GetString("Label_View_Generating_Please_Wait", resourceCulture);
            }
        }
        
        public static string Label_View_PortableViewTemplate {
            get {
                return ResourceManager.GetString("Label_View_PortableViewTemplate", resourceCulture);
            }
        }
        
        public static string Label_View_Source_Record {
            get {
                return ResourceManager.GetString("Label_View_Source_Record", resourceCulture);
            }
        }
        
        public static string Label_ViewAll {
            get {
                return ResourceManager.GetString("Label_ViewAll", resourceCulture);
            }
        }
        
        public static string Label_ViewAllMessages {
            get {
                return ResourceManager.GetString("Label_ViewAllMessages", resourceCulture);
            }
        }
        
        public static string Label_ViewAllTasks {
            get {
                return ResourceManager.GetString("Label_ViewAllTasks", resourceCulture);
            }
        }
        
        public static string Label_ViewAuditReport {
            get {
                return ResourceManager.GetString("Label_ViewAuditReport", resourceCulture);
            }
        }
        
        public static string Label_ViewFilesIn {
            get {
                return ResourceManager.GetString("Label_ViewFilesIn", resourceCulture);
            }
        }
        
        public static string Label_ViewIsLockedCaption {
            get {
                return ResourceManager.GetString("Label_ViewIsLockedCaption", resourceCulture);
            }
        }
        
        public static string Label_ViewIsLockedDetails {
            get {
                return ResourceManager.GetString("Label_ViewIsLockedDetails", resourceCulture);
            }
        }
        
        public static string Label_ViewLess {
            get {
                return ResourceManager.GetString("Label_ViewLess", resourceCulture);
            }
        }
        
        public static string Label_ViewMarkupsDetails {
            get {
                return ResourceManager.GetString("Label_ViewMarkupsDetails", resourceCulture);
            }
        }
        
        public static string Label_ViewMore {
            get {
                return ResourceManager.GetString("Label_ViewMore", resourceCulture);
            }
        }
        
        public static string Label_ViewNewest {
            get {
                return ResourceManager.GetString("Label_ViewNewest", resourceCulture);
            }
        }
        
        public static string Label_ViewOriginalRecord {
            get {
                return ResourceManager.GetString("Label_ViewOriginalRecord", resourceCulture);
            }
        }
        
        public static string Label_ViewPermissions {
            get {
                return ResourceManager.GetString("Label_ViewPermissions", resourceCulture);
            }
        }
        
        public static string Label_ViewPropertiesPanel {
            get {
                return ResourceManager.GetString("Label_ViewPropertiesPanel", resourceCulture);
            }
        }
        
        public static string Label_Views {
            get {
                return ResourceManager.GetString("Label_Views", resourceCulture);
            }
        }
        
        public static string Label_ViewTheMarketplace {
            get {
                return ResourceManager.GetString("Label_ViewTheMarketplace", resourceCulture);
            }
        }
        
        public static string Label_Visibility {
            get {
                return ResourceManager.GetString("Label_Visibility", resourceCulture);
            }
        }
        
        public static string Label_VisitTheKStore {
            get {
                return ResourceManager.GetString("Label_VisitTheKStore", resourceCulture);
            }
        }
        
        public static string Label_Void_Capitalized {
            get {
                return ResourceManager.GetString("Label_Void_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Wait {
            get {
                return ResourceManager.GetString("Label_Wait", resourceCulture);
            }
        }
        
        public static string Label_WBItemDeleteCaption {
            get {
                return ResourceManager.GetString("Label_WBItemDeleteCaption", resourceCulture);
            }
        }
        
        public static string Label_WBItemDeleteDetails {
            get {
                return ResourceManager.GetString("Label_WBItemDeleteDetails", resourceCulture);
            }
        }
        
        public static string Label_Weather {
            get {
                return ResourceManager.GetString("Label_Weather", resourceCulture);
            }
        }
        
        public static string Label_WeatherCapitalized {
            get {
                return ResourceManager.GetString("Label_WeatherCapitalized", resourceCulture);
            }
        }
        
        public static string Label_WeatherConfiguration_FooterNote {
            get {
                return ResourceManager.GetString("Label_WeatherConfiguration_FooterNote", resourceCulture);
            }
        }
        
        public static string Label_WeatherConfiguration_MustHaveProjectEndDate {
            get {
                return ResourceManager.GetString("Label_WeatherConfiguration_MustHaveProjectEndDate", resourceCulture);
            }
        }
        
        public static string Label_WeatherConfiguration_ProjectEndsOn {
            get {
                return ResourceManager.GetString("Label_WeatherConfiguration_ProjectEndsOn", resourceCulture);
            }
        }
        
        public static string Label_WeatherRemoveCaption {
            get {
                return ResourceManager.GetString("Label_WeatherRemoveCaption", resourceCulture);
            }
        }
        
        public static string Label_WeatherRemoveDetails {
            get {
                return ResourceManager.GetString("Label_WeatherRemoveDetails", resourceCulture);
            }
        }
        
        public static string Label_WebDAV {
            get {
                return ResourceManager.GetString("Label_WebDAV", resourceCulture);
            }
        }
        
        public static string Label_Wednesday {
            get {
                return ResourceManager.GetString("Label_Wednesday", resourceCulture);
            }
        }
        
        public static string Label_WednesdayShort {
            get {
                return ResourceManager.GetString("Label_WednesdayShort", resourceCulture);
            }
        }
        
        public static string Label_Week {
            get {
                return ResourceManager.GetString("Label_Week", resourceCulture);
            }
        }
        
        public static string Label_Weekly {
            get {
                return ResourceManager.GetString("Label_Weekly", resourceCulture);
            }
        }
        
        public static string Label_WeeksOn {
            get {
                return ResourceManager.GetString("Label_WeeksOn", resourceCulture);
            }
        }
        
        public static string Label_WhenCalculatedAmountGreaterThanZero {
            get {
                return ResourceManager.GetString("Label_WhenCalculatedAmountGreaterThanZero", resourceCulture);
            }
        }
        
        public static string Label_WhenStatedConditionIsMet {
            get {
                return ResourceManager.GetString("Label_WhenStatedConditionIsMet", resourceCulture);
            }
        }
        
        public static string Label_WhoToInvite {
            get {
                return ResourceManager.GetString("Label_WhoToInvite", resourceCulture);
            }
        }
        
        public static string Label_Widget {
            get {
                return ResourceManager.GetString("Label_Widget", resourceCulture);
            }
        }
        
        public static string Label_Width {
            get {
                return ResourceManager.GetString("Label_Width", resourceCulture);
            }
        }
        
        public static string Label_WindDirectionCapitalized {
            get {
                return ResourceManager.GetString("Label_WindDirectionCapitalized", resourceCulture);
            }
        }
        
        public static string Label_WindGustCapitalized {
            get {
                return ResourceManager.GetString("Label_WindGustCapitalized", resourceCulture);
            }
        }
        
        public static string Label_WindGustKphCapitalized {
            get {
                return ResourceManager.GetString("Label_WindGustKphCapitalized", resourceCulture);
            }
        }
        
        public static string Label_WindGustMphCapitalized {
            get {
                return ResourceManager.GetString("Label_WindGustMphCapitalized", resourceCulture);
            }
        }
        
        public static string Label_Windows {
            get {
                return ResourceManager.GetString("Label_Windows", resourceCulture);
            }
        }
        
        public static string Label_WindSpeedCapitalized {
            get {
                return ResourceManager.GetString("Label_WindSpeedCapitalized", resourceCulture);
            }
        }
        
        public static string Label_WindSpeedKphCapitalized {
            get {
                return ResourceManager.GetString("Label_WindSpeedKphCapitalized", resourceCulture);
            }
        }
        
        public static string Label_WindSpeedMphCapitalized {
            get {
                return ResourceManager.GetString("Label_WindSpeedMphCapitalized", resourceCulture);
            }
        }
        
        public static string Label_Workflow {
            get {
                return ResourceManager.GetString("Label_Workflow", resourceCulture);
            }
        }
        
        public static string Label_WorkflowConfigurationChangesNotAllowed {
            get {
                return ResourceManager.GetString("Label_WorkflowConfigurationChangesNotAllowed", resourceCulture);
            }
        }
        
        public static string Label_WorkflowRole {
            get {
                return ResourceManager.GetString("Label_WorkflowRole", resourceCulture);
            }
        }
        
        public static string Label_Workflows {
            get {
                return ResourceManager.GetString("Label_Workflows", resourceCulture);
            }
        }
        
        public static string Label_WorkingFolderName {
            get {
                return ResourceManager.GetString("Label_WorkingFolderName", resourceCulture);
            }
        }
        
        public static string Label_WorkOffline {
            get {
                return ResourceManager.GetString("Label_WorkOffline", resourceCulture);
            }
        }
        
        public static string Label_WorkspaceLabel {
            get {
                return ResourceManager.GetString("Label_WorkspaceLabel", resourceCulture);
            }
        }
        
        public static string Label_Workspaces {
            get {
                return ResourceManager.GetString("Label_Workspaces", resourceCulture);
            }
        }
        
        public static string Label_World {
            get {
                return ResourceManager.GetString("Label_World", resourceCulture);
            }
        }
        
        public static string Label_WouldYouLikeToMakeThisGroupAvailableAcrossAllProjects {
            get {
                return ResourceManager.GetString("Label_WouldYouLikeToMakeThisGroupAvailableAcrossAllProjects", resourceCulture);
            }
        }
        
        public static string Label_WouldYouLikeToUpdateNow {
            get {
                return ResourceManager.GetString("Label_WouldYouLikeToUpdateNow", resourceCulture);
            }
        }
        
        public static string Label_Year {
            get {
                return ResourceManager.GetString("Label_Year", resourceCulture);
            }
        }
        
        public static string Label_Yearly {
            get {
                return ResourceManager.GetString("Label_Yearly", resourceCulture);
            }
        }
        
        public static string Label_YearOrYears {
            get {
                return ResourceManager.GetString("Label_YearOrYears", resourceCulture);
            }
        }
        
        public static string Label_Yes {
            get {
                return ResourceManager.GetString("Label_Yes", resourceCulture);
            }
        }
        
        public static string Label_YouAreNotTheOwnerOfTheLock {
            get {
                return ResourceManager.GetString("Label_YouAreNotTheOwnerOfTheLock", resourceCulture);
            }
        }
        
        public static string Label_YouMayKnow {
            get {
                return ResourceManager.GetString("Label_YouMayKnow", resourceCulture);
            }
        }
        
        public static string Label_ZeroMeansNoFollowUp {
            get {
                return ResourceManager.GetString("Label_ZeroMeansNoFollowUp", resourceCulture);
            }
        }
        
        public static string Label_ZeroUnit {
            get {
                return ResourceManager.GetString("Label_ZeroUnit", resourceCulture);
            }
        }
        
        public static string Label_Zip {
            get {
                return ResourceManager.GetString("Label_Zip", resourceCulture);
            }
        }
        
        public static string Label_ZipFileNotAllowed {
            get {
                return ResourceManager.GetString("Label_ZipFileNotAllowed", resourceCulture);
            }
        }
        
        public static string Label_Zoom {
            get {
                return ResourceManager.GetString("Label_Zoom", resourceCulture);
            }
        }
        
        public static string Label_Zoom_In {
            get {
                return ResourceManager.GetString("Label_Zoom_In", resourceCulture);
            }
        }
        
        public static string Label_Zoom_Out {
            get {
                return ResourceManager.GetString("Label_Zoom_Out", resourceCulture);
            }
        }
        
        public static string LabelAddToMobileContacts {
            get {
                return ResourceManager.GetString("LabelAddToMobileContacts", resourceCulture);
            }
        }
        
        public static string LabelCall {
            get {
                return ResourceManager.GetString("LabelCall", resourceCulture);
            }
        }
        
        public static string LabelConfirmNewPassword {
            get {
                return ResourceManager.GetString("LabelConfirmNewPassword", resourceCulture);
            }
        }
        
        public static string LabelContinue {
            get {
                return ResourceManager.GetString("LabelContinue", resourceCulture);
            }
        }
        
        public static string LabelEmailInvoice {
            get {
                return ResourceManager.GetString("LabelEmailInvoice", resourceCulture);
            }
        }
        
        public static string LabelForgotPasswordResult {
            get {
                return ResourceManager.GetString("LabelForgotPasswordResult", resourceCulture);
            }
        }
        
        public static string LabelNewPassword {
            get {
                return ResourceManager.GetString("LabelNewPassword", resourceCulture);
            }
        }
        
        public static string LabelNotifyContact {
            get {
                return ResourceManager.GetString("LabelNotifyContact", resourceCulture);
            }
        }
        
        public static string LabelPlaceOrder {
            get {
                return ResourceManager.GetString("LabelPlaceOrder", resourceCulture);
            }
        }
        
        public static string LabelPleaseAnswerToResetPassword {
            get {
                return ResourceManager.GetString("LabelPleaseAnswerToResetPassword", resourceCulture);
            }
        }
        
        public static string LabelPleaseEnterNewPassword {
            get {
                return ResourceManager.GetString("LabelPleaseEnterNewPassword", resourceCulture);
            }
        }
        
        public static string LabelSelectedToUpload {
            get {
                return ResourceManager.GetString("LabelSelectedToUpload", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string Last_Sign_In_Time_Host {
            get {
                return ResourceManager.GetString("Last_Sign_In_Time_Host", resourceCulture);
            }
        }
        
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        public static string LastNameLabel {
            get {
                return ResourceManager.GetString("LastNameLabel", resourceCulture);
            }
        }
        
        public static string LaunchInternetExplorer {
            get {
                return ResourceManager.GetString("LaunchInternetExplorer", resourceCulture);
            }
        }
        
        public static string LDMAllCaps {
            get {
                return ResourceManager.GetString("LDMAllCaps", resourceCulture);
            }
        }
        
        public static string LDMPart1 {
            get {
                return ResourceManager.GetString("LDMPart1", resourceCulture);
            }
        }
        
        public static string LDMPart2 {
            get {
                return ResourceManager.GetString("LDMPart2", resourceCulture);
            }
        }
        
        public static string LearnHow {
            get {
                return ResourceManager.GetString("LearnHow", resourceCulture);
            }
        }
        
        public static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", resourceCulture);
            }
        }
        
        public static string Legacy_Prepend {
            get {
                return ResourceManager.GetString("Legacy_Prepend", resourceCulture);
            }
        }
        
        public static string LegalTerms {
            get {
                return ResourceManager.GetString("LegalTerms", resourceCulture);
            }
        }
        
        public static string LicenseFree {
            get {
                return ResourceManager.GetString("LicenseFree", resourceCulture);
            }
        }
        
        public static string LicenseOption {
            get {
                return ResourceManager.GetString("LicenseOption", resourceCulture);
            }
        }
        
        public static string LicenseOptions {
            get {
                return ResourceManager.GetString("LicenseOptions", resourceCulture);
            }
        }
        
        public static string LicensePurchase {
            get {
                return ResourceManager.GetString("LicensePurchase", resourceCulture);
            }
        }
        
        public static string Licenses {
            get {
                return ResourceManager.GetString("Licenses", resourceCulture);
            }
        }
        
        public static string LicensesAlreadyPurchased {
            get {
                return ResourceManager.GetString("LicensesAlreadyPurchased", resourceCulture);
            }
        }
        
        public static string LicenseSingleOrPlural {
            get {
                return ResourceManager.GetString("LicenseSingleOrPlural", resourceCulture);
            }
        }
        
        public static string LicensesLabel {
            get {
                return ResourceManager.GetString("LicensesLabel", resourceCulture);
            }
        }
        
        public static string LicensesLowerCase {
            get {
                return ResourceManager.GetString("LicensesLowerCase", resourceCulture);
            }
        }
        
        public static string LicensesProvisioned_Message_Body {
            get {
                return ResourceManager.GetString("LicensesProvisioned_Message_Body", resourceCulture);
            }
        }
        
        public static string LicensesProvisioned_Message_Subject {
            get {
                return ResourceManager.GetString("LicensesProvisioned_Message_Subject", resourceCulture);
            }
        }
        
        public static string LicenseSupplied {
            get {
                return ResourceManager.GetString("LicenseSupplied", resourceCulture);
            }
        }
        
        public static string LicenseTerm {
            get {
                return ResourceManager.GetString("LicenseTerm", resourceCulture);
            }
        }
        
        public static string LicenseType {
            get {
                return ResourceManager.GetString("LicenseType", resourceCulture);
            }
        }
        
        public static string LifecycleAll {
            get {
                return ResourceManager.GetString("LifecycleAll", resourceCulture);
            }
        }
        
        public static string LifecycleConstruction {
            get {
                return ResourceManager.GetString("LifecycleConstruction", resourceCulture);
            }
        }
        
        public static string LifecycleDesign {
            get {
                return ResourceManager.GetString("LifecycleDesign", resourceCulture);
            }
        }
        
        public static string LifecycleOperations {
            get {
                return ResourceManager.GetString("LifecycleOperations", resourceCulture);
            }
        }
        
        public static string LifecyclePlanning {
            get {
                return ResourceManager.GetString("LifecyclePlanning", resourceCulture);
            }
        }
        
        public static string LifecycleProcurement {
            get {
                return ResourceManager.GetString("LifecycleProcurement", resourceCulture);
            }
        }
        
        public static string LifecycleStages {
            get {
                return ResourceManager.GetString("LifecycleStages", resourceCulture);
            }
        }
        
        public static string Link_Error_Caption {
            get {
                return ResourceManager.GetString("Link_Error_Caption", resourceCulture);
            }
        }
        
        public static string Link_Error_Details {
            get {
                return ResourceManager.GetString("Link_Error_Details", resourceCulture);
            }
        }
        
        public static string Link_Navigation {
            get {
                return ResourceManager.GetString("Link_Navigation", resourceCulture);
            }
        }
        
        public static string LinkMessage {
            get {
                return ResourceManager.GetString("LinkMessage", resourceCulture);
            }
        }
        
        public static string LinkPage_Warning {
            get {
                return ResourceManager.GetString("LinkPage_Warning", resourceCulture);
            }
        }
        
        public static string LinkTarget {
            get {
                return ResourceManager.GetString("LinkTarget", resourceCulture);
            }
        }
        
        public static string LinkUrl_Warning {
            get {
                return ResourceManager.GetString("LinkUrl_Warning", resourceCulture);
            }
        }
        
        public static string ListsAndViews {
            get {
                return ResourceManager.GetString("ListsAndViews", resourceCulture);
            }
        }
        
        public static string LoadingEllipsis {
            get {
                return ResourceManager.GetString("LoadingEllipsis", resourceCulture);
            }
        }
        
        public static string LocalFiles_AlreadyExistsInFileManager {
            get {
                return ResourceManager.GetString("LocalFiles_AlreadyExistsInFileManager", resourceCulture);
            }
        }
        
        public static string LocalFiles_ConfirmReset {
            get {
                return ResourceManager.GetString("LocalFiles_ConfirmReset", resourceCulture);
            }
        }
        
        public static string LocalFiles_ConfirmResetDescription {
            get {
                return ResourceManager.GetString("LocalFiles_ConfirmResetDescription", resourceCulture);
            }
        }
        
        public static string LocalFiles_Conflict_LocalAddPlatformAddMessage {
            get {
                return ResourceManager.GetString("LocalFiles_Conflict_LocalAddPlatformAddMessage", resourceCulture);
            }
        }
        
        public static string LocalFiles_Conflict_LocalUpdateDeleteMessage {
            get {
                return ResourceManager.GetString("LocalFiles_Conflict_LocalUpdateDeleteMessage", resourceCulture);
            }
        }
        
        public static string LocalFiles_Conflict_LocalUpdatePlatformDeleteMessage {
            get {
                return ResourceManager.GetString("LocalFiles_Conflict_LocalUpdatePlatformDeleteMessage", resourceCulture);
            }
        }
        
        public static string LocalFiles_Conflict_LocalUpdatePlatformUpdateMessage {
            get {
                return ResourceManager.GetString("LocalFiles_Conflict_LocalUpdatePlatformUpdateMessage", resourceCulture);
            }
        }
        
        public static string LocalFiles_CreateCopyInFileManager {
            get {
                return ResourceManager.GetString("LocalFiles_CreateCopyInFileManager", resourceCulture);
            }
        }
        
        public static string LocalFiles_DiscardMyVersion {
            get {
                return ResourceManager.GetString("LocalFiles_DiscardMyVersion", resourceCulture);
            }
        }
        
        public static string LocalFiles_DownloadedToNewLocation {
            get {
                return ResourceManager.GetString("LocalFiles_DownloadedToNewLocation", resourceCulture);
            }
        }
        
        public static string LocalFiles_DrawingsNotSupportedCaption {
            get {
                return ResourceManager.GetString("LocalFiles_DrawingsNotSupportedCaption", resourceCulture);
            }
        }
        
        public static string LocalFiles_DrawingsNotSupportedMessage {
            get {
                return ResourceManager.GetString("LocalFiles_DrawingsNotSupportedMessage", resourceCulture);
            }
        }
        
        public static string LocalFiles_ExclusiveAccessDetails {
            get {
                return ResourceManager.GetString("LocalFiles_ExclusiveAccessDetails", resourceCulture);
            }
        }
    }
}
