namespace alnevan.localization.Resources {
    public partial class Strings {
        
        public static string QuestionnaireInvalidQuestionType {
            get {
                return ResourceManager.GetString("QuestionnaireInvalidQuestionType", resourceCulture);
            }
        }
        
        public static string QuestionnaireNoBaseClass {
            get {
                return ResourceManager.GetString("QuestionnaireNoBaseClass", resourceCulture);
            }
        }
        
        public static string QuestionnaireNoDefinitionAvailable {
            get {
                return ResourceManager.GetString("QuestionnaireNoDefinitionAvailable", resourceCulture);
            }
        }
        
        public static string QuestionnaireNoEntity {
            get {
                return ResourceManager.GetString("QuestionnaireNoEntity", resourceCulture);
            }
        }
        
        public static string QueueStatus_Done {
            get {
                return ResourceManager.GetString("QueueStatus_Done", resourceCulture);
            }
        }
        
        public static string QueueStatus_Failed {
            get {
                return ResourceManager.GetString("QueueStatus_Failed", resourceCulture);
            }
        }
        
        public static string QueueStatus_Fetched {
            get {
                return ResourceManager.GetString("QueueStatus_Fetched", resourceCulture);
            }
        }
        
        public static string QueueStatus_Pending {
            get {
                return ResourceManager.GetString("QueueStatus_Pending", resourceCulture);
            }
        }
        
        public static string QueueStatus_Processing {
            get {
                return ResourceManager.GetString("QueueStatus_Processing", resourceCulture);
            }
        }
        
        public static string QueueType_ActivationAcceptAccountProfile {
            get {
                return ResourceManager.GetString("QueueType_ActivationAcceptAccountProfile", resourceCulture);
            }
        }
        
        public static string QueueType_ActivationRegister {
            get {
                return ResourceManager.GetString("QueueType_ActivationRegister", resourceCulture);
            }
        }
        
        public static string QueueType_CheckForInboundEmail {
            get {
                return ResourceManager.GetString("QueueType_CheckForInboundEmail", resourceCulture);
            }
        }
        
        public static string QueueType_CopyPartitionRequest {
            get {
                return ResourceManager.GetString("QueueType_CopyPartitionRequest", resourceCulture);
            }
        }
        
        public static string QueueType_CopyShare {
            get {
                return ResourceManager.GetString("QueueType_CopyShare", resourceCulture);
            }
        }
        
        public static string QueueType_Custom {
            get {
                return ResourceManager.GetString("QueueType_Custom", resourceCulture);
            }
        }
        
        public static string QueueType_DataStore {
            get {
                return ResourceManager.GetString("QueueType_DataStore", resourceCulture);
            }
        }
        
        public static string QueueType_DeferredAppDeploy {
            get {
                return ResourceManager.GetString("QueueType_DeferredAppDeploy", resourceCulture);
            }
        }
        
        public static string QueueType_DocuSignRequest {
            get {
                return ResourceManager.GetString("QueueType_DocuSignRequest", resourceCulture);
            }
        }
        
        public static string QueueType_EmailIn {
            get {
                return ResourceManager.GetString("QueueType_EmailIn", resourceCulture);
            }
        }
        
        public static string QueueType_EntityFlowEntities {
            get {
                return ResourceManager.GetString("QueueType_EntityFlowEntities", resourceCulture);
            }
        }
        
        public static string QueueType_EntityTransformRequest {
            get {
                return ResourceManager.GetString("QueueType_EntityTransformRequest", resourceCulture);
            }
        }
        
        public static string QueueType_FullTextIndexEntity {
            get {
                return ResourceManager.GetString("QueueType_FullTextIndexEntity", resourceCulture);
            }
        }
        
        public static string QueueType_FullTextIndexFile {
            get {
                return ResourceManager.GetString("QueueType_FullTextIndexFile", resourceCulture);
            }
        }
        
        public static string QueueType_HubMessage {
            get {
                return ResourceManager.GetString("QueueType_HubMessage", resourceCulture);
            }
        }
        
        public static string QueueType_HubTaskEvent {
            get {
                return ResourceManager.GetString("QueueType_HubTaskEvent", resourceCulture);
            }
        }
        
