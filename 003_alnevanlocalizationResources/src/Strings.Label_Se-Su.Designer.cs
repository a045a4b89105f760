namespace alnevan.localization.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string Label_SearchAlnevan {
            get {
                return ResourceManager.GetString("Label_SearchAlnevan", resourceCulture);
            }
        }
        
        public static string Label_SearchResults {
            get {
                return ResourceManager.GetString("Label_SearchResults", resourceCulture);
            }
        }
        
        public static string Label_SearchScopeAllDomains {
            get {
                return ResourceManager.GetString("Label_SearchScopeAllDomains", resourceCulture);
            }
        }
        
        public static string Label_SearchScopeAllPartitions {
            get {
                return ResourceManager.GetString("Label_SearchScopeAllPartitions", resourceCulture);
            }
        }
        
        public static string Label_SearchScopeCurrentPartition {
            get {
                return ResourceManager.GetString("Label_SearchScopeCurrentPartition", resourceCulture);
            }
        }
        
        public static string Label_Second {
            get {
                return ResourceManager.GetString("Label_Second", resourceCulture);
            }
        }
        
        public static string Label_Sections_Caps {
            get {
                return ResourceManager.GetString("Label_Sections_Caps", resourceCulture);
            }
        }
        
        public static string Label_SeeDetails {
            get {
                return ResourceManager.GetString("Label_SeeDetails", resourceCulture);
            }
        }
        
        public static string Label_SegmentType {
            get {
                return ResourceManager.GetString("Label_SegmentType", resourceCulture);
            }
        }
        
        public static string Label_Select {
            get {
                return ResourceManager.GetString("Label_Select", resourceCulture);
            }
        }
        
        public static string Label_Select_Action_For_Files {
            get {
                return ResourceManager.GetString("Label_Select_Action_For_Files", resourceCulture);
            }
        }
        
        public static string Label_Select_Caps {
            get {
                return ResourceManager.GetString("Label_Select_Caps", resourceCulture);
            }
        }
        
        public static string Label_Select_License_Option {
            get {
                return ResourceManager.GetString("Label_Select_License_Option", resourceCulture);
            }
        }
        
        public static string Label_Select_Target_Partition_Document {
            get {
                return ResourceManager.GetString("Label_Select_Target_Partition_Document", resourceCulture);
            }
        }
        
        public static string Label_SelectAll {
            get {
                return ResourceManager.GetString("Label_SelectAll", resourceCulture);
            }
        }
        
        public static string Label_SelectAll_Caps {
            get {
                return ResourceManager.GetString("Label_SelectAll_Caps", resourceCulture);
            }
        }
        
        public static string Label_SelectAnotherLocation_WithColon {
            get {
                return ResourceManager.GetString("Label_SelectAnotherLocation_WithColon", resourceCulture);
            }
        }
        
        public static string Label_SelectApplication {
            get {
                return ResourceManager.GetString("Label_SelectApplication", resourceCulture);
            }
        }
        
        public static string Label_SelectCalculation {
            get {
                return ResourceManager.GetString("Label_SelectCalculation", resourceCulture);
            }
        }
        
        public static string Label_SelectColumns {
            get {
                return ResourceManager.GetString("Label_SelectColumns", resourceCulture);
            }
        }
        
        public static string Label_SelectCostUnitsForExpenses {
            get {
                return ResourceManager.GetString("Label_SelectCostUnitsForExpenses", resourceCulture);
            }
        }
        
        public static string Label_SelectCSVFile {
            get {
                return ResourceManager.GetString("Label_SelectCSVFile", resourceCulture);
            }
        }
        
        public static string Label_SelectDate {
            get {
                return ResourceManager.GetString("Label_SelectDate", resourceCulture);
            }
        }
        
        public static string Label_SelectDestinationFolder {
            get {
                return ResourceManager.GetString("Label_SelectDestinationFolder", resourceCulture);
            }
        }
        
        public static string Label_SelectedFilesToAttach {
            get {
                return ResourceManager.GetString("Label_SelectedFilesToAttach", resourceCulture);
            }
        }
        
        public static string Label_SelectedItems {
            get {
                return ResourceManager.GetString("Label_SelectedItems", resourceCulture);
            }
        }
        
        public static string Label_SelectedStylesList {
            get {
                return ResourceManager.GetString("Label_SelectedStylesList", resourceCulture);
            }
        }
        
        public static string Label_SelectEnvironment {
            get {
                return ResourceManager.GetString("Label_SelectEnvironment", resourceCulture);
            }
        }
        
        public static string Label_SelectFile {
            get {
                return ResourceManager.GetString("Label_SelectFile", resourceCulture);
            }
        }
        
        public static string Label_SelectFileCapitalized {
            get {
                return ResourceManager.GetString("Label_SelectFileCapitalized", resourceCulture);
            }
        }
        
        public static string Label_SelectFolder {
            get {
                return ResourceManager.GetString("Label_SelectFolder", resourceCulture);
            }
        }
        
        public static string Label_SelectFont {
            get {
                return ResourceManager.GetString("Label_SelectFont", resourceCulture);
            }
        }
        
        public static string Label_SelectGroups {
            get {
                return ResourceManager.GetString("Label_SelectGroups", resourceCulture);
            }
        }
        
        public static string Label_SelectHeading {
            get {
                return ResourceManager.GetString("Label_SelectHeading", resourceCulture);
            }
        }
        
        public static string Label_SelectLicenseFromPurchases {
            get {
                return ResourceManager.GetString("Label_SelectLicenseFromPurchases", resourceCulture);
            }
        }
        
        public static string Label_SelectList {
            get {
                return ResourceManager.GetString("Label_SelectList", resourceCulture);
            }
        }
        
        public static string Label_SelectObjects {
            get {
                return ResourceManager.GetString("Label_SelectObjects", resourceCulture);
            }
        }
        
        public static string Label_SelectOpacity {
            get {
                return ResourceManager.GetString("Label_SelectOpacity", resourceCulture);
            }
        }
        
        public static string Label_SelectOrEditIndicators {
            get {
                return ResourceManager.GetString("Label_SelectOrEditIndicators", resourceCulture);
            }
        }
        
        public static string Label_SelectProject {
            get {
                return ResourceManager.GetString("Label_SelectProject", resourceCulture);
            }
        }
        
        public static string Label_SelectReferenceCopiesToInclude {
            get {
                return ResourceManager.GetString("Label_SelectReferenceCopiesToInclude", resourceCulture);
            }
        }
        
        public static string Label_SelectReferencesToInclude {
            get {
                return ResourceManager.GetString("Label_SelectReferencesToInclude", resourceCulture);
            }
        }
        
        public static string Label_SelectRole {
            get {
                return ResourceManager.GetString("Label_SelectRole", resourceCulture);
            }
        }
        
        public static string Label_SelectStamp {
            get {
                return ResourceManager.GetString("Label_SelectStamp", resourceCulture);
            }
        }
        
        public static string Label_SelectStroke {
            get {
                return ResourceManager.GetString("Label_SelectStroke", resourceCulture);
            }
        }
        
        public static string Label_SelectTemplate_WithColon {
            get {
                return ResourceManager.GetString("Label_SelectTemplate_WithColon", resourceCulture);
            }
        }
        
        public static string Label_Send {
            get {
                return ResourceManager.GetString("Label_Send", resourceCulture);
            }
        }
        
        public static string Label_Send_Capitalized {
            get {
                return ResourceManager.GetString("Label_Send_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Send_Invitation {
            get {
                return ResourceManager.GetString("Label_Send_Invitation", resourceCulture);
            }
        }
        
        public static string Label_Send_Invite_To {
            get {
                return ResourceManager.GetString("Label_Send_Invite_To", resourceCulture);
            }
        }
        
        public static string Label_Send_Request_To {
            get {
                return ResourceManager.GetString("Label_Send_Request_To", resourceCulture);
            }
        }
        
        public static string Label_SendFeedback {
            get {
                return ResourceManager.GetString("Label_SendFeedback", resourceCulture);
            }
        }
        
        public static string Label_SendInvitation {
            get {
                return ResourceManager.GetString("Label_SendInvitation", resourceCulture);
            }
        }
        
        public static string Label_SendInvitations {
            get {
                return ResourceManager.GetString("Label_SendInvitations", resourceCulture);
            }
        }
        
        public static string Label_SendInvitationsDetails {
            get {
                return ResourceManager.GetString("Label_SendInvitationsDetails", resourceCulture);
            }
        }
        
        public static string Label_SendAlnevanMessageForDocuSign {
            get {
                return ResourceManager.GetString("Label_SendAlnevanMessageForDocuSign", resourceCulture);
            }
        }
        
        public static string Label_SendLink_Capitalized {
            get {
                return ResourceManager.GetString("Label_SendLink_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_SendNotification {
            get {
                return ResourceManager.GetString("Label_SendNotification", resourceCulture);
            }
        }
        
        public static string Label_SendReminders {
            get {
                return ResourceManager.GetString("Label_SendReminders", resourceCulture);
            }
        }
        
        public static string Label_SendThisPersonAlnevanInvitation {
            get {
                return ResourceManager.GetString("Label_SendThisPersonAlnevanInvitation", resourceCulture);
            }
        }
        
        public static string Label_Sent {
            get {
                return ResourceManager.GetString("Label_Sent", resourceCulture);
            }
        }
        
        public static string Label_SentiveDocumentLink {
            get {
                return ResourceManager.GetString("Label_SentiveDocumentLink", resourceCulture);
            }
        }
        
        public static string Label_September {
            get {
                return ResourceManager.GetString("Label_September", resourceCulture);
            }
        }
        
        public static string Label_SeriesGroupBy {
            get {
                return ResourceManager.GetString("Label_SeriesGroupBy", resourceCulture);
            }
        }
        
        public static string Label_ServiceAgreement {
            get {
                return ResourceManager.GetString("Label_ServiceAgreement", resourceCulture);
            }
        }
        
        public static string Label_ServiceExceptionWhileDownloadingFile_Message {
            get {
                return ResourceManager.GetString("Label_ServiceExceptionWhileDownloadingFile_Message", resourceCulture);
            }
        }
        
        public static string Label_SetAsDefault {
            get {
                return ResourceManager.GetString("Label_SetAsDefault", resourceCulture);
            }
        }
        
        public static string Label_SetCurrent {
            get {
                return ResourceManager.GetString("Label_SetCurrent", resourceCulture);
            }
        }
        
        public static string Label_SetDefaultTaxRateOnNewItems {
            get {
                return ResourceManager.GetString("Label_SetDefaultTaxRateOnNewItems", resourceCulture);
            }
        }
        
        public static string Label_SetLocalPath {
            get {
                return ResourceManager.GetString("Label_SetLocalPath", resourceCulture);
            }
        }
        
        public static string Label_SetRevisionDate {
            get {
                return ResourceManager.GetString("Label_SetRevisionDate", resourceCulture);
            }
        }
        
        public static string Label_SetRevisionNumber {
            get {
                return ResourceManager.GetString("Label_SetRevisionNumber", resourceCulture);
            }
        }
        
        public static string Label_SetTaxableOnNewItems {
            get {
                return ResourceManager.GetString("Label_SetTaxableOnNewItems", resourceCulture);
            }
        }
        
        public static string Label_Settings {
            get {
                return ResourceManager.GetString("Label_Settings", resourceCulture);
            }
        }
        
        public static string Label_Shading {
            get {
                return ResourceManager.GetString("Label_Shading", resourceCulture);
            }
        }
        
        public static string Label_Shapes {
            get {
                return ResourceManager.GetString("Label_Shapes", resourceCulture);
            }
        }
        
        public static string Label_Share {
            get {
                return ResourceManager.GetString("Label_Share", resourceCulture);
            }
        }
        
        public static string Label_Share_Apps {
            get {
                return ResourceManager.GetString("Label_Share_Apps", resourceCulture);
            }
        }
        
        public static string Label_Share_Copy_Not_Configured {
            get {
                return ResourceManager.GetString("Label_Share_Copy_Not_Configured", resourceCulture);
            }
        }
        
        public static string Label_Share_Status_Active {
            get {
                return ResourceManager.GetString("Label_Share_Status_Active", resourceCulture);
            }
        }
        
        public static string Label_Share_Status_Declined {
            get {
                return ResourceManager.GetString("Label_Share_Status_Declined", resourceCulture);
            }
        }
        
        public static string Label_Share_Status_Pending {
            get {
                return ResourceManager.GetString("Label_Share_Status_Pending", resourceCulture);
            }
        }
        
        public static string Label_Shared {
            get {
                return ResourceManager.GetString("Label_Shared", resourceCulture);
            }
        }
        
        public static string Label_SharedProjects {
            get {
                return ResourceManager.GetString("Label_SharedProjects", resourceCulture);
            }
        }
        
        public static string Label_ShareInviteVideoHeader {
            get {
                return ResourceManager.GetString("Label_ShareInviteVideoHeader", resourceCulture);
            }
        }
        
        public static string Label_ShareLicenseCaption {
            get {
                return ResourceManager.GetString("Label_ShareLicenseCaption", resourceCulture);
            }
        }
        
        public static string Label_ShareLicenseDetails {
            get {
                return ResourceManager.GetString("Label_ShareLicenseDetails", resourceCulture);
            }
        }
        
        public static string Label_ShareNumberInChildPartitions {
            get {
                return ResourceManager.GetString("Label_ShareNumberInChildPartitions", resourceCulture);
            }
        }
        
        public static string Label_Shares {
            get {
                return ResourceManager.GetString("Label_Shares", resourceCulture);
            }
        }
        
        public static string Label_ShareWith {
            get {
                return ResourceManager.GetString("Label_ShareWith", resourceCulture);
            }
        }
        
        public static string Label_ShareWith_Capitalized {
            get {
                return ResourceManager.GetString("Label_ShareWith_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Sharing_Capitalized {
            get {
                return ResourceManager.GetString("Label_Sharing_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_SheetNumber {
            get {
                return ResourceManager.GetString("Label_SheetNumber", resourceCulture);
            }
        }
        
        public static string Label_SheetTitle {
            get {
                return ResourceManager.GetString("Label_SheetTitle", resourceCulture);
            }
        }
        
        public static string Label_Show {
            get {
                return ResourceManager.GetString("Label_Show", resourceCulture);
            }
        }
        
        public static string Label_ShowAll {
            get {
                return ResourceManager.GetString("Label_ShowAll", resourceCulture);
            }
        }
        
        public static string Label_ShowCharacters {
            get {
                return ResourceManager.GetString("Label_ShowCharacters", resourceCulture);
            }
        }
        
        public static string Label_ShowCompactView {
            get {
                return ResourceManager.GetString("Label_ShowCompactView", resourceCulture);
            }
        }
        
        public static string Label_ShowConditionalApprovals {
            get {
                return ResourceManager.GetString("Label_ShowConditionalApprovals", resourceCulture);
            }
        }
        
        public static string Label_ShowDetailsText {
            get {
                return ResourceManager.GetString("Label_ShowDetailsText", resourceCulture);
            }
        }
        
        public static string Label_ShowHideFormatting {
            get {
                return ResourceManager.GetString("Label_ShowHideFormatting", resourceCulture);
            }
        }
        
        public static string Label_ShowOnlyFolders {
            get {
                return ResourceManager.GetString("Label_ShowOnlyFolders", resourceCulture);
            }
        }
        
        public static string Label_ShowOnStartup {
            get {
                return ResourceManager.GetString("Label_ShowOnStartup", resourceCulture);
            }
        }
        
        public static string Label_ShowReferencesListView {
            get {
                return ResourceManager.GetString("Label_ShowReferencesListView", resourceCulture);
            }
        }
        
        public static string Label_ShowReferencesThumbnailView {
            get {
                return ResourceManager.GetString("Label_ShowReferencesThumbnailView", resourceCulture);
            }
        }
        
        public static string Label_ShowResultsFor {
            get {
                return ResourceManager.GetString("Label_ShowResultsFor", resourceCulture);
            }
        }
        
        public static string Label_ShowResultsFor_Company {
            get {
                return ResourceManager.GetString("Label_ShowResultsFor_Company", resourceCulture);
            }
        }
        
        public static string Label_ShowResultsFor_Partition {
            get {
                return ResourceManager.GetString("Label_ShowResultsFor_Partition", resourceCulture);
            }
        }
        
        public static string Label_ShowResultsFor_Personal {
            get {
                return ResourceManager.GetString("Label_ShowResultsFor_Personal", resourceCulture);
            }
        }
        
        public static string Label_ShowRowsWithValueThat {
            get {
                return ResourceManager.GetString("Label_ShowRowsWithValueThat", resourceCulture);
            }
        }
        
        public static string Label_ShowThumbnails {
            get {
                return ResourceManager.GetString("Label_ShowThumbnails", resourceCulture);
            }
        }
        
        public static string Label_ShrinkFont {
            get {
                return ResourceManager.GetString("Label_ShrinkFont", resourceCulture);
            }
        }
        
        public static string Label_SignatureSignedByFormat {
            get {
                return ResourceManager.GetString("Label_SignatureSignedByFormat", resourceCulture);
            }
        }
        
        public static string Label_SignIn {
            get {
                return ResourceManager.GetString("Label_SignIn", resourceCulture);
            }
        }
        
        public static string Label_SigninDifferentAccount {
            get {
                return ResourceManager.GetString("Label_SigninDifferentAccount", resourceCulture);
            }
        }
        
        public static string Label_SigninInactivityLockPrompt {
            get {
                return ResourceManager.GetString("Label_SigninInactivityLockPrompt", resourceCulture);
            }
        }
        
        public static string Label_SigninSecondaryWindowPrompt {
            get {
                return ResourceManager.GetString("Label_SigninSecondaryWindowPrompt", resourceCulture);
            }
        }
        
        public static string Label_SignOut {
            get {
                return ResourceManager.GetString("Label_SignOut", resourceCulture);
            }
        }
        
        public static string Label_SingleSignonSettings {
            get {
                return ResourceManager.GetString("Label_SingleSignonSettings", resourceCulture);
            }
        }
        
        public static string Label_Size {
            get {
                return ResourceManager.GetString("Label_Size", resourceCulture);
            }
        }
        
        public static string Label_Size_Capitalized {
            get {
                return ResourceManager.GetString("Label_Size_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Skip {
            get {
                return ResourceManager.GetString("Label_Skip", resourceCulture);
            }
        }
        
        public static string Label_Skip_Capitalized {
            get {
                return ResourceManager.GetString("Label_Skip_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_SkyCapitalized {
            get {
                return ResourceManager.GetString("Label_SkyCapitalized", resourceCulture);
            }
        }
        
        public static string Label_Small {
            get {
                return ResourceManager.GetString("Label_Small", resourceCulture);
            }
        }
        
        public static string Label_Snapshot {
            get {
                return ResourceManager.GetString("Label_Snapshot", resourceCulture);
            }
        }
        
        public static string Label_Sorting {
            get {
                return ResourceManager.GetString("Label_Sorting", resourceCulture);
            }
        }
        
        public static string Label_Source {
            get {
                return ResourceManager.GetString("Label_Source", resourceCulture);
            }
        }
        
        public static string Label_Source_Caps {
            get {
                return ResourceManager.GetString("Label_Source_Caps", resourceCulture);
            }
        }
        
        public static string Label_SourceAttribute {
            get {
                return ResourceManager.GetString("Label_SourceAttribute", resourceCulture);
            }
        }
        
        public static string Label_SourceCompany {
            get {
                return ResourceManager.GetString("Label_SourceCompany", resourceCulture);
            }
        }
        
        public static string Label_SourceData {
            get {
                return ResourceManager.GetString("Label_SourceData", resourceCulture);
            }
        }
        
        public static string Label_SourceDocuments {
            get {
                return ResourceManager.GetString("Label_SourceDocuments", resourceCulture);
            }
        }
        
        public static string Label_SourceItems {
            get {
                return ResourceManager.GetString("Label_SourceItems", resourceCulture);
            }
        }
        
        public static string Label_SourceLastUpdated_Capitalized {
            get {
                return ResourceManager.GetString("Label_SourceLastUpdated_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_SourcePartitions {
            get {
                return ResourceManager.GetString("Label_SourcePartitions", resourceCulture);
            }
        }
        
        public static string Label_SourceProject {
            get {
                return ResourceManager.GetString("Label_SourceProject", resourceCulture);
            }
        }
        
        public static string Label_Sources {
            get {
                return ResourceManager.GetString("Label_Sources", resourceCulture);
            }
        }
        
        public static string Label_SourceStatus {
            get {
                return ResourceManager.GetString("Label_SourceStatus", resourceCulture);
            }
        }
        
        public static string Label_SourceUnitCost {
            get {
                return ResourceManager.GetString("Label_SourceUnitCost", resourceCulture);
            }
        }
        
        public static string Label_SpecificDate {
            get {
                return ResourceManager.GetString("Label_SpecificDate", resourceCulture);
            }
        }
        
        public static string Label_SpecificUser {
            get {
                return ResourceManager.GetString("Label_SpecificUser", resourceCulture);
            }
        }
        
        public static string Label_SpecifyNewPinPosition {
            get {
                return ResourceManager.GetString("Label_SpecifyNewPinPosition", resourceCulture);
            }
        }
        
        public static string Label_SpecifyPinPosition {
            get {
                return ResourceManager.GetString("Label_SpecifyPinPosition", resourceCulture);
            }
        }
        
        public static string Label_SpecifyShareCompanyAndContact {
            get {
                return ResourceManager.GetString("Label_SpecifyShareCompanyAndContact", resourceCulture);
            }
        }
        
        public static string Label_SpecifyShareContact {
            get {
                return ResourceManager.GetString("Label_SpecifyShareContact", resourceCulture);
            }
        }
        
        public static string Label_SpellCheck {
            get {
                return ResourceManager.GetString("Label_SpellCheck", resourceCulture);
            }
        }
        
        public static string Label_SplitFileKeepSourceFile {
            get {
                return ResourceManager.GetString("Label_SplitFileKeepSourceFile", resourceCulture);
            }
        }
        
        public static string Label_SplitFileOptionLabel {
            get {
                return ResourceManager.GetString("Label_SplitFileOptionLabel", resourceCulture);
            }
        }
        
        public static string Label_SplitMultiPageFilesHeader {
            get {
                return ResourceManager.GetString("Label_SplitMultiPageFilesHeader", resourceCulture);
            }
        }
        
        public static string Label_SplitMultiPageFilesOption {
            get {
                return ResourceManager.GetString("Label_SplitMultiPageFilesOption", resourceCulture);
            }
        }
        
        public static string Label_SsoConnectionName {
            get {
                return ResourceManager.GetString("Label_SsoConnectionName", resourceCulture);
            }
        }
        
        public static string Label_SsoEnabled {
            get {
                return ResourceManager.GetString("Label_SsoEnabled", resourceCulture);
            }
        }
        
        public static string Label_StackedBar {
            get {
                return ResourceManager.GetString("Label_StackedBar", resourceCulture);
            }
        }
        
        public static string Label_Stage {
            get {
                return ResourceManager.GetString("Label_Stage", resourceCulture);
            }
        }
        
        public static string Label_Stamp {
            get {
                return ResourceManager.GetString("Label_Stamp", resourceCulture);
            }
        }
        
        public static string Label_StampAuthorizationCap {
            get {
                return ResourceManager.GetString("Label_StampAuthorizationCap", resourceCulture);
            }
        }
        
        public static string Label_StampConfiguration {
            get {
                return ResourceManager.GetString("Label_StampConfiguration", resourceCulture);
            }
        }
        
        public static string Label_StampDelete {
            get {
                return ResourceManager.GetString("Label_StampDelete", resourceCulture);
            }
        }
        
        public static string Label_StampHistoryCap {
            get {
                return ResourceManager.GetString("Label_StampHistoryCap", resourceCulture);
            }
        }
        
        public static string Label_StampImage {
            get {
                return ResourceManager.GetString("Label_StampImage", resourceCulture);
            }
        }
        
        public static string Label_StampImageCap {
            get {
                return ResourceManager.GetString("Label_StampImageCap", resourceCulture);
            }
        }
        
        public static string Label_StampImageRequired {
            get {
                return ResourceManager.GetString("Label_StampImageRequired", resourceCulture);
            }
        }
        
        public static string Label_StampLock {
            get {
                return ResourceManager.GetString("Label_StampLock", resourceCulture);
            }
        }
        
        public static string Label_StampNameRequired {
            get {
                return ResourceManager.GetString("Label_StampNameRequired", resourceCulture);
            }
        }
        
        public static string Label_StampProperties {
            get {
                return ResourceManager.GetString("Label_StampProperties", resourceCulture);
            }
        }
        
        public static string Label_Stamps {
            get {
                return ResourceManager.GetString("Label_Stamps", resourceCulture);
            }
        }
        
        public static string Label_StampUniqueName {
            get {
                return ResourceManager.GetString("Label_StampUniqueName", resourceCulture);
            }
        }
        
        public static string Label_StandardCostGuardType {
            get {
                return ResourceManager.GetString("Label_StandardCostGuardType", resourceCulture);
            }
        }
        
        public static string Label_StandardFilter {
            get {
                return ResourceManager.GetString("Label_StandardFilter", resourceCulture);
            }
        }
        
        public static string Label_StandardInvitationTemplateDescription {
            get {
                return ResourceManager.GetString("Label_StandardInvitationTemplateDescription", resourceCulture);
            }
        }
        
        public static string Label_StandardLicense {
            get {
                return ResourceManager.GetString("Label_StandardLicense", resourceCulture);
            }
        }
        
        public static string Label_StandardReportWizard {
            get {
                return ResourceManager.GetString("Label_StandardReportWizard", resourceCulture);
            }
        }
        
        public static string Label_Start {
            get {
                return ResourceManager.GetString("Label_Start", resourceCulture);
            }
        }
        
        public static string Label_Start_Processing {
            get {
                return ResourceManager.GetString("Label_Start_Processing", resourceCulture);
            }
        }
        
        public static string Label_StartDate {
            get {
                return ResourceManager.GetString("Label_StartDate", resourceCulture);
            }
        }
        
        public static string Label_StartDate_Caps {
            get {
                return ResourceManager.GetString("Label_StartDate_Caps", resourceCulture);
            }
        }
        
        public static string Label_StartingNumber {
            get {
                return ResourceManager.GetString("Label_StartingNumber", resourceCulture);
            }
        }
        
        public static string Label_StartMarkupSession {
            get {
                return ResourceManager.GetString("Label_StartMarkupSession", resourceCulture);
            }
        }
        
        public static string Label_StartsWith {
            get {
                return ResourceManager.GetString("Label_StartsWith", resourceCulture);
            }
        }
        
        public static string Label_StartTime {
            get {
                return ResourceManager.GetString("Label_StartTime", resourceCulture);
            }
        }
        
        public static string Label_StartUpdates {
            get {
                return ResourceManager.GetString("Label_StartUpdates", resourceCulture);
            }
        }
        
        public static string Label_State {
            get {
                return ResourceManager.GetString("Label_State", resourceCulture);
            }
        }
        
        public static string Label_StateProvince {
            get {
                return ResourceManager.GetString("Label_StateProvince", resourceCulture);
            }
        }
        
        public static string Label_StaticAppPrintLog {
            get {
                return ResourceManager.GetString("Label_StaticAppPrintLog", resourceCulture);
            }
        }
        
        public static string Label_StaticList {
            get {
                return ResourceManager.GetString("Label_StaticList", resourceCulture);
            }
        }
        
        public static string Label_Status {
            get {
                return ResourceManager.GetString("Label_Status", resourceCulture);
            }
        }
        
        public static string Label_Status_Caps {
            get {
                return ResourceManager.GetString("Label_Status_Caps", resourceCulture);
            }
        }
        
        public static string Label_Statuses {
            get {
                return ResourceManager.GetString("Label_Statuses", resourceCulture);
            }
        }
        
        public static string Label_StatusMessage {
            get {
                return ResourceManager.GetString("Label_StatusMessage", resourceCulture);
            }
        }
        
        public static string Label_StatusOnProject {
            get {
                return ResourceManager.GetString("Label_StatusOnProject", resourceCulture);
            }
        }
        
        public static string Label_StatusWithColon {
            get {
                return ResourceManager.GetString("Label_StatusWithColon", resourceCulture);
            }
        }
        
        public static string Label_Step {
            get {
                return ResourceManager.GetString("Label_Step", resourceCulture);
            }
        }
        
        public static string Label_STEP_CAPS {
            get {
                return ResourceManager.GetString("Label_STEP_CAPS", resourceCulture);
            }
        }
        
        public static string Label_StickyNote {
            get {
                return ResourceManager.GetString("Label_StickyNote", resourceCulture);
            }
        }
        
        public static string Label_StoreTeamMemberInfo {
            get {
                return ResourceManager.GetString("Label_StoreTeamMemberInfo", resourceCulture);
            }
        }
        
        public static string Label_StoreVersionLabel {
            get {
                return ResourceManager.GetString("Label_StoreVersionLabel", resourceCulture);
            }
        }
        
        public static string Label_StoreVersionLabel_Capitalized {
            get {
                return ResourceManager.GetString("Label_StoreVersionLabel_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Street {
            get {
                return ResourceManager.GetString("Label_Street", resourceCulture);
            }
        }
        
        public static string Label_Strikeout {
            get {
                return ResourceManager.GetString("Label_Strikeout", resourceCulture);
            }
        }
        
        public static string Label_StrikeThrough {
            get {
                return ResourceManager.GetString("Label_StrikeThrough", resourceCulture);
            }
        }
        
        public static string Label_Stroke {
            get {
                return ResourceManager.GetString("Label_Stroke", resourceCulture);
            }
        }
        
        public static string Label_Styles {
            get {
                return ResourceManager.GetString("Label_Styles", resourceCulture);
            }
        }
        
        public static string Label_Subject {
            get {
                return ResourceManager.GetString("Label_Subject", resourceCulture);
            }
        }
        
        public static string Label_Submit {
            get {
                return ResourceManager.GetString("Label_Submit", resourceCulture);
            }
        }
        
        public static string Label_Subscript {
            get {
                return ResourceManager.GetString("Label_Subscript", resourceCulture);
            }
        }
        
        public static string Label_Subscription {
            get {
                return ResourceManager.GetString("Label_Subscription", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionManagerInviteView_ClickHereToInviteNewUser {
            get {
                return ResourceManager.GetString("Label_SubscriptionManagerInviteView_ClickHereToInviteNewUser", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionManagerInviteView_Or {
            get {
                return ResourceManager.GetString("Label_SubscriptionManagerInviteView_Or", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionManagerInviteView_SelectExistingUser {
            get {
                return ResourceManager.GetString("Label_SubscriptionManagerInviteView_SelectExistingUser", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionPref_DaysBeforeExpiration {
            get {
                return ResourceManager.GetString("Label_SubscriptionPref_DaysBeforeExpiration", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionPref_LicenseAvailable {
            get {
                return ResourceManager.GetString("Label_SubscriptionPref_LicenseAvailable", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionPref_NotifyLicenseHolders {
            get {
                return ResourceManager.GetString("Label_SubscriptionPref_NotifyLicenseHolders", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionPref_NotifySubMgr {
            get {
                return ResourceManager.GetString("Label_SubscriptionPref_NotifySubMgr", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionPref_NotifySubMgrWhenAllLicenseAutoRenewed {
            get {
                return ResourceManager.GetString("Label_SubscriptionPref_NotifySubMgrWhenAllLicenseAutoRenewed", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionPref_NotifySubMgrWhenAllLicenseUsed {
            get {
                return ResourceManager.GetString("Label_SubscriptionPref_NotifySubMgrWhenAllLicenseUsed", resourceCulture);
            }
        }
        
        public static string Label_SubscriptionPref_NotifySubMgrWhenLessThan {
            get {
                return ResourceManager.GetString("Label_SubscriptionPref_NotifySubMgrWhenLessThan", resourceCulture);
            }
        }
    }
}
