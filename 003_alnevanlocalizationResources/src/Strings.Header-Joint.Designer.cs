namespace alnevan.localization.Resources {
    public partial class Strings {
        
        public static string Header_ShowCalculations {
            get {
                return ResourceManager.GetString("Header_ShowCalculations", resourceCulture);
            }
        }
        
        public static string Header_Type {
            get {
                return ResourceManager.GetString("Header_Type", resourceCulture);
            }
        }
        
        public static string Header_Width {
            get {
                return ResourceManager.GetString("Header_Width", resourceCulture);
            }
        }
        
        public static string HeadquarteredIn {
            get {
                return ResourceManager.GetString("HeadquarteredIn", resourceCulture);
            }
        }
        
        public static string HistoryOnBehalfOf {
            get {
                return ResourceManager.GetString("HistoryOnBehalfOf", resourceCulture);
            }
        }
        
        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        public static string HomeIndexHeader1V2 {
            get {
                return ResourceManager.GetString("HomeIndexHeader1V2", resourceCulture);
            }
        }
        
        public static string HomeIndexHeader2V3 {
            get {
                return ResourceManager.GetString("HomeIndexHeader2V3", resourceCulture);
            }
        }
        
        public static string HomeIndexHeader3V3 {
            get {
                return ResourceManager.GetString("HomeIndexHeader3V3", resourceCulture);
            }
        }
        
        public static string HomeIndexSlide1V3 {
            get {
                return ResourceManager.GetString("HomeIndexSlide1V3", resourceCulture);
            }
        }
        
        public static string HomeIndexSlide2V3 {
            get {
                return ResourceManager.GetString("HomeIndexSlide2V3", resourceCulture);
            }
        }
        
        public static string HomeIndexSlide3V4 {
            get {
                return ResourceManager.GetString("HomeIndexSlide3V4", resourceCulture);
            }
        }
        
        public static string HomeIndexSlide4V3 {
            get {
                return ResourceManager.GetString("HomeIndexSlide4V3", resourceCulture);
            }
        }
        
        public static string HomeIndexSlide5 {
            get {
                return ResourceManager.GetString("HomeIndexSlide5", resourceCulture);
            }
        }
        
        public static string HomeMobileTitle {
            get {
                return ResourceManager.GetString("HomeMobileTitle", resourceCulture);
            }
        }
        
        public static string HomePage {
            get {
                return ResourceManager.GetString("HomePage", resourceCulture);
            }
        }
        
        public static string HomePageBox1Heading {
            get {
                return ResourceManager.GetString("HomePageBox1Heading", resourceCulture);
            }
        }
        
        public static string HomePageBox1Part1 {
            get {
                return ResourceManager.GetString("HomePageBox1Part1", resourceCulture);
            }
        }
        
        public static string HomePageBox2Heading {
            get {
                return ResourceManager.GetString("HomePageBox2Heading", resourceCulture);
            }
        }
        
        public static string HomePageBox2Part1 {
            get {
                return ResourceManager.GetString("HomePageBox2Part1", resourceCulture);
            }
        }
        
        public static string HomePageBox3Heading {
            get {
                return ResourceManager.GetString("HomePageBox3Heading", resourceCulture);
            }
        }
        
        public static string HomePageBox3Part1 {
            get {
                return ResourceManager.GetString("HomePageBox3Part1", resourceCulture);
            }
        }
        
        public static string HomePageTitle {
            get {
                return ResourceManager.GetString("HomePageTitle", resourceCulture);
            }
        }
        
        public static string HostApplyingUpdates {
            get {
                return ResourceManager.GetString("HostApplyingUpdates", resourceCulture);
            }
        }
        
        public static string HostCheckingForUpdates {
            get {
                return ResourceManager.GetString("HostCheckingForUpdates", resourceCulture);
            }
        }
        
        public static string HostDownloadingUpdates {
            get {
                return ResourceManager.GetString("HostDownloadingUpdates", resourceCulture);
            }
        }
        
        public static string HostRestartRequiredCaption {
            get {
                return ResourceManager.GetString("HostRestartRequiredCaption", resourceCulture);
            }
        }
        
        public static string HostRestartRequiredDetail {
            get {
                return ResourceManager.GetString("HostRestartRequiredDetail", resourceCulture);
            }
        }
        
        public static string HostUpdateRequired {
            get {
                return ResourceManager.GetString("HostUpdateRequired", resourceCulture);
            }
        }
        
        public static string HostUpdatesApplied {
            get {
                return ResourceManager.GetString("HostUpdatesApplied", resourceCulture);
            }
        }
        
        public static string IAgreeToApplicationAgreement {
            get {
                return ResourceManager.GetString("IAgreeToApplicationAgreement", resourceCulture);
            }
        }
        
        public static string IdleExpireWarning {
            get {
                return ResourceManager.GetString("IdleExpireWarning", resourceCulture);
            }
        }
        
        public static string IdleLockWarning {
            get {
                return ResourceManager.GetString("IdleLockWarning", resourceCulture);
            }
        }
        
        public static string ImageDownloadError {
            get {
                return ResourceManager.GetString("ImageDownloadError", resourceCulture);
            }
        }
        
        public static string ImportStatus_Calculating {
            get {
                return ResourceManager.GetString("ImportStatus_Calculating", resourceCulture);
            }
        }
        
        public static string ImportStatus_Done {
            get {
                return ResourceManager.GetString("ImportStatus_Done", resourceCulture);
            }
        }
        
        public static string ImportStatus_Initializing {
            get {
                return ResourceManager.GetString("ImportStatus_Initializing", resourceCulture);
            }
        }
        
        public static string ImportStatus_Processing {
            get {
                return ResourceManager.GetString("ImportStatus_Processing", resourceCulture);
            }
        }
        
        public static string Industries {
            get {
                return ResourceManager.GetString("Industries", resourceCulture);
            }
        }
        
        public static string IndustriesGCsFrameText {
            get {
                return ResourceManager.GetString("IndustriesGCsFrameText", resourceCulture);
            }
        }
        
        public static string IndustriesHeader {
            get {
                return ResourceManager.GetString("IndustriesHeader", resourceCulture);
            }
        }
        
        public static string IndustriesLink1 {
            get {
                return ResourceManager.GetString("IndustriesLink1", resourceCulture);
            }
        }
        
        public static string IndustriesLink2 {
            get {
                return ResourceManager.GetString("IndustriesLink2", resourceCulture);
            }
        }
        
        public static string IndustriesLink3 {
            get {
                return ResourceManager.GetString("IndustriesLink3", resourceCulture);
            }
        }
        
        public static string IndustriesLink4 {
            get {
                return ResourceManager.GetString("IndustriesLink4", resourceCulture);
            }
        }
        
        public static string IndustriesLink5 {
            get {
                return ResourceManager.GetString("IndustriesLink5", resourceCulture);
            }
        }
        
        public static string IndustriesLink6 {
            get {
                return ResourceManager.GetString("IndustriesLink6", resourceCulture);
            }
        }
        
        public static string IndustriesMobileCommercial {
            get {
                return ResourceManager.GetString("IndustriesMobileCommercial", resourceCulture);
            }
        }
        
        public static string IndustriesMobileCommercialDetail {
            get {
                return ResourceManager.GetString("IndustriesMobileCommercialDetail", resourceCulture);
            }
        }
        
        public static string IndustriesMobileEPCM {
            get {
                return ResourceManager.GetString("IndustriesMobileEPCM", resourceCulture);
            }
        }
        
        public static string IndustriesMobileEPCMDetail {
            get {
                return ResourceManager.GetString("IndustriesMobileEPCMDetail", resourceCulture);
            }
        }
        
        public static string IndustriesMobileGovernment {
            get {
                return ResourceManager.GetString("IndustriesMobileGovernment", resourceCulture);
            }
        }
        
        public static string IndustriesMobileGovernmentDetail {
            get {
                return ResourceManager.GetString("IndustriesMobileGovernmentDetail", resourceCulture);
            }
        }
        
        public static string IndustriesMobileHeader {
            get {
                return ResourceManager.GetString("IndustriesMobileHeader", resourceCulture);
            }
        }
        
        public static string IndustriesMobileHomeDetails {
            get {
                return ResourceManager.GetString("IndustriesMobileHomeDetails", resourceCulture);
            }
        }
        
        public static string IndustriesMobileProfessionalServices {
            get {
                return ResourceManager.GetString("IndustriesMobileProfessionalServices", resourceCulture);
            }
        }
        
        public static string IndustriesMobileProfessionalServicesDetail {
            get {
                return ResourceManager.GetString("IndustriesMobileProfessionalServicesDetail", resourceCulture);
            }
        }
        
        public static string IndustriesMobileTransportation {
            get {
                return ResourceManager.GetString("IndustriesMobileTransportation", resourceCulture);
            }
        }
        
        public static string IndustriesMobileTransportationDetail {
            get {
                return ResourceManager.GetString("IndustriesMobileTransportationDetail", resourceCulture);
            }
        }
        
        public static string IndustriesPart1 {
            get {
                return ResourceManager.GetString("IndustriesPart1", resourceCulture);
            }
        }
        
        public static string IndustriesRolesSubSubCtaGroup {
            get {
                return ResourceManager.GetString("IndustriesRolesSubSubCtaGroup", resourceCulture);
            }
        }
        
        public static string Industry {
            get {
                return ResourceManager.GetString("Industry", resourceCulture);
            }
        }
        
        public static string IndustryRoleArchitect {
            get {
                return ResourceManager.GetString("IndustryRoleArchitect", resourceCulture);
            }
        }
        
        public static string IndustryRoleConsultant {
            get {
                return ResourceManager.GetString("IndustryRoleConsultant", resourceCulture);
            }
        }
        
        public static string IndustryRoleGeneralContractor {
            get {
                return ResourceManager.GetString("IndustryRoleGeneralContractor", resourceCulture);
            }
        }
        
        public static string IndustryRoleOther {
            get {
                return ResourceManager.GetString("IndustryRoleOther", resourceCulture);
            }
        }
        
        public static string IndustryRoleOwner {
            get {
                return ResourceManager.GetString("IndustryRoleOwner", resourceCulture);
            }
        }
        
        public static string IndustryRoleTradeContractor {
            get {
                return ResourceManager.GetString("IndustryRoleTradeContractor", resourceCulture);
            }
        }
        
        public static string InAlnevanLabel {
            get {
                return ResourceManager.GetString("InAlnevanLabel", resourceCulture);
            }
        }
        
        public static string Insert {
            get {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }
        
        public static string InternetExplorer {
            get {
                return ResourceManager.GetString("InternetExplorer", resourceCulture);
            }
        }
        
        public static string InvalidCompanyName {
            get {
                return ResourceManager.GetString("InvalidCompanyName", resourceCulture);
            }
        }
        
        public static string InvalidDomain {
            get {
                return ResourceManager.GetString("InvalidDomain", resourceCulture);
            }
        }
        
        public static string InvalidPINCaption {
            get {
                return ResourceManager.GetString("InvalidPINCaption", resourceCulture);
            }
        }
        
        public static string InvalidPINDetail {
            get {
                return ResourceManager.GetString("InvalidPINDetail", resourceCulture);
            }
        }
        
        public static string InvalidPINMatchDetail {
            get {
                return ResourceManager.GetString("InvalidPINMatchDetail", resourceCulture);
            }
        }
        
        public static string InvalidProductionAccess {
            get {
                return ResourceManager.GetString("InvalidProductionAccess", resourceCulture);
            }
        }
        
        public static string InvalidPromotionCode {
            get {
                return ResourceManager.GetString("InvalidPromotionCode", resourceCulture);
            }
        }
        
        public static string InvestigateAndLearn {
            get {
                return ResourceManager.GetString("InvestigateAndLearn", resourceCulture);
            }
        }
        
        public static string Invitation_AccountCreated {
            get {
                return ResourceManager.GetString("Invitation_AccountCreated", resourceCulture);
            }
        }
        
        public static string Invitation_AccountDetailsPage {
            get {
                return ResourceManager.GetString("Invitation_AccountDetailsPage", resourceCulture);
            }
        }
        
        public static string Invitation_ActivatingProfile {
            get {
                return ResourceManager.GetString("Invitation_ActivatingProfile", resourceCulture);
            }
        }
        
        public static string Invitation_ActivationFailedDetail {
            get {
                return ResourceManager.GetString("Invitation_ActivationFailedDetail", resourceCulture);
            }
        }
        
        public static string Invitation_ActivationFailedTitle {
            get {
                return ResourceManager.GetString("Invitation_ActivationFailedTitle", resourceCulture);
            }
        }
        
        public static string Invitation_AddedToProjectDirectory {
            get {
                return ResourceManager.GetString("Invitation_AddedToProjectDirectory", resourceCulture);
            }
        }
        
        public static string Invitation_AddingToProjectDirectory {
            get {
                return ResourceManager.GetString("Invitation_AddingToProjectDirectory", resourceCulture);
            }
        }
        
        public static string Invitation_AddingUsers {
            get {
                return ResourceManager.GetString("Invitation_AddingUsers", resourceCulture);
            }
        }
        
        public static string Invitation_Additional_Information {
            get {
                return ResourceManager.GetString("Invitation_Additional_Information", resourceCulture);
            }
        }
        
        public static string Invitation_AdditionalFiles {
            get {
                return ResourceManager.GetString("Invitation_AdditionalFiles", resourceCulture);
            }
        }
        
        public static string Invitation_AdditionalLicense_Name {
            get {
                return ResourceManager.GetString("Invitation_AdditionalLicense_Name", resourceCulture);
            }
        }
        
        public static string Invitation_AdditionInfo {
            get {
                return ResourceManager.GetString("Invitation_AdditionInfo", resourceCulture);
            }
        }
        
        public static string Invitation_Administrators {
            get {
                return ResourceManager.GetString("Invitation_Administrators", resourceCulture);
            }
        }
        
        public static string Invitation_AllGroups {
            get {
                return ResourceManager.GetString("Invitation_AllGroups", resourceCulture);
            }
        }
        
        public static string Invitation_AlreadyProcessed {
            get {
                return ResourceManager.GetString("Invitation_AlreadyProcessed", resourceCulture);
            }
        }
        
        public static string Invitation_AppsInstalled {
            get {
                return ResourceManager.GetString("Invitation_AppsInstalled", resourceCulture);
            }
        }
        
        public static string Invitation_Cancelled {
            get {
                return ResourceManager.GetString("Invitation_Cancelled", resourceCulture);
            }
        }
        
        public static string Invitation_CanNotComplete {
            get {
                return ResourceManager.GetString("Invitation_CanNotComplete", resourceCulture);
            }
        }
        
        public static string Invitation_CanNotUpdate {
            get {
                return ResourceManager.GetString("Invitation_CanNotUpdate", resourceCulture);
            }
        }
        
        public static string Invitation_CheckoutInformation {
            get {
                return ResourceManager.GetString("Invitation_CheckoutInformation", resourceCulture);
            }
        }
        
        public static string Invitation_CheckoutPage {
            get {
                return ResourceManager.GetString("Invitation_CheckoutPage", resourceCulture);
            }
        }
        
        public static string Invitation_CommunityUser_AdditionInfo {
            get {
                return ResourceManager.GetString("Invitation_CommunityUser_AdditionInfo", resourceCulture);
            }
        }
        
        public static string Invitation_CommunityUser_Administrators {
            get {
                return ResourceManager.GetString("Invitation_CommunityUser_Administrators", resourceCulture);
            }
        }
        
        public static string Invitation_CommunityUser_Success_Subject {
            get {
                return ResourceManager.GetString("Invitation_CommunityUser_Success_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_CommunityUser_Welcome {
            get {
                return ResourceManager.GetString("Invitation_CommunityUser_Welcome", resourceCulture);
            }
        }
        
        public static string Invitation_Completed {
            get {
                return ResourceManager.GetString("Invitation_Completed", resourceCulture);
            }
        }
        
        public static string Invitation_CompletedPayLater {
            get {
                return ResourceManager.GetString("Invitation_CompletedPayLater", resourceCulture);
            }
        }
        
        public static string Invitation_Confirm {
            get {
                return ResourceManager.GetString("Invitation_Confirm", resourceCulture);
            }
        }
        
        public static string Invitation_ConfirmProfileRequest {
            get {
                return ResourceManager.GetString("Invitation_ConfirmProfileRequest", resourceCulture);
            }
        }
        
        public static string Invitation_CreatingAccount {
            get {
                return ResourceManager.GetString("Invitation_CreatingAccount", resourceCulture);
            }
        }
        
        public static string Invitation_CreatingProject {
            get {
                return ResourceManager.GetString("Invitation_CreatingProject", resourceCulture);
            }
        }
        
        public static string Invitation_DefaultGroup_Name {
            get {
                return ResourceManager.GetString("Invitation_DefaultGroup_Name", resourceCulture);
            }
        }
        
        public static string Invitation_DomainAdmin_Success_Subject {
            get {
                return ResourceManager.GetString("Invitation_DomainAdmin_Success_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_DomainUser_Success_Subject {
            get {
                return ResourceManager.GetString("Invitation_DomainUser_Success_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_DomainUserDeactivated {
            get {
                return ResourceManager.GetString("Invitation_DomainUserDeactivated", resourceCulture);
            }
        }
        
        public static string Invitation_DuplicateDomainModalText {
            get {
                return ResourceManager.GetString("Invitation_DuplicateDomainModalText", resourceCulture);
            }
        }
        
        public static string Invitation_DuplicateDomainModalTitle {
            get {
                return ResourceManager.GetString("Invitation_DuplicateDomainModalTitle", resourceCulture);
            }
        }
        
        public static string Invitation_Failed {
            get {
                return ResourceManager.GetString("Invitation_Failed", resourceCulture);
            }
        }
        
        public static string Invitation_FailedPayment {
            get {
                return ResourceManager.GetString("Invitation_FailedPayment", resourceCulture);
            }
        }
        
        public static string Invitation_FilesAvailableForDownload {
            get {
                return ResourceManager.GetString("Invitation_FilesAvailableForDownload", resourceCulture);
            }
        }
        
        public static string Invitation_FindingAccount {
            get {
                return ResourceManager.GetString("Invitation_FindingAccount", resourceCulture);
            }
        }
        
        public static string Invitation_FollowingProfileAddedAfter {
            get {
                return ResourceManager.GetString("Invitation_FollowingProfileAddedAfter", resourceCulture);
            }
        }
        
        public static string Invitation_FollowingProfileAddedBefore {
            get {
                return ResourceManager.GetString("Invitation_FollowingProfileAddedBefore", resourceCulture);
            }
        }
        
        public static string Invitation_ForeignCreditCardMessage {
            get {
                return ResourceManager.GetString("Invitation_ForeignCreditCardMessage", resourceCulture);
            }
        }
        
        public static string Invitation_InstallAppsApproval_Accepted_Body {
            get {
                return ResourceManager.GetString("Invitation_InstallAppsApproval_Accepted_Body", resourceCulture);
            }
        }
        
        public static string Invitation_InstallAppsApproval_Accepted_Subject {
            get {
                return ResourceManager.GetString("Invitation_InstallAppsApproval_Accepted_Subject", resourceCulture);
            }
        }

        public static string Invitation_InstallAppsApproval_Declined_Body {
            get {
                return ResourceManager.GetString("Invitation_InstallAppsApproval_Declined_Body", resourceCulture);
            }
        }
        
        public static string Invitation_InstallAppsApproval_Declined_Subject {
            get {
                return ResourceManager.GetString("Invitation_InstallAppsApproval_Declined_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_InstallAppsApproval_Pending_Body {
            get {
                return ResourceManager.GetString("Invitation_InstallAppsApproval_Pending_Body", resourceCulture);
            }
        }
        
        public static string Invitation_InstallAppsApproval_Pending_Subject {
            get {
                return ResourceManager.GetString("Invitation_InstallAppsApproval_Pending_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_InstallingApps {
            get {
                return ResourceManager.GetString("Invitation_InstallingApps", resourceCulture);
            }
        }
        
        public static string Invitation_InvalidCreditCardNumber {
            get {
                return ResourceManager.GetString("Invitation_InvalidCreditCardNumber", resourceCulture);
            }
        }
        
        public static string Invitation_InvalidCVCNumber {
            get {
                return ResourceManager.GetString("Invitation_InvalidCVCNumber", resourceCulture);
            }
        }
        
        public static string Invitation_InvalidExpirationDate {
            get {
                return ResourceManager.GetString("Invitation_InvalidExpirationDate", resourceCulture);
            }
        }
        
        public static string Invitation_InvalidExpirationMonth {
            get {
                return ResourceManager.GetString("Invitation_InvalidExpirationMonth", resourceCulture);
            }
        }
        
        public static string Invitation_InvalidExpirationYear {
            get {
                return ResourceManager.GetString("Invitation_InvalidExpirationYear", resourceCulture);
            }
        }
        
        public static string Invitation_JoinApproval_Accepted_Body {
            get {
                return ResourceManager.GetString("Invitation_JoinApproval_Accepted_Body", resourceCulture);
            }
        }
        
        public static string Invitation_JoinApproval_Accepted_Subject {
            get {
                return ResourceManager.GetString("Invitation_JoinApproval_Accepted_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_JoinApproval_Declined_Body {
            get {
                return ResourceManager.GetString("Invitation_JoinApproval_Declined_Body", resourceCulture);
            }
        }
        
        public static string Invitation_JoinApproval_Declined_Subject {
            get {
                return ResourceManager.GetString("Invitation_JoinApproval_Declined_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_JoinApproval_Pending_Body {
            get {
                return ResourceManager.GetString("Invitation_JoinApproval_Pending_Body", resourceCulture);
            }
        }
        
        public static string Invitation_JoinApproval_Pending_Subject {
            get {
                return ResourceManager.GetString("Invitation_JoinApproval_Pending_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_KeyNotFound {
            get {
                return ResourceManager.GetString("Invitation_KeyNotFound", resourceCulture);
            }
        }
        
        public static string Invitation_LicensesAlreadyPurchased {
            get {
                return ResourceManager.GetString("Invitation_LicensesAlreadyPurchased", resourceCulture);
            }
        }
        
        public static string Invitation_NotAddedToProjectDirectory {
            get {
                return ResourceManager.GetString("Invitation_NotAddedToProjectDirectory", resourceCulture);
            }
        }
        
        public static string Invitation_Package {
            get {
                return ResourceManager.GetString("Invitation_Package", resourceCulture);
            }
        }
        
        public static string Invitation_PasswordPolicyModalTitle {
            get {
                return ResourceManager.GetString("Invitation_PasswordPolicyModalTitle", resourceCulture);
            }
        }
        
        public static string Invitation_PasswordPolicyNotMet {
            get {
                return ResourceManager.GetString("Invitation_PasswordPolicyNotMet", resourceCulture);
            }
        }
        
        public static string Invitation_PasswordsDoNotMatch {
            get {
                return ResourceManager.GetString("Invitation_PasswordsDoNotMatch", resourceCulture);
            }
        }
        
        public static string Invitation_PaymentComplete {
            get {
                return ResourceManager.GetString("Invitation_PaymentComplete", resourceCulture);
            }
        }
        
        public static string Invitation_PaymentFailed {
            get {
                return ResourceManager.GetString("Invitation_PaymentFailed", resourceCulture);
            }
        }
        
        public static string Invitation_PaymentHoldDetail {
            get {
                return ResourceManager.GetString("Invitation_PaymentHoldDetail", resourceCulture);
            }
        }
        
        public static string Invitation_PaymentHoldTitle {
            get {
                return ResourceManager.GetString("Invitation_PaymentHoldTitle", resourceCulture);
            }
        }
        
        public static string Invitation_PaymentInformation {
            get {
                return ResourceManager.GetString("Invitation_PaymentInformation", resourceCulture);
            }
        }
        
        public static string Invitation_PaymentProcessingProblem {
            get {
                return ResourceManager.GetString("Invitation_PaymentProcessingProblem", resourceCulture);
            }
        }
        
        public static string Invitation_PaymentRequested {
            get {
                return ResourceManager.GetString("Invitation_PaymentRequested", resourceCulture);
            }
        }
        
        public static string Invitation_PaymentRequestedDetails {
            get {
                return ResourceManager.GetString("Invitation_PaymentRequestedDetails", resourceCulture);
            }
        }
        
        public static string Invitation_PendingInstallAppsApproval {
            get {
                return ResourceManager.GetString("Invitation_PendingInstallAppsApproval", resourceCulture);
            }
        }
        
        public static string Invitation_PendingJoinApproval {
            get {
                return ResourceManager.GetString("Invitation_PendingJoinApproval", resourceCulture);
            }
        }
        
        public static string Invitation_Processing {
            get {
                return ResourceManager.GetString("Invitation_Processing", resourceCulture);
            }
        }
        
        public static string Invitation_ProcessingError {
            get {
                return ResourceManager.GetString("Invitation_ProcessingError", resourceCulture);
            }
        }
        
        public static string Invitation_ProcessingHubEvent {
            get {
                return ResourceManager.GetString("Invitation_ProcessingHubEvent", resourceCulture);
            }
        }
        
        public static string Invitation_ProcessingPayment {
            get {
                return ResourceManager.GetString("Invitation_ProcessingPayment", resourceCulture);
            }
        }
        
        public static string Invitation_ProgressHeader {
            get {
                return ResourceManager.GetString("Invitation_ProgressHeader", resourceCulture);
            }
        }
        
        public static string Invitation_ProjectCreated {
            get {
                return ResourceManager.GetString("Invitation_ProjectCreated", resourceCulture);
            }
        }
        
        public static string Invitation_PurchaseLater {
            get {
                return ResourceManager.GetString("Invitation_PurchaseLater", resourceCulture);
            }
        }
        
        public static string Invitation_PurchaseLaterSection {
            get {
                return ResourceManager.GetString("Invitation_PurchaseLaterSection", resourceCulture);
            }
        }
        
        public static string Invitation_PurchaseNow {
            get {
                return ResourceManager.GetString("Invitation_PurchaseNow", resourceCulture);
            }
        }
        
        public static string Invitation_Register {
            get {
                return ResourceManager.GetString("Invitation_Register", resourceCulture);
            }
        }
        
        public static string Invitation_RequestInformation {
            get {
                return ResourceManager.GetString("Invitation_RequestInformation", resourceCulture);
            }
        }
        
        public static string Invitation_ResendLinkBody {
            get {
                return ResourceManager.GetString("Invitation_ResendLinkBody", resourceCulture);
            }
        }
        
        public static string Invitation_ResendLinkSubject {
            get {
                return ResourceManager.GetString("Invitation_ResendLinkSubject", resourceCulture);
            }
        }
        
        public static string Invitation_SearchCompanies {
            get {
                return ResourceManager.GetString("Invitation_SearchCompanies", resourceCulture);
            }
        }
        
        public static string Invitation_SharedApp_AppList {
            get {
                return ResourceManager.GetString("Invitation_SharedApp_AppList", resourceCulture);
            }
        }
        
        public static string Invitation_SharedApp_AppName {
            get {
                return ResourceManager.GetString("Invitation_SharedApp_AppName", resourceCulture);
            }
        }
        
        public static string Invitation_SharedApp_Duplicate {
            get {
                return ResourceManager.GetString("Invitation_SharedApp_Duplicate", resourceCulture);
            }
        }
        
        public static string Invitation_SharedApp_Folder {
            get {
                return ResourceManager.GetString("Invitation_SharedApp_Folder", resourceCulture);
            }
        }
        
        public static string Invitation_SharedApp_FolderAlreadyShared {
            get {
                return ResourceManager.GetString("Invitation_SharedApp_FolderAlreadyShared", resourceCulture);
            }
        }
        
        public static string Invitation_SharedApp_PermissionLevel {
            get {
                return ResourceManager.GetString("Invitation_SharedApp_PermissionLevel", resourceCulture);
            }
        }
        
        public static string Invitation_SimulateAuthorization {
            get {
                return ResourceManager.GetString("Invitation_SimulateAuthorization", resourceCulture);
            }
        }
        
        public static string Invitation_Starting {
            get {
                return ResourceManager.GetString("Invitation_Starting", resourceCulture);
            }
        }
        
        public static string Invitation_Subject {
            get {
                return ResourceManager.GetString("Invitation_Subject", resourceCulture);
            }
        }
        
        public static string Invitation_Submit {
            get {
                return ResourceManager.GetString("Invitation_Submit", resourceCulture);
            }
        }
        
        public static string Invitation_SubmitOrder {
            get {
                return ResourceManager.GetString("Invitation_SubmitOrder", resourceCulture);
            }
        }
        
        public static string Invitation_TrialPurchaseMessage {
            get {
                return ResourceManager.GetString("Invitation_TrialPurchaseMessage", resourceCulture);
            }
        }
        
        public static string Invitation_UserNotAdded {
            get {
                return ResourceManager.GetString("Invitation_UserNotAdded", resourceCulture);
            }
        }
        
        public static string Invitation_UsersAdded {
            get {
                return ResourceManager.GetString("Invitation_UsersAdded", resourceCulture);
            }
        }
        
        public static string Invitation_Welcome {
            get {
                return ResourceManager.GetString("Invitation_Welcome", resourceCulture);
            }
        }
        
        public static string Invitation_WhatsNext {
            get {
                return ResourceManager.GetString("Invitation_WhatsNext", resourceCulture);
            }
        }
        
        public static string Invitee_Account_Registered_Body {
            get {
                return ResourceManager.GetString("Invitee_Account_Registered_Body", resourceCulture);
            }
        }
        
        public static string Invitee_Account_Registered_Subject {
            get {
                return ResourceManager.GetString("Invitee_Account_Registered_Subject", resourceCulture);
            }
        }
        
        public static string InviteTemplateAlnevan {
            get {
                return ResourceManager.GetString("InviteTemplateAlnevan", resourceCulture);
            }
        }
        
        public static string InviteTemplateSDS {
            get {
                return ResourceManager.GetString("InviteTemplateSDS", resourceCulture);
            }
        }
        
        public static string InviteToAlnevan_InternalUser {
            get {
                return ResourceManager.GetString("InviteToAlnevan_InternalUser", resourceCulture);
            }
        }
        
        public static string InviteToAlnevan_MissingTemplate {
            get {
                return ResourceManager.GetString("InviteToAlnevan_MissingTemplate", resourceCulture);
            }
        }
        
        public static string InviteToAlnevan_MissingTemplateTitle {
            get {
                return ResourceManager.GetString("InviteToAlnevan_MissingTemplateTitle", resourceCulture);
            }
        }
        
        public static string InviteToAlnevan_ValidationErrorTitle {
            get {
                return ResourceManager.GetString("InviteToAlnevan_ValidationErrorTitle", resourceCulture);
            }
        }
        
        public static string Invoice {
            get {
                return ResourceManager.GetString("Invoice", resourceCulture);
            }
        }
        
        public static string IsNotAAlnevanUser {
            get {
                return ResourceManager.GetString("IsNotAAlnevanUser", resourceCulture);
            }
        }
        
        public static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        public static string ItemsLowCase {
            get {
                return ResourceManager.GetString("ItemsLowCase", resourceCulture);
            }
        }
        
        public static string JoinDomainApprovalRequired {
            get {
                return ResourceManager.GetString("JoinDomainApprovalRequired", resourceCulture);
            }
        }
        
        public static string JoinNow {
            get {
                return ResourceManager.GetString("JoinNow", resourceCulture);
            }
        }
        
        public static string JoinNowFailed {
            get {
                return ResourceManager.GetString("JoinNowFailed", resourceCulture);
            }
        }
        
        public static string JoinNowHeading {
            get {
                return ResourceManager.GetString("JoinNowHeading", resourceCulture);
            }
        }
        
        public static string JoinNowLowerCaseV2 {
            get {
                return ResourceManager.GetString("JoinNowLowerCaseV2", resourceCulture);
            }
        }
        
        public static string JoinNowPart1 {
            get {
                return ResourceManager.GetString("JoinNowPart1", resourceCulture);
            }
        }
        
        public static string JoinTheCommunity {
            get {
                return ResourceManager.GetString("JoinTheCommunity", resourceCulture);
            }
        }
        
        public static string JointVenturePart1 {
            get {
                return ResourceManager.GetString("JointVenturePart1", resourceCulture);
            }
        }
        
        public static string JointVentureTitle {
            get {
                return ResourceManager.GetString("JointVentureTitle", resourceCulture);
            }
        }
    }
}