        public static string QueueType_HubTaskMessage {
            get {
                return ResourceManager.GetString("QueueType_HubTaskMessage", resourceCulture);
            }
        }
        
        public static string QueueType_ImportEntities {
            get {
                return ResourceManager.GetString("QueueType_ImportEntities", resourceCulture);
            }
        }
        
        public static string QueueType_InstallAppsInDomain {
            get {
                return ResourceManager.GetString("QueueType_InstallAppsInDomain", resourceCulture);
            }
        }
        
        public static string QueueType_Message {
            get {
                return ResourceManager.GetString("QueueType_Message", resourceCulture);
            }
        }
        
        public static string QueueType_MoveEntity {
            get {
                return ResourceManager.GetString("QueueType_MoveEntity", resourceCulture);
            }
        }
        
        public static string QueueType_OutboundEmail {
            get {
                return ResourceManager.GetString("QueueType_OutboundEmail", resourceCulture);
            }
        }
        
        public static string QueueType_ProcessNewPartition {
            get {
                return ResourceManager.GetString("QueueType_ProcessNewPartition", resourceCulture);
            }
        }
        
        public static string QueueType_ProcessPendingInvoices {
            get {
                return ResourceManager.GetString("QueueType_ProcessPendingInvoices", resourceCulture);
            }
        }
        
        public static string QueueType_ProcessScheduledItem {
            get {
                return ResourceManager.GetString("QueueType_ProcessScheduledItem", resourceCulture);
            }
        }
        
        public static string QueueType_ReinstallDomainApps {
            get {
                return ResourceManager.GetString("QueueType_ReinstallDomainApps", resourceCulture);
            }
        }
        
        public static string QueueType_RenderCompositeDocument {
            get {
                return ResourceManager.GetString("QueueType_RenderCompositeDocument", resourceCulture);
            }
        }
        
        public static string QueueType_RenderFile {
            get {
                return ResourceManager.GetString("QueueType_RenderFile", resourceCulture);
            }
        }
        
        public static string QueueType_RenderPdfMarkup {
            get {
                return ResourceManager.GetString("QueueType_RenderPdfMarkup", resourceCulture);
            }
        }
        
        public static string QueueType_RenderPortableView {
            get {
                return ResourceManager.GetString("QueueType_RenderPortableView", resourceCulture);
            }
        }
        
        public static string QueueType_RenderReport {
            get {
                return ResourceManager.GetString("QueueType_RenderReport", resourceCulture);
            }
        }
        
        public static string QueueType_RenderTemplate {
            get {
                return ResourceManager.GetString("QueueType_RenderTemplate", resourceCulture);
            }
        }
        
        public static string QueueType_RenderXod {
            get {
                return ResourceManager.GetString("QueueType_RenderXod", resourceCulture);
            }
        }
        
        public static string QueueType_RenderXps {
            get {
                return ResourceManager.GetString("QueueType_RenderXps", resourceCulture);
            }
        }
        
        public static string QueueType_ReplicateEntity {
            get {
                return ResourceManager.GetString("QueueType_ReplicateEntity", resourceCulture);
            }
        }
        
        public static string QueueType_ResolvePortableViewRenderTargets {
            get {
                return ResourceManager.GetString("QueueType_ResolvePortableViewRenderTargets", resourceCulture);
            }
        }
        
        public static string QueueType_ResolveSaveArtifacts {
            get {
                return ResourceManager.GetString("QueueType_ResolveSaveArtifacts", resourceCulture);
            }
        }
        
        public static string QueueType_ScanFile {
            get {
                return ResourceManager.GetString("QueueType_ScanFile", resourceCulture);
            }
        }
        
        public static string QueueType_SetupCommunityDomain {
            get {
                return ResourceManager.GetString("QueueType_SetupCommunityDomain", resourceCulture);
            }
        }
        
        public static string QueueType_SyncBoxFolder {
            get {
                return ResourceManager.GetString("QueueType_SyncBoxFolder", resourceCulture);
            }
        }
        
        public static string QueueType_SyncFieldWireFolder {
            get {
                return ResourceManager.GetString("QueueType_SyncFieldWireFolder", resourceCulture);
            }
        }
        
        public static string QueueType_SyncPlanGridFolder {
            get {
                return ResourceManager.GetString("QueueType_SyncPlanGridFolder", resourceCulture);
            }
        }
        
