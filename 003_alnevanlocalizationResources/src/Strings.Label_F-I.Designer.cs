namespace alnevan.localization.Resources {
    public partial class Strings {
        
        public static string Label_FileName_Capitalized {
            get {
                return ResourceManager.GetString("Label_FileName_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_FileNameSpace {
            get {
                return ResourceManager.GetString("Label_FileNameSpace", resourceCulture);
            }
        }
        
        public static string Label_FileNotCurrentCaption {
            get {
                return ResourceManager.GetString("Label_FileNotCurrentCaption", resourceCulture);
            }
        }
        
        public static string Label_FileNotCurrentDetails {
            get {
                return ResourceManager.GetString("Label_FileNotCurrentDetails", resourceCulture);
            }
        }
        
        public static string Label_FilePreventingReset {
            get {
                return ResourceManager.GetString("Label_FilePreventingReset", resourceCulture);
            }
        }
        
        public static string Label_FilePreventingReset_Message {
            get {
                return ResourceManager.GetString("Label_FilePreventingReset_Message", resourceCulture);
            }
        }
        
        public static string Label_FileRenamedFrom_Message {
            get {
                return ResourceManager.GetString("Label_FileRenamedFrom_Message", resourceCulture);
            }
        }
        
        public static string Label_Files {
            get {
                return ResourceManager.GetString("Label_Files", resourceCulture);
            }
        }
        
        public static string Label_Files_With_Same_Name {
            get {
                return ResourceManager.GetString("Label_Files_With_Same_Name", resourceCulture);
            }
        }
        
        public static string Label_FileSizeExceeded {
            get {
                return ResourceManager.GetString("Label_FileSizeExceeded", resourceCulture);
            }
        }
        
        public static string Label_FilesNotAvailableCaption {
            get {
                return ResourceManager.GetString("Label_FilesNotAvailableCaption", resourceCulture);
            }
        }
        
        public static string Label_FilesNotAvailableDetails {
            get {
                return ResourceManager.GetString("Label_FilesNotAvailableDetails", resourceCulture);
            }
        }
        
        public static string Label_FilesToAttach {
            get {
                return ResourceManager.GetString("Label_FilesToAttach", resourceCulture);
            }
        }
        
        public static string Label_FileSync {
            get {
                return ResourceManager.GetString("Label_FileSync", resourceCulture);
            }
        }
        
        public static string Label_FileSyncDisabled {
            get {
                return ResourceManager.GetString("Label_FileSyncDisabled", resourceCulture);
            }
        }
        
        public static string Label_FileTypeNotAllowed {
            get {
                return ResourceManager.GetString("Label_FileTypeNotAllowed", resourceCulture);
            }
        }
        
        public static string Label_FileTypeNotSupported {
            get {
                return ResourceManager.GetString("Label_FileTypeNotSupported", resourceCulture);
            }
        }
        
        public static string Label_FileViewLabel {
            get {
                return ResourceManager.GetString("Label_FileViewLabel", resourceCulture);
            }
        }
        
        public static string Label_FileWarnings {
            get {
                return ResourceManager.GetString("Label_FileWarnings", resourceCulture);
            }
        }
        
        public static string Label_Fill {
            get {
                return ResourceManager.GetString("Label_Fill", resourceCulture);
            }
        }
        
        public static string Label_Filter {
            get {
                return ResourceManager.GetString("Label_Filter", resourceCulture);
            }
        }
        
        public static string Label_FilterClearAll {
            get {
                return ResourceManager.GetString("Label_FilterClearAll", resourceCulture);
            }
        }
        
        public static string Label_FilterContains {
            get {
                return ResourceManager.GetString("Label_FilterContains", resourceCulture);
            }
        }
        
        public static string Label_FilterDateAfter {
            get {
                return ResourceManager.GetString("Label_FilterDateAfter", resourceCulture);
            }
        }
        
        public static string Label_FilterDateBefore {
            get {
                return ResourceManager.GetString("Label_FilterDateBefore", resourceCulture);
            }
        }
        
        public static string Label_FilterDateBetween {
            get {
                return ResourceManager.GetString("Label_FilterDateBetween", resourceCulture);
            }
        }
        
        public static string Label_FilterDateOn {
            get {
                return ResourceManager.GetString("Label_FilterDateOn", resourceCulture);
            }
        }
        
        public static string Label_FilterDoesNotContain {
            get {
                return ResourceManager.GetString("Label_FilterDoesNotContain", resourceCulture);
            }
        }
        
        public static string Label_FilterDoesNotEqual {
            get {
                return ResourceManager.GetString("Label_FilterDoesNotEqual", resourceCulture);
            }
        }
        
        public static string Label_FilteredBy {
            get {
                return ResourceManager.GetString("Label_FilteredBy", resourceCulture);
            }
        }
        
        public static string Label_FilterEditorAnd {
            get {
                return ResourceManager.GetString("Label_FilterEditorAnd", resourceCulture);
            }
        }
        
        public static string Label_FilterEditorOr {
            get {
                return ResourceManager.GetString("Label_FilterEditorOr", resourceCulture);
            }
        }
        
        public static string Label_FilterEquals {
            get {
                return ResourceManager.GetString("Label_FilterEquals", resourceCulture);
            }
        }
        
        public static string Label_FilterFalse {
            get {
                return ResourceManager.GetString("Label_FilterFalse", resourceCulture);
            }
        }
        
        public static string Label_FilterGreaterThan {
            get {
                return ResourceManager.GetString("Label_FilterGreaterThan", resourceCulture);
            }
        }
        
        public static string Label_FilterGreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("Label_FilterGreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Label_Filtering {
            get {
                return ResourceManager.GetString("Label_Filtering", resourceCulture);
            }
        }
        
        public static string Label_FilterIsEmpty {
            get {
                return ResourceManager.GetString("Label_FilterIsEmpty", resourceCulture);
            }
        }
        
        public static string Label_FilterIsFalse {
            get {
                return ResourceManager.GetString("Label_FilterIsFalse", resourceCulture);
            }
        }
        
        public static string Label_FilterIsInFuture {
            get {
                return ResourceManager.GetString("Label_FilterIsInFuture", resourceCulture);
            }
        }
        
        public static string Label_FilterIsInPast {
            get {
                return ResourceManager.GetString("Label_FilterIsInPast", resourceCulture);
            }
        }
        
        public static string Label_FilterIsNext {
            get {
                return ResourceManager.GetString("Label_FilterIsNext", resourceCulture);
            }
        }
        
        public static string Label_FilterIsNotEmpty {
            get {
                return ResourceManager.GetString("Label_FilterIsNotEmpty", resourceCulture);
            }
        }
        
        public static string Label_FilterIsTrue {
            get {
                return ResourceManager.GetString("Label_FilterIsTrue", resourceCulture);
            }
        }
        
        public static string Label_FilterLessThan {
            get {
                return ResourceManager.GetString("Label_FilterLessThan", resourceCulture);
            }
        }
        
        public static string Label_FilterLessThanOrEqualTo {
            get {
                return ResourceManager.GetString("Label_FilterLessThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Label_Filters {
            get {
                return ResourceManager.GetString("Label_Filters", resourceCulture);
            }
        }
        
        public static string Label_FilterSelectField {
            get {
                return ResourceManager.GetString("Label_FilterSelectField", resourceCulture);
            }
        }
        
        public static string Label_FiltersHeader {
            get {
                return ResourceManager.GetString("Label_FiltersHeader", resourceCulture);
            }
        }
        
        public static string Label_FilterStartsWith {
            get {
                return ResourceManager.GetString("Label_FilterStartsWith", resourceCulture);
            }
        }
        
        public static string Label_FilterTrue {
            get {
                return ResourceManager.GetString("Label_FilterTrue", resourceCulture);
            }
        }
        
        public static string Label_FilterWhereAll {
            get {
                return ResourceManager.GetString("Label_FilterWhereAll", resourceCulture);
            }
        }
        
        public static string Label_FilterWhereAny {
            get {
                return ResourceManager.GetString("Label_FilterWhereAny", resourceCulture);
            }
        }
        
        public static string Label_FinancialPeriodsNotConfiguredForDateRange {
            get {
                return ResourceManager.GetString("Label_FinancialPeriodsNotConfiguredForDateRange", resourceCulture);
            }
        }
        
        public static string Label_Find {
            get {
                return ResourceManager.GetString("Label_Find", resourceCulture);
            }
        }
        
        public static string Label_Find_Next {
            get {
                return ResourceManager.GetString("Label_Find_Next", resourceCulture);
            }
        }
        
        public static string Label_Find_Person {
            get {
                return ResourceManager.GetString("Label_Find_Person", resourceCulture);
            }
        }
        
        public static string Label_Find_Previous {
            get {
                return ResourceManager.GetString("Label_Find_Previous", resourceCulture);
            }
        }
        
        public static string Label_FindNextError {
            get {
                return ResourceManager.GetString("Label_FindNextError", resourceCulture);
            }
        }
        
        public static string Label_FindOrCreateProject {
            get {
                return ResourceManager.GetString("Label_FindOrCreateProject", resourceCulture);
            }
        }
        
        public static string Label_FindProject {
            get {
                return ResourceManager.GetString("Label_FindProject", resourceCulture);
            }
        }
        
        public static string Label_FindReplace {
            get {
                return ResourceManager.GetString("Label_FindReplace", resourceCulture);
            }
        }
        
        public static string Label_First {
            get {
                return ResourceManager.GetString("Label_First", resourceCulture);
            }
        }
        
        public static string Label_FirstName {
            get {
                return ResourceManager.GetString("Label_FirstName", resourceCulture);
            }
        }
        
        public static string Label_FirstName_Caps {
            get {
                return ResourceManager.GetString("Label_FirstName_Caps", resourceCulture);
            }
        }
        
        public static string Label_Fit_Height {
            get {
                return ResourceManager.GetString("Label_Fit_Height", resourceCulture);
            }
        }
        
        public static string Label_Fit_Page {
            get {
                return ResourceManager.GetString("Label_Fit_Page", resourceCulture);
            }
        }
        
        public static string Label_Fit_Width {
            get {
                return ResourceManager.GetString("Label_Fit_Width", resourceCulture);
            }
        }
        
        public static string Label_Fixed {
            get {
                return ResourceManager.GetString("Label_Fixed", resourceCulture);
            }
        }
        
        public static string Label_FloatingRate {
            get {
                return ResourceManager.GetString("Label_FloatingRate", resourceCulture);
            }
        }
        
        public static string Label_Folder {
            get {
                return ResourceManager.GetString("Label_Folder", resourceCulture);
            }
        }
        
        public static string Label_FolderCreatedInFileManagerFromLocalSyncFolder_Message {
            get {
                return ResourceManager.GetString("Label_FolderCreatedInFileManagerFromLocalSyncFolder_Message", resourceCulture);
            }
        }
        
        public static string Label_FolderDeletedInFileManagerFromLocalSyncFolder_Message {
            get {
                return ResourceManager.GetString("Label_FolderDeletedInFileManagerFromLocalSyncFolder_Message", resourceCulture);
            }
        }
        
        public static string Label_FolderName {
            get {
                return ResourceManager.GetString("Label_FolderName", resourceCulture);
            }
        }
        
        public static string Label_FolderProperties_Title {
            get {
                return ResourceManager.GetString("Label_FolderProperties_Title", resourceCulture);
            }
        }
        
        public static string Label_Folders {
            get {
                return ResourceManager.GetString("Label_Folders", resourceCulture);
            }
        }
        
        public static string Label_FolderType {
            get {
                return ResourceManager.GetString("Label_FolderType", resourceCulture);
            }
        }
        
        public static string Label_Font {
            get {
                return ResourceManager.GetString("Label_Font", resourceCulture);
            }
        }
        
        public static string Label_FontColor {
            get {
                return ResourceManager.GetString("Label_FontColor", resourceCulture);
            }
        }
        
        public static string Label_FontSize {
            get {
                return ResourceManager.GetString("Label_FontSize", resourceCulture);
            }
        }
        
        public static string Label_ForceClearLog {
            get {
                return ResourceManager.GetString("Label_ForceClearLog", resourceCulture);
            }
        }
        
        public static string Label_ForceReset {
            get {
                return ResourceManager.GetString("Label_ForceReset", resourceCulture);
            }
        }
        
        public static string Label_ForceSignOut {
            get {
                return ResourceManager.GetString("Label_ForceSignOut", resourceCulture);
            }
        }
        
        public static string Label_ForgotYourPassword {
            get {
                return ResourceManager.GetString("Label_ForgotYourPassword", resourceCulture);
            }
        }
        
        public static string Label_Format {
            get {
                return ResourceManager.GetString("Label_Format", resourceCulture);
            }
        }
        
        public static string Label_Format_Painter {
            get {
                return ResourceManager.GetString("Label_Format_Painter", resourceCulture);
            }
        }
        
        public static string Label_Formula {
            get {
                return ResourceManager.GetString("Label_Formula", resourceCulture);
            }
        }
        
        public static string Label_Forward_Caps {
            get {
                return ResourceManager.GetString("Label_Forward_Caps", resourceCulture);
            }
        }
        
        public static string Label_Fourth {
            get {
                return ResourceManager.GetString("Label_Fourth", resourceCulture);
            }
        }
        
        public static string Label_Free {
            get {
                return ResourceManager.GetString("Label_Free", resourceCulture);
            }
        }
        
        public static string Label_FreeForm {
            get {
                return ResourceManager.GetString("Label_FreeForm", resourceCulture);
            }
        }
        
        public static string Label_Freehand {
            get {
                return ResourceManager.GetString("Label_Freehand", resourceCulture);
            }
        }
        
        public static string Label_FreeLicenseAccount {
            get {
                return ResourceManager.GetString("Label_FreeLicenseAccount", resourceCulture);
            }
        }
        
        public static string Label_Frequency {
            get {
                return ResourceManager.GetString("Label_Frequency", resourceCulture);
            }
        }
        
        public static string Label_FrequencyCapitalized {
            get {
                return ResourceManager.GetString("Label_FrequencyCapitalized", resourceCulture);
            }
        }
        
        public static string Label_Friday {
            get {
                return ResourceManager.GetString("Label_Friday", resourceCulture);
            }
        }
        
        public static string Label_FridayShort {
            get {
                return ResourceManager.GetString("Label_FridayShort", resourceCulture);
            }
        }
        
        public static string Label_From {
            get {
                return ResourceManager.GetString("Label_From", resourceCulture);
            }
        }
        
        public static string Label_FromComputer_Caps {
            get {
                return ResourceManager.GetString("Label_FromComputer_Caps", resourceCulture);
            }
        }
        
        public static string Label_FromFiles {
            get {
                return ResourceManager.GetString("Label_FromFiles", resourceCulture);
            }
        }
        
        public static string Label_FromGoogleDrive_Caps {
            get {
                return ResourceManager.GetString("Label_FromGoogleDrive_Caps", resourceCulture);
            }
        }
        
        public static string Label_FromTheCommunity {
            get {
                return ResourceManager.GetString("Label_FromTheCommunity", resourceCulture);
            }
        }
        
        public static string Label_FromTheContactApps {
            get {
                return ResourceManager.GetString("Label_FromTheContactApps", resourceCulture);
            }
        }
        
        public static string Label_FW {
            get {
                return ResourceManager.GetString("Label_FW", resourceCulture);
            }
        }
        
        public static string Label_GanttView {
            get {
                return ResourceManager.GetString("Label_GanttView", resourceCulture);
            }
        }
        
        public static string Label_GanttView_Description {
            get {
                return ResourceManager.GetString("Label_GanttView_Description", resourceCulture);
            }
        }
        
        public static string Label_General {
            get {
                return ResourceManager.GetString("Label_General", resourceCulture);
            }
        }
        
        public static string Label_Generic {
            get {
                return ResourceManager.GetString("Label_Generic", resourceCulture);
            }
        }
        
        public static string Label_GenericErrorDetail {
            get {
                return ResourceManager.GetString("Label_GenericErrorDetail", resourceCulture);
            }
        }
        
        public static string Label_GenericErrorHeader {
            get {
                return ResourceManager.GetString("Label_GenericErrorHeader", resourceCulture);
            }
        }
        
        public static string Label_Georgia {
            get {
                return ResourceManager.GetString("Label_Georgia", resourceCulture);
            }
        }
        
        public static string Label_GetAlnevanApp {
            get {
                return ResourceManager.GetString("Label_GetAlnevanApp", resourceCulture);
            }
        }
        
        public static string Label_GetLink {
            get {
                return ResourceManager.GetString("Label_GetLink", resourceCulture);
            }
        }
        
        public static string Label_GlobalPermissions {
            get {
                return ResourceManager.GetString("Label_GlobalPermissions", resourceCulture);
            }
        }
        
        public static string Label_GmailPluginAllowOtherAddresses {
            get {
                return ResourceManager.GetString("Label_GmailPluginAllowOtherAddresses", resourceCulture);
            }
        }
        
        public static string Label_GmailPluginSettings {
            get {
                return ResourceManager.GetString("Label_GmailPluginSettings", resourceCulture);
            }
        }
        
        public static string Label_GO {
            get {
                return ResourceManager.GetString("Label_GO", resourceCulture);
            }
        }
        
        public static string Label_Group {
            get {
                return ResourceManager.GetString("Label_Group", resourceCulture);
            }
        }
        
        public static string Label_GroupBy {
            get {
                return ResourceManager.GetString("Label_GroupBy", resourceCulture);
            }
        }
        
        public static string Label_GroupData {
            get {
                return ResourceManager.GetString("Label_GroupData", resourceCulture);
            }
        }
        
        public static string Label_GroupDataFilters {
            get {
                return ResourceManager.GetString("Label_GroupDataFilters", resourceCulture);
            }
        }
        
        public static string Label_GroupFooter {
            get {
                return ResourceManager.GetString("Label_GroupFooter", resourceCulture);
            }
        }
        
        public static string Label_GroupHeader {
            get {
                return ResourceManager.GetString("Label_GroupHeader", resourceCulture);
            }
        }
        
        public static string Label_GroupMemberRemoveCurrentCaption {
            get {
                return ResourceManager.GetString("Label_GroupMemberRemoveCurrentCaption", resourceCulture);
            }
        }
        
        public static string Label_GroupMemberRemoveCurrentDetails {
            get {
                return ResourceManager.GetString("Label_GroupMemberRemoveCurrentDetails", resourceCulture);
            }
        }
        
        public static string Label_GroupName {
            get {
                return ResourceManager.GetString("Label_GroupName", resourceCulture);
            }
        }
        
        public static string Label_GroupNote {
            get {
                return ResourceManager.GetString("Label_GroupNote", resourceCulture);
            }
        }
        
        public static string Label_GroupRow {
            get {
                return ResourceManager.GetString("Label_GroupRow", resourceCulture);
            }
        }
        
        public static string Label_Groups_Caps {
            get {
                return ResourceManager.GetString("Label_Groups_Caps", resourceCulture);
            }
        }
        
        public static string Label_GroupType {
            get {
                return ResourceManager.GetString("Label_GroupType", resourceCulture);
            }
        }
        
        public static string Label_GrowFont {
            get {
                return ResourceManager.GetString("Label_GrowFont", resourceCulture);
            }
        }
        
        public static string Label_GuardedExpenses {
            get {
                return ResourceManager.GetString("Label_GuardedExpenses", resourceCulture);
            }
        }
        
        public static string Label_HardDelete {
            get {
                return ResourceManager.GetString("Label_HardDelete", resourceCulture);
            }
        }
        
        public static string Label_HardDelete_Capitalized {
            get {
                return ResourceManager.GetString("Label_HardDelete_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_HasFilter_Caps {
            get {
                return ResourceManager.GetString("Label_HasFilter_Caps", resourceCulture);
            }
        }
        
        public static string Label_Header_Markup {
            get {
                return ResourceManager.GetString("Label_Header_Markup", resourceCulture);
            }
        }
        
        public static string Label_Heading {
            get {
                return ResourceManager.GetString("Label_Heading", resourceCulture);
            }
        }
        
        public static string Label_Help {
            get {
                return ResourceManager.GetString("Label_Help", resourceCulture);
            }
        }
        
        public static string Label_Hide {
            get {
                return ResourceManager.GetString("Label_Hide", resourceCulture);
            }
        }
        
        public static string Label_HideAll {
            get {
                return ResourceManager.GetString("Label_HideAll", resourceCulture);
            }
        }
        
        public static string Label_HideClosed {
            get {
                return ResourceManager.GetString("Label_HideClosed", resourceCulture);
            }
        }
        
        public static string Label_HideLegend {
            get {
                return ResourceManager.GetString("Label_HideLegend", resourceCulture);
            }
        }
        
        public static string Label_HierarchicalCostGuardType {
            get {
                return ResourceManager.GetString("Label_HierarchicalCostGuardType", resourceCulture);
            }
        }
        
        public static string Label_High {
            get {
                return ResourceManager.GetString("Label_High", resourceCulture);
            }
        }
        
        public static string Label_HighCapitalized {
            get {
                return ResourceManager.GetString("Label_HighCapitalized", resourceCulture);
            }
        }
        
        public static string Label_HighCCapitalized {
            get {
                return ResourceManager.GetString("Label_HighCCapitalized", resourceCulture);
            }
        }
        
        public static string Label_HighFCapitalized {
            get {
                return ResourceManager.GetString("Label_HighFCapitalized", resourceCulture);
            }
        }
        
        public static string Label_Highlight {
            get {
                return ResourceManager.GetString("Label_Highlight", resourceCulture);
            }
        }
        
        public static string Label_History {
            get {
                return ResourceManager.GetString("Label_History", resourceCulture);
            }
        }
        
        public static string Label_History_Capitalized {
            get {
                return ResourceManager.GetString("Label_History_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Holidays {
            get {
                return ResourceManager.GetString("Label_Holidays", resourceCulture);
            }
        }
        
        public static string Label_HorizontalChart {
            get {
                return ResourceManager.GetString("Label_HorizontalChart", resourceCulture);
            }
        }
        
        public static string Label_Hourly {
            get {
                return ResourceManager.GetString("Label_Hourly", resourceCulture);
            }
        }
        
        public static string Label_Hours {
            get {
                return ResourceManager.GetString("Label_Hours", resourceCulture);
            }
        }
        
        public static string Label_HubConfiguration_EnabledDefinitionValidation {
            get {
                return ResourceManager.GetString("Label_HubConfiguration_EnabledDefinitionValidation", resourceCulture);
            }
        }
        
        public static string Label_Hyperlink {
            get {
                return ResourceManager.GetString("Label_Hyperlink", resourceCulture);
            }
        }
        
        public static string Label_IAgreeToApplicationAgreement {
            get {
                return ResourceManager.GetString("Label_IAgreeToApplicationAgreement", resourceCulture);
            }
        }
        
        public static string Label_Ignore {
            get {
                return ResourceManager.GetString("Label_Ignore", resourceCulture);
            }
        }
        
        public static string Label_IgnoreWarnings {
            get {
                return ResourceManager.GetString("Label_IgnoreWarnings", resourceCulture);
            }
        }
        
        public static string Label_ImageTooLarge {
            get {
                return ResourceManager.GetString("Label_ImageTooLarge", resourceCulture);
            }
        }
        
        public static string Label_ImmediateActionRequired {
            get {
                return ResourceManager.GetString("Label_ImmediateActionRequired", resourceCulture);
            }
        }
        
        public static string Label_Impact {
            get {
                return ResourceManager.GetString("Label_Impact", resourceCulture);
            }
        }
        
        public static string Label_Imperial {
            get {
                return ResourceManager.GetString("Label_Imperial", resourceCulture);
            }
        }
        
        public static string Label_Import {
            get {
                return ResourceManager.GetString("Label_Import", resourceCulture);
            }
        }
        
        public static string Label_Import_Capitalized {
            get {
                return ResourceManager.GetString("Label_Import_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Import_ConstraintKey {
            get {
                return ResourceManager.GetString("Label_Import_ConstraintKey", resourceCulture);
            }
        }
        
        public static string Label_Import_ConstraintKeyRequired {
            get {
                return ResourceManager.GetString("Label_Import_ConstraintKeyRequired", resourceCulture);
            }
        }
        
        public static string Label_Import_ConstraintRequired {
            get {
                return ResourceManager.GetString("Label_Import_ConstraintRequired", resourceCulture);
            }
        }
        
        public static string Label_ImportAnApp {
            get {
                return ResourceManager.GetString("Label_ImportAnApp", resourceCulture);
            }
        }
        
        public static string Label_ImportComplete {
            get {
                return ResourceManager.GetString("Label_ImportComplete", resourceCulture);
            }
        }
        
        public static string Label_ImportExcel {
            get {
                return ResourceManager.GetString("Label_ImportExcel", resourceCulture);
            }
        }
        
        public static string Label_ImportFiles {
            get {
                return ResourceManager.GetString("Label_ImportFiles", resourceCulture);
            }
        }
        
        public static string Label_Importing {
            get {
                return ResourceManager.GetString("Label_Importing", resourceCulture);
            }
        }
        
        public static string Label_ImportInProgress {
            get {
                return ResourceManager.GetString("Label_ImportInProgress", resourceCulture);
            }
        }
        
        public static string Label_ImportManager {
            get {
                return ResourceManager.GetString("Label_ImportManager", resourceCulture);
            }
        }
        
        public static string Label_ImportState {
            get {
                return ResourceManager.GetString("Label_ImportState", resourceCulture);
            }
        }
        
        public static string Label_Inactive {
            get {
                return ResourceManager.GetString("Label_Inactive", resourceCulture);
            }
        }
        
        public static string Label_InactiveUser {
            get {
                return ResourceManager.GetString("Label_InactiveUser", resourceCulture);
            }
        }
        
        public static string Label_Inbound {
            get {
                return ResourceManager.GetString("Label_Inbound", resourceCulture);
            }
        }
        
        public static string Label_INCapitalized {
            get {
                return ResourceManager.GetString("Label_INCapitalized", resourceCulture);
            }
        }
        
        public static string Label_Inches {
            get {
                return ResourceManager.GetString("Label_Inches", resourceCulture);
            }
        }
        
        public static string Label_Include {
            get {
                return ResourceManager.GetString("Label_Include", resourceCulture);
            }
        }
        
        public static string Label_Include_Attachments {
            get {
                return ResourceManager.GetString("Label_Include_Attachments", resourceCulture);
            }
        }
        
        public static string Label_IncludeAs {
            get {
                return ResourceManager.GetString("Label_IncludeAs", resourceCulture);
            }
        }
        
        public static string Label_Included {
            get {
                return ResourceManager.GetString("Label_Included", resourceCulture);
            }
        }
        
        public static string Label_IncludeDataFromChildPartitions {
            get {
                return ResourceManager.GetString("Label_IncludeDataFromChildPartitions", resourceCulture);
            }
        }
        
        public static string Label_IncludeDestinationDocument {
            get {
                return ResourceManager.GetString("Label_IncludeDestinationDocument", resourceCulture);
            }
        }
        
        public static string Label_IncludeExistingComments {
            get {
                return ResourceManager.GetString("Label_IncludeExistingComments", resourceCulture);
            }
        }
        
        public static string Label_IncludeForPrint_Caps {
            get {
                return ResourceManager.GetString("Label_IncludeForPrint_Caps", resourceCulture);
            }
        }
        
        public static string Label_IncludeInCode {
            get {
                return ResourceManager.GetString("Label_IncludeInCode", resourceCulture);
            }
        }
        
        public static string Label_IncludeInComposite {
            get {
                return ResourceManager.GetString("Label_IncludeInComposite", resourceCulture);
            }
        }
        
        public static string Label_IncludeInitiatingDocument {
            get {
                return ResourceManager.GetString("Label_IncludeInitiatingDocument", resourceCulture);
            }
        }
        
        public static string Label_IncludeLookups {
            get {
                return ResourceManager.GetString("Label_IncludeLookups", resourceCulture);
            }
        }
        
        public static string Label_IncludeMarkupOnSend {
            get {
                return ResourceManager.GetString("Label_IncludeMarkupOnSend", resourceCulture);
            }
        }
        
        public static string Label_IncludeMarkupOnSend_Capitalized {
            get {
                return ResourceManager.GetString("Label_IncludeMarkupOnSend_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_IncludeOnSend {
            get {
                return ResourceManager.GetString("Label_IncludeOnSend", resourceCulture);
            }
        }
        
        public static string Label_IncludeOnSend_Capitalized {
            get {
                return ResourceManager.GetString("Label_IncludeOnSend_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_IncludeReferencedContactsAndCompaniesOnly {
            get {
                return ResourceManager.GetString("Label_IncludeReferencedContactsAndCompaniesOnly", resourceCulture);
            }
        }
        
        public static string Label_IncludeReferences {
            get {
                return ResourceManager.GetString("Label_IncludeReferences", resourceCulture);
            }
        }
        
        public static string Label_IncludeSharedItems {
            get {
                return ResourceManager.GetString("Label_IncludeSharedItems", resourceCulture);
            }
        }
        
        public static string Label_IncludeTemplate_Capitalized {
            get {
                return ResourceManager.GetString("Label_IncludeTemplate_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_IncomingFileName {
            get {
                return ResourceManager.GetString("Label_IncomingFileName", resourceCulture);
            }
        }
        
        public static string Label_IncreaseIndent {
            get {
                return ResourceManager.GetString("Label_IncreaseIndent", resourceCulture);
            }
        }
        
        public static string Label_Indicator {
            get {
                return ResourceManager.GetString("Label_Indicator", resourceCulture);
            }
        }
        
        public static string Label_Indicators {
            get {
                return ResourceManager.GetString("Label_Indicators", resourceCulture);
            }
        }
        
        public static string Label_Individual {
            get {
                return ResourceManager.GetString("Label_Individual", resourceCulture);
            }
        }
        
        public static string Label_Info {
            get {
                return ResourceManager.GetString("Label_Info", resourceCulture);
            }
        }
        
        public static string Label_Inherit {
            get {
                return ResourceManager.GetString("Label_Inherit", resourceCulture);
            }
        }
        
        public static string Label_Inherited {
            get {
                return ResourceManager.GetString("Label_Inherited", resourceCulture);
            }
        }
        
        public static string Label_InheritFrom {
            get {
                return ResourceManager.GetString("Label_InheritFrom", resourceCulture);
            }
        }
        
        public static string Label_InheritfromAppdefaults {
            get {
                return ResourceManager.GetString("Label_InheritfromAppdefaults", resourceCulture);
            }
        }
        
        public static string Label_InitializingUpload {
            get {
                return ResourceManager.GetString("Label_InitializingUpload", resourceCulture);
            }
        }
        
        public static string Label_InitialReminderDays {
            get {
                return ResourceManager.GetString("Label_InitialReminderDays", resourceCulture);
            }
        }
        
        public static string Label_InitialReminderDaysCapitalized {
            get {
                return ResourceManager.GetString("Label_InitialReminderDaysCapitalized", resourceCulture);
            }
        }
        
        public static string Label_InLocalContacts {
            get {
                return ResourceManager.GetString("Label_InLocalContacts", resourceCulture);
            }
        }
        
        public static string Label_InputCalculations {
            get {
                return ResourceManager.GetString("Label_InputCalculations", resourceCulture);
            }
        }
        
        public static string Label_InputType {
            get {
                return ResourceManager.GetString("Label_InputType", resourceCulture);
            }
        }
        
        public static string Label_InRecipientsTimeZone {
            get {
                return ResourceManager.GetString("Label_InRecipientsTimeZone", resourceCulture);
            }
        }
        
        public static string Label_Insert {
            get {
                return ResourceManager.GetString("Label_Insert", resourceCulture);
            }
        }
        
        public static string Label_InsertColumn {
            get {
                return ResourceManager.GetString("Label_InsertColumn", resourceCulture);
            }
        }
        
        public static string Label_InsertRow {
            get {
                return ResourceManager.GetString("Label_InsertRow", resourceCulture);
            }
        }
        
        public static string Label_InsertTable {
            get {
                return ResourceManager.GetString("Label_InsertTable", resourceCulture);
            }
        }
        
        public static string Label_Install {
            get {
                return ResourceManager.GetString("Label_Install", resourceCulture);
            }
        }
        
        public static string Label_Install_Complete {
            get {
                return ResourceManager.GetString("Label_Install_Complete", resourceCulture);
            }
        }
        
        public static string Label_InstalledVersionLabel {
            get {
                return ResourceManager.GetString("Label_InstalledVersionLabel", resourceCulture);
            }
        }
    }
}