        public static string QueueType_UpdateCommunityDomainAdministrator {
            get {
                return ResourceManager.GetString("QueueType_UpdateCommunityDomainAdministrator", resourceCulture);
            }
        }
        
        public static string QueueType_WorkflowRequest {
            get {
                return ResourceManager.GetString("QueueType_WorkflowRequest", resourceCulture);
            }
        }
        
        public static string QuickView {
            get {
                return ResourceManager.GetString("QuickView", resourceCulture);
            }
        }
        
        public static string QuickViewer_Arrow {
            get {
                return ResourceManager.GetString("QuickViewer_Arrow", resourceCulture);
            }
        }
        
        public static string QuickViewer_Callout {
            get {
                return ResourceManager.GetString("QuickViewer_Callout", resourceCulture);
            }
        }
        
        public static string QuickViewer_Highlight {
            get {
                return ResourceManager.GetString("QuickViewer_Highlight", resourceCulture);
            }
        }
        
        public static string QuickViewer_Ink {
            get {
                return ResourceManager.GetString("QuickViewer_Ink", resourceCulture);
            }
        }
        
        public static string QuickViewer_Line {
            get {
                return ResourceManager.GetString("QuickViewer_Line", resourceCulture);
            }
        }
        
        public static string QuickViewer_MarkArea {
            get {
                return ResourceManager.GetString("QuickViewer_MarkArea", resourceCulture);
            }
        }
        
        public static string QuickViewer_Oval {
            get {
                return ResourceManager.GetString("QuickViewer_Oval", resourceCulture);
            }
        }
        
        public static string QuickViewer_Rect {
            get {
                return ResourceManager.GetString("QuickViewer_Rect", resourceCulture);
            }
        }
        
        public static string QuickViewer_SaveMarkups {
            get {
                return ResourceManager.GetString("QuickViewer_SaveMarkups", resourceCulture);
            }
        }
        
        public static string QuickViewer_StickyNote {
            get {
                return ResourceManager.GetString("QuickViewer_StickyNote", resourceCulture);
            }
        }
        
        public static string QuickViewer_TextBox {
            get {
                return ResourceManager.GetString("QuickViewer_TextBox", resourceCulture);
            }
        }
        
        public static string QuickViewer_TextHighlight {
            get {
                return ResourceManager.GetString("QuickViewer_TextHighlight", resourceCulture);
            }
        }
        
        public static string QuickViewer_TextSquiggly {
            get {
                return ResourceManager.GetString("QuickViewer_TextSquiggly", resourceCulture);
            }
        }
        
        public static string QuickViewer_TextStrikeout {
            get {
                return ResourceManager.GetString("QuickViewer_TextStrikeout", resourceCulture);
            }
        }
        
        public static string QuickViewer_TextUnderline {
            get {
                return ResourceManager.GetString("QuickViewer_TextUnderline", resourceCulture);
            }
        }
        
        public static string ReadWhitepapersV2 {
            get {
                return ResourceManager.GetString("ReadWhitepapersV2", resourceCulture);
            }
        }
        
        public static string ReasonToDecline_ApprovalPromptToken {
            get {
                return ResourceManager.GetString("ReasonToDecline_ApprovalPromptToken", resourceCulture);
            }
        }
        
        public static string RecentAccessedProject {
            get {
                return ResourceManager.GetString("RecentAccessedProject", resourceCulture);
            }
        }
        
        public static string RecentMessagesCountLabel {
            get {
                return ResourceManager.GetString("RecentMessagesCountLabel", resourceCulture);
            }
        }
        
        public static string RecommendedPart1 {
            get {
                return ResourceManager.GetString("RecommendedPart1", resourceCulture);
            }
        }
        
        public static string RecommendedPart2 {
            get {
                return ResourceManager.GetString("RecommendedPart2", resourceCulture);
            }
        }
        
        public static string RecommendedPart3 {
            get {
                return ResourceManager.GetString("RecommendedPart3", resourceCulture);
            }
        }
        
        public static string RecommendedTitle {
            get {
                return ResourceManager.GetString("RecommendedTitle", resourceCulture);
            }
        }
        
        public static string Record {
            get {
                return ResourceManager.GetString("Record", resourceCulture);
            }
        }
        
        public static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        
        public static string RegisterPart1 {
            get {
                return ResourceManager.GetString("RegisterPart1", resourceCulture);
            }
        }
        
        public static string RegisterUnsupportedBrowser {
            get {
                return ResourceManager.GetString("RegisterUnsupportedBrowser", resourceCulture);
            }
        }
        
        public static string RegistrationFailure {
            get {
                return ResourceManager.GetString("RegistrationFailure", resourceCulture);
            }
        }
        
        public static string RegistrationPageFourName {
            get {
                return ResourceManager.GetString("RegistrationPageFourName", resourceCulture);
            }
        }
        
        public static string RegistrationPageFourNumber {
            get {
                return ResourceManager.GetString("RegistrationPageFourNumber", resourceCulture);
            }
        }
        
        public static string RegistrationPageOneName {
            get {
                return ResourceManager.GetString("RegistrationPageOneName", resourceCulture);
            }
        }
        
        public static string RegistrationPageOneNumber {
            get {
                return ResourceManager.GetString("RegistrationPageOneNumber", resourceCulture);
            }
        }
        
        public static string RegistrationPageThreeName {
            get {
                return ResourceManager.GetString("RegistrationPageThreeName", resourceCulture);
            }
        }
        
        public static string RegistrationPageThreeNumber {
            get {
                return ResourceManager.GetString("RegistrationPageThreeNumber", resourceCulture);
            }
        }
        
        public static string RegistrationPageTwoName {
            get {
                return ResourceManager.GetString("RegistrationPageTwoName", resourceCulture);
            }
        }
        
        public static string RegistrationPageTwoNumber {
            get {
                return ResourceManager.GetString("RegistrationPageTwoNumber", resourceCulture);
            }
        }
        
        public static string RememberMe {
            get {
                return ResourceManager.GetString("RememberMe", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string RemovePartitionConfirm_Caption {
            get {
                return ResourceManager.GetString("RemovePartitionConfirm_Caption", resourceCulture);
            }
        }
        
        public static string RemovePartitionConfirm_Details {
            get {
                return ResourceManager.GetString("RemovePartitionConfirm_Details", resourceCulture);
            }
        }
        
        public static string RenewalNotification_Within180Days_Body {
            get {
                return ResourceManager.GetString("RenewalNotification_Within180Days_Body", resourceCulture);
            }
        }
        
        public static string RenewalNotification_Within180Days_Subject {
            get {
                return ResourceManager.GetString("RenewalNotification_Within180Days_Subject", resourceCulture);
            }
        }
        
        public static string RenewalNotification_Within60Days_Body {
            get {
                return ResourceManager.GetString("RenewalNotification_Within60Days_Body", resourceCulture);
            }
        }
        
        public static string RenewalNotification_Within60Days_Subject {
            get {
                return ResourceManager.GetString("RenewalNotification_Within60Days_Subject", resourceCulture);
            }
        }
        
        public static string RenewalNotification_Within90Days_Body {
            get {
                return ResourceManager.GetString("RenewalNotification_Within90Days_Body", resourceCulture);
            }
        }
        
        public static string RenewalNotification_Within90Days_Subject {
            get {
                return ResourceManager.GetString("RenewalNotification_Within90Days_Subject", resourceCulture);
            }
        }
        
        public static string RenewalPaymentPageTitle {
            get {
                return ResourceManager.GetString("RenewalPaymentPageTitle", resourceCulture);
            }
        }
        
        public static string ReportDataStoreEnabledMessage {
            get {
                return ResourceManager.GetString("ReportDataStoreEnabledMessage", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_BeginDateAfterToday {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_BeginDateAfterToday", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_BeginDateBeforeEndDate {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_BeginDateBeforeEndDate", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_DateTimeRequired {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_DateTimeRequired", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_DayOfMonthValue {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_DayOfMonthValue", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_EmailAddressesInvalid {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_EmailAddressesInvalid", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_InvalidEveryXValue {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_InvalidEveryXValue", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_MonthOfYearRequired {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_MonthOfYearRequired", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_NextRunDateInvalid {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_NextRunDateInvalid", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_RecipientRequired {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_RecipientRequired", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_SelectDayOfWeek {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_SelectDayOfWeek", resourceCulture);
            }
        }
        
        public static string ReportSubscription_Validation_WeekFrequencyDayOfWeekRequired {
            get {
                return ResourceManager.GetString("ReportSubscription_Validation_WeekFrequencyDayOfWeekRequired", resourceCulture);
            }
        }
        
        public static string ReportSubscriptionFailedMessageBody {
            get {
                return ResourceManager.GetString("ReportSubscriptionFailedMessageBody", resourceCulture);
            }
        }
        
        public static string ReportSubscriptionFailedMessageSubject {
            get {
                return ResourceManager.GetString("ReportSubscriptionFailedMessageSubject", resourceCulture);
            }
        }
        
        public static string ReportSubscriptionRecipientMessageBody {
            get {
                return ResourceManager.GetString("ReportSubscriptionRecipientMessageBody", resourceCulture);
            }
        }
        
        public static string ReportSubscriptionRecipientMessageSubject {
            get {
                return ResourceManager.GetString("ReportSubscriptionRecipientMessageSubject", resourceCulture);
            }
        }
        
        public static string RequestDemo {
            get {
                return ResourceManager.GetString("RequestDemo", resourceCulture);
            }
        }
        
        public static string RequiredField {
            get {
                return ResourceManager.GetString("RequiredField", resourceCulture);
            }
        }
        
        public static string ResetToDefault {
            get {
                return ResourceManager.GetString("ResetToDefault", resourceCulture);
            }
        }
        
        public static string Resources {
            get {
                return ResourceManager.GetString("Resources", resourceCulture);
            }
        }
        
        public static string ResultsTip {
            get {
                return ResourceManager.GetString("ResultsTip", resourceCulture);
            }
        }
        
        public static string ReviewCompletedEmailBody {
            get {
                return ResourceManager.GetString("ReviewCompletedEmailBody", resourceCulture);
            }
        }
        
        public static string ReviewSignatureCompletedEmailBody {
            get {
                return ResourceManager.GetString("ReviewSignatureCompletedEmailBody", resourceCulture);
            }
        }
        
        public static string ReviewTaskCompletedEmailBody {
            get {
                return ResourceManager.GetString("ReviewTaskCompletedEmailBody", resourceCulture);
            }
        }
        
        public static string RightJustifiedLabel {
            get {
                return ResourceManager.GetString("RightJustifiedLabel", resourceCulture);
            }
        }
        
        public static string Roles {
            get {
                return ResourceManager.GetString("Roles", resourceCulture);
            }
        }
        
        public static string RolesButton1 {
            get {
                return ResourceManager.GetString("RolesButton1", resourceCulture);
            }
        }
        
        public static string RolesButton2 {
            get {
                return ResourceManager.GetString("RolesButton2", resourceCulture);
            }
        }
        
        public static string RolesButton3 {
            get {
                return ResourceManager.GetString("RolesButton3", resourceCulture);
            }
        }
        
        public static string RolesButton4 {
            get {
                return ResourceManager.GetString("RolesButton4", resourceCulture);
            }
        }
        
        public static string RolesButton5 {
            get {
                return ResourceManager.GetString("RolesButton5", resourceCulture);
            }
        }
        
        public static string SageIntacct_CreateFailure_Body {
            get {
                return ResourceManager.GetString("SageIntacct_CreateFailure_Body", resourceCulture);
            }
        }
        
        public static string SageIntacct_CreateFailure_Subject {
            get {
                return ResourceManager.GetString("SageIntacct_CreateFailure_Subject", resourceCulture);
            }
        }
        
        public static string SageIntacct_CreateSuccess_Body {
            get {
                return ResourceManager.GetString("SageIntacct_CreateSuccess_Body", resourceCulture);
            }
        }
        
        public static string SageIntacct_CreateSuccess_Subject {
            get {
                return ResourceManager.GetString("SageIntacct_CreateSuccess_Subject", resourceCulture);
            }
        }
        
        public static string SageIntacct_ProjectCreateFailure_Body {
            get {
                return ResourceManager.GetString("SageIntacct_ProjectCreateFailure_Body", resourceCulture);
            }
        }
        
        public static string SageIntacct_ProjectCreateFailure_Subject {
            get {
                return ResourceManager.GetString("SageIntacct_ProjectCreateFailure_Subject", resourceCulture);
            }
        }
        
        public static string SageIntacct_ProjectCreateSuccess_Body {
            get {
                return ResourceManager.GetString("SageIntacct_ProjectCreateSuccess_Body", resourceCulture);
            }
        }
        
        public static string SageIntacct_ProjectCreateSuccess_Subject {
            get {
                return ResourceManager.GetString("SageIntacct_ProjectCreateSuccess_Subject", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string ScanToFindInAppStore {
            get {
                return ResourceManager.GetString("ScanToFindInAppStore", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string SearchBox_Header {
            get {
                return ResourceManager.GetString("SearchBox_Header", resourceCulture);
            }
        }
        
        public static string SearchLowerCase {
            get {
                return ResourceManager.GetString("SearchLowerCase", resourceCulture);
            }
        }
        
        public static string SearchOwnCompany {
            get {
                return ResourceManager.GetString("SearchOwnCompany", resourceCulture);
            }
        }
        
        public static string SearchResultGroup_None {
            get {
                return ResourceManager.GetString("SearchResultGroup_None", resourceCulture);
            }
        }
        
        public static string SearchResultGroup_Path {
            get {
                return ResourceManager.GetString("SearchResultGroup_Path", resourceCulture);
            }
        }
        
        public static string SecureSignature_ActivateDocuSignAccount_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_ActivateDocuSignAccount_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_ActivateDocuSignAccount_Details {
            get {
                return ResourceManager.GetString("SecureSignature_ActivateDocuSignAccount_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_ActivateDocuSignAccountNoEmailAddress_Details {
            get {
                return ResourceManager.GetString("SecureSignature_ActivateDocuSignAccountNoEmailAddress_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_AdminUserConsent_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_AdminUserConsent_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_AdminUserConsent_Details {
            get {
                return ResourceManager.GetString("SecureSignature_AdminUserConsent_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_AdminUserMembership_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_AdminUserMembership_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_AdminUserMembership_Details {
            get {
                return ResourceManager.GetString("SecureSignature_AdminUserMembership_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_Completed_Body {
            get {
                return ResourceManager.GetString("SecureSignature_Completed_Body", resourceCulture);
            }
        }
        
        public static string SecureSignature_Completed_Subject {
            get {
                return ResourceManager.GetString("SecureSignature_Completed_Subject", resourceCulture);
            }
        }
        
        public static string SecureSignature_Declined_Body {
            get {
                return ResourceManager.GetString("SecureSignature_Declined_Body", resourceCulture);
            }
        }
        
        public static string SecureSignature_Declined_Subject {
            get {
                return ResourceManager.GetString("SecureSignature_Declined_Subject", resourceCulture);
            }
        }
        
        public static string SecureSignature_DocumentConversionError_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_DocumentConversionError_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_DocumentConversionError_Details {
            get {
                return ResourceManager.GetString("SecureSignature_DocumentConversionError_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_EnvelopeSizeExceeded_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_EnvelopeSizeExceeded_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_EnvelopeSizeExceeded_Details {
            get {
                return ResourceManager.GetString("SecureSignature_EnvelopeSizeExceeded_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_FileSizeTotalExceeded_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_FileSizeTotalExceeded_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_FileSizeTotalExceeded_Details {
            get {
                return ResourceManager.GetString("SecureSignature_FileSizeTotalExceeded_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_GeneralError_Details {
            get {
                return ResourceManager.GetString("SecureSignature_GeneralError_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_GeneralError_Subject {
            get {
                return ResourceManager.GetString("SecureSignature_GeneralError_Subject", resourceCulture);
            }
        }
        
        public static string SecureSignature_InvalidFile_ZeroByteFile {
            get {
                return ResourceManager.GetString("SecureSignature_InvalidFile_ZeroByteFile", resourceCulture);
            }
        }
        
        public static string SecureSignature_InvalidFiles_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_InvalidFiles_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_InvalidFiles_Details {
            get {
                return ResourceManager.GetString("SecureSignature_InvalidFiles_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_MissingFile_Details {
            get {
                return ResourceManager.GetString("SecureSignature_MissingFile_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_MissingProxyUser_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_MissingProxyUser_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_MissingProxyUser_Details {
            get {
                return ResourceManager.GetString("SecureSignature_MissingProxyUser_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_OauthConsent_Body {
            get {
                return ResourceManager.GetString("SecureSignature_OauthConsent_Body", resourceCulture);
            }
        }
        
        public static string SecureSignature_OauthConsent_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_OauthConsent_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_OauthConsent_Details {
            get {
                return ResourceManager.GetString("SecureSignature_OauthConsent_Details", resourceCulture);
            }
        }
        
        public static string SecureSignature_OauthConsent_Subject {
            get {
                return ResourceManager.GetString("SecureSignature_OauthConsent_Subject", resourceCulture);
            }
        }
        
        public static string SecureSignature_Voided_Body {
            get {
                return ResourceManager.GetString("SecureSignature_Voided_Body", resourceCulture);
            }
        }
        
        public static string SecureSignature_Voided_Subject {
            get {
                return ResourceManager.GetString("SecureSignature_Voided_Subject", resourceCulture);
            }
        }
        
        public static string SecureSignature_WorkflowDomainUserRequired_Caption {
            get {
                return ResourceManager.GetString("SecureSignature_WorkflowDomainUserRequired_Caption", resourceCulture);
            }
        }
        
        public static string SecureSignature_WorkflowDomainUserRequired_Details {
            get {
                return ResourceManager.GetString("SecureSignature_WorkflowDomainUserRequired_Details", resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        public static string SelectAChallengeQuestion {
            get {
                return ResourceManager.GetString("SelectAChallengeQuestion", resourceCulture);
            }
        }
        
        public static string SelectAChallengeQuestionLabel {
            get {
                return ResourceManager.GetString("SelectAChallengeQuestionLabel", resourceCulture);
            }
        }
        
        public static string SelectAppsText1 {
            get {
                return ResourceManager.GetString("SelectAppsText1", resourceCulture);
            }
        }
        
        public static string SelectAppsText2 {
            get {
                return ResourceManager.GetString("SelectAppsText2", resourceCulture);
            }
        }
        
        public static string SelectDateLabel {
            get {
                return ResourceManager.GetString("SelectDateLabel", resourceCulture);
            }
        }
        
        public static string SelectDateTimeLabel {
            get {
                return ResourceManager.GetString("SelectDateTimeLabel", resourceCulture);
            }
        }
        
        public static string SelectFromMediaManager {
            get {
                return ResourceManager.GetString("SelectFromMediaManager", resourceCulture);
            }
        }
        
        public static string SelectOptions {
            get {
                return ResourceManager.GetString("SelectOptions", resourceCulture);
            }
        }
        
        public static string SelectTheCompanyYouWork {
            get {
                return ResourceManager.GetString("SelectTheCompanyYouWork", resourceCulture);
            }
        }
        
        public static string SelectTimeLabel {
            get {
                return ResourceManager.GetString("SelectTimeLabel", resourceCulture);
            }
        }
        
        public static string SelfNavigation_Warning {
            get {
                return ResourceManager.GetString("SelfNavigation_Warning", resourceCulture);
            }
        }
        
        public static string SendCodeFailedErrorCaption {
            get {
                return ResourceManager.GetString("SendCodeFailedErrorCaption", resourceCulture);
            }
        }
        
        public static string SendEmail {
            get {
                return ResourceManager.GetString("SendEmail", resourceCulture);
            }
        }
        
        public static string SentiveDocumentLink {
            get {
                return ResourceManager.GetString("SentiveDocumentLink", resourceCulture);
            }
        }
        
        public static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }
        
        public static string SessionTimeoutWarning {
            get {
                return ResourceManager.GetString("SessionTimeoutWarning", resourceCulture);
            }
        }
        
        public static string Share_WorkflowExceptionStepLabel {
            get {
                return ResourceManager.GetString("Share_WorkflowExceptionStepLabel", resourceCulture);
            }
        }
        
        public static string ShareAppLicenseMissingCaption {
            get {
                return ResourceManager.GetString("ShareAppLicenseMissingCaption", resourceCulture);
            }
        }
        
        public static string ShareAppLicenseMissingDetailFormat {
            get {
                return ResourceManager.GetString("ShareAppLicenseMissingDetailFormat", resourceCulture);
            }
        }
        
        public static string ShareCartLowerCase {
            get {
                return ResourceManager.GetString("ShareCartLowerCase", resourceCulture);
            }
        }
    }
}
