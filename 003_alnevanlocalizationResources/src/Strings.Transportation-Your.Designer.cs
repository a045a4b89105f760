namespace alnevan.localization.Resources {
    using System;
    
    public partial class Strings {

        public static string TransportationTitle {
            get {
                return ResourceManager.GetString("TransportationTitle", resourceCulture);
            }
        }
        
        public static string TransportationTypes {
            get {
                return ResourceManager.GetString("TransportationTypes", resourceCulture);
            }
        }
        
        public static string TransportationWatchVideoPart1 {
            get {
                return ResourceManager.GetString("TransportationWatchVideoPart1", resourceCulture);
            }
        }
        
        public static string TypicalStarterPart1V2 {
            get {
                return ResourceManager.GetString("TypicalStarterPart1V2", resourceCulture);
            }
        }
        
        public static string TypicalStarterPart2V2 {
            get {
                return ResourceManager.GetString("TypicalStarterPart2V2", resourceCulture);
            }
        }
        
        public static string TypicalStarterPart3V2 {
            get {
                return ResourceManager.GetString("TypicalStarterPart3V2", resourceCulture);
            }
        }
        
        public static string TypicalStarterPart4V2 {
            get {
                return ResourceManager.GetString("TypicalStarterPart4V2", resourceCulture);
            }
        }
        
        public static string TypicalStarterTitle {
            get {
                return ResourceManager.GetString("TypicalStarterTitle", resourceCulture);
            }
        }
        
        public static string Unassigned {
            get {
                return ResourceManager.GetString("Unassigned", resourceCulture);
            }
        }
        
        public static string UnknownRegistrationResponse {
            get {
                return ResourceManager.GetString("UnknownRegistrationResponse", resourceCulture);
            }
        }
        
        public static string UnsavedChangesCaption {
            get {
                return ResourceManager.GetString("UnsavedChangesCaption", resourceCulture);
            }
        }
        
        public static string UnsavedChangesDetail {
            get {
                return ResourceManager.GetString("UnsavedChangesDetail", resourceCulture);
            }
        }
        
        public static string UnsupportedBrowser {
            get {
                return ResourceManager.GetString("UnsupportedBrowser", resourceCulture);
            }
        }
        
        public static string UnsupportedBrowserMessage {
            get {
                return ResourceManager.GetString("UnsupportedBrowserMessage", resourceCulture);
            }
        }
        
        public static string UnsupportedBrowserTitle {
            get {
                return ResourceManager.GetString("UnsupportedBrowserTitle", resourceCulture);
            }
        }
        
        public static string UnsupportedDevice {
            get {
                return ResourceManager.GetString("UnsupportedDevice", resourceCulture);
            }
        }
        
        public static string Untitled {
            get {
                return ResourceManager.GetString("Untitled", resourceCulture);
            }
        }
        
        public static string UpdateCurrencyFailedMessageBody {
            get {
                return ResourceManager.GetString("UpdateCurrencyFailedMessageBody", resourceCulture);
            }
        }
        
        public static string UpdateCurrencyFailedMessageSubject {
            get {
                return ResourceManager.GetString("UpdateCurrencyFailedMessageSubject", resourceCulture);
            }
        }
        
        public static string UpdateCurrencyMessageBody {
            get {
                return ResourceManager.GetString("UpdateCurrencyMessageBody", resourceCulture);
            }
        }
        
        public static string UpdateCurrencyMessageSubject {
            get {
                return ResourceManager.GetString("UpdateCurrencyMessageSubject", resourceCulture);
            }
        }
        
        public static string UpdateCurrencyRatesFailedMessageBody {
            get {
                return ResourceManager.GetString("UpdateCurrencyRatesFailedMessageBody", resourceCulture);
            }
        }
        
        public static string UpdateCurrencyRatesMessageBody {
            get {
                return ResourceManager.GetString("UpdateCurrencyRatesMessageBody", resourceCulture);
            }
        }
        
        public static string UpdateRequired {
            get {
                return ResourceManager.GetString("UpdateRequired", resourceCulture);
            }
        }
        
        public static string Upload {
            get {
                return ResourceManager.GetString("Upload", resourceCulture);
            }
        }
        
        public static string UploadCompleted {
            get {
                return ResourceManager.GetString("UploadCompleted", resourceCulture);
            }
        }
        
        public static string Uploaded {
            get {
                return ResourceManager.GetString("Uploaded", resourceCulture);
            }
        }
        
        public static string UploadingFiles {
            get {
                return ResourceManager.GetString("UploadingFiles", resourceCulture);
            }
        }
        
        public static string UploadingItem {
            get {
                return ResourceManager.GetString("UploadingItem", resourceCulture);
            }
        }
        
        public static string UploadingItems {
            get {
                return ResourceManager.GetString("UploadingItems", resourceCulture);
            }
        }
        
        public static string UploadLabel {
            get {
                return ResourceManager.GetString("UploadLabel", resourceCulture);
            }
        }
        
        public static string UploadLimit {
            get {
                return ResourceManager.GetString("UploadLimit", resourceCulture);
            }
        }
        
        public static string UploadSharedFile {
            get {
                return ResourceManager.GetString("UploadSharedFile", resourceCulture);
            }
        }
        
        public static string UserInactive {
            get {
                return ResourceManager.GetString("UserInactive", resourceCulture);
            }
        }
        
        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        public static string UserPref_AdvancedDisplay {
            get {
                return ResourceManager.GetString("UserPref_AdvancedDisplay", resourceCulture);
            }
        }
        
        public static string UserPref_ApproveContactRequests {
            get {
                return ResourceManager.GetString("UserPref_ApproveContactRequests", resourceCulture);
            }
        }
        
        public static string UserPref_AtAbout {
            get {
                return ResourceManager.GetString("UserPref_AtAbout", resourceCulture);
            }
        }
        
        public static string UserPref_DefaultLanguage {
            get {
                return ResourceManager.GetString("UserPref_DefaultLanguage", resourceCulture);
            }
        }
        
        public static string UserPref_DisableDetailViewPagination {
            get {
                return ResourceManager.GetString("UserPref_DisableDetailViewPagination", resourceCulture);
            }
        }
        
        public static string UserPref_DriveIntegration {
            get {
                return ResourceManager.GetString("UserPref_DriveIntegration", resourceCulture);
            }
        }
        
        public static string UserPref_EnableGoogleDriveUploads {
            get {
                return ResourceManager.GetString("UserPref_EnableGoogleDriveUploads", resourceCulture);
            }
        }
        
        public static string UserPref_FieldWireAPIKey {
            get {
                return ResourceManager.GetString("UserPref_FieldWireAPIKey", resourceCulture);
            }
        }
        
        public static string UserPref_Formatting {
            get {
                return ResourceManager.GetString("UserPref_Formatting", resourceCulture);
            }
        }
        
        public static string UserPref_ImportInboundEmail {
            get {
                return ResourceManager.GetString("UserPref_ImportInboundEmail", resourceCulture);
            }
        }
        
        public static string UserPref_MyTimeZone {
            get {
                return ResourceManager.GetString("UserPref_MyTimeZone", resourceCulture);
            }
        }
        
        public static string UserPref_On {
            get {
                return ResourceManager.GetString("UserPref_On", resourceCulture);
            }
        }
        
        public static string UserPref_PlanAPIKey {
            get {
                return ResourceManager.GetString("UserPref_PlanAPIKey", resourceCulture);
            }
        }
        
        public static string UserPref_SendCopiesOfMessageToEmail {
            get {
                return ResourceManager.GetString("UserPref_SendCopiesOfMessageToEmail", resourceCulture);
            }
        }
        
        public static string UserPref_SendImmediately {
            get {
                return ResourceManager.GetString("UserPref_SendImmediately", resourceCulture);
            }
        }
        
        public static string UserPref_SendSummaries {
            get {
                return ResourceManager.GetString("UserPref_SendSummaries", resourceCulture);
            }
        }
        
        public static string UserPref_SendSummaries_Disclaimer {
            get {
                return ResourceManager.GetString("UserPref_SendSummaries_Disclaimer", resourceCulture);
            }
        }
        
        public static string UserPref_SendSummariesWhenNoNewMessageOrOpenTasks {
            get {
                return ResourceManager.GetString("UserPref_SendSummariesWhenNoNewMessageOrOpenTasks", resourceCulture);
            }
        }
        
        public static string UserPref_ShowAccountDetailsInWindow {
            get {
                return ResourceManager.GetString("UserPref_ShowAccountDetailsInWindow", resourceCulture);
            }
        }
        
        public static string UserPref_StartupApps {
            get {
                return ResourceManager.GetString("UserPref_StartupApps", resourceCulture);
            }
        }
        
        public static string UserPrefs_StartupAppsCaveat {
            get {
                return ResourceManager.GetString("UserPrefs_StartupAppsCaveat", resourceCulture);
            }
        }
        
        public static string UsersOnboardingExcelTemplateMissingColumns {
            get {
                return ResourceManager.GetString("UsersOnboardingExcelTemplateMissingColumns", resourceCulture);
            }
        }
        
        public static string Validation_CreditCardExpired {
            get {
                return ResourceManager.GetString("Validation_CreditCardExpired", resourceCulture);
            }
        }
        
        public static string Validation_CvvFourDigits {
            get {
                return ResourceManager.GetString("Validation_CvvFourDigits", resourceCulture);
            }
        }
        
        public static string Validation_CvvThreeDigits {
            get {
                return ResourceManager.GetString("Validation_CvvThreeDigits", resourceCulture);
            }
        }
        
        public static string Validation_SelectExistingUser {
            get {
                return ResourceManager.GetString("Validation_SelectExistingUser", resourceCulture);
            }
        }
        
        public static string Validation_SelectLicense {
            get {
                return ResourceManager.GetString("Validation_SelectLicense", resourceCulture);
            }
        }
        
        public static string Validation_SelectPerson {
            get {
                return ResourceManager.GetString("Validation_SelectPerson", resourceCulture);
            }
        }
        
        public static string ValidationCompanyIdentifierInvalid {
            get {
                return ResourceManager.GetString("ValidationCompanyIdentifierInvalid", resourceCulture);
            }
        }
        
        public static string ValidationCompanyNameIsEmpty {
            get {
                return ResourceManager.GetString("ValidationCompanyNameIsEmpty", resourceCulture);
            }
        }
        
        public static string ValidationEmailMismatch {
            get {
                return ResourceManager.GetString("ValidationEmailMismatch", resourceCulture);
            }
        }
        
        public static string ValidationFilesCannotBeUpdated {
            get {
                return ResourceManager.GetString("ValidationFilesCannotBeUpdated", resourceCulture);
            }
        }
        
        public static string ValidationIdentifierRegex {
            get {
                return ResourceManager.GetString("ValidationIdentifierRegex", resourceCulture);
            }
        }
        
        public static string ValidationInvalid {
            get {
                return ResourceManager.GetString("ValidationInvalid", resourceCulture);
            }
        }
        
        public static string ValidationInvalidCaptchaGame {
            get {
                return ResourceManager.GetString("ValidationInvalidCaptchaGame", resourceCulture);
            }
        }
        
        public static string ValidationInvalidEmail {
            get {
                return ResourceManager.GetString("ValidationInvalidEmail", resourceCulture);
            }
        }
        
        public static string ValidationOutOfRange {
            get {
                return ResourceManager.GetString("ValidationOutOfRange", resourceCulture);
            }
        }
        
        public static string ValidationPasswordMismatch {
            get {
                return ResourceManager.GetString("ValidationPasswordMismatch", resourceCulture);
            }
        }
        
        public static string ValidationRequired {
            get {
                return ResourceManager.GetString("ValidationRequired", resourceCulture);
            }
        }
        
        public static string ValidationRequiredSimple {
            get {
                return ResourceManager.GetString("ValidationRequiredSimple", resourceCulture);
            }
        }
        
        public static string ValidationStateProvinceIsEmpty {
            get {
                return ResourceManager.GetString("ValidationStateProvinceIsEmpty", resourceCulture);
            }
        }
        
        public static string ValidationUnique {
            get {
                return ResourceManager.GetString("ValidationUnique", resourceCulture);
            }
        }
        
        public static string ValidationUserNameAlreadyRegistered {
            get {
                return ResourceManager.GetString("ValidationUserNameAlreadyRegistered", resourceCulture);
            }
        }
        
        public static string ValidationYouMustSelectAChallengeQuestion {
            get {
                return ResourceManager.GetString("ValidationYouMustSelectAChallengeQuestion", resourceCulture);
            }
        }
        
        public static string Value_Closed {
            get {
                return ResourceManager.GetString("Value_Closed", resourceCulture);
            }
        }
        
        public static string Value_NotApplicable {
            get {
                return ResourceManager.GetString("Value_NotApplicable", resourceCulture);
            }
        }
        
        public static string Value_Open {
            get {
                return ResourceManager.GetString("Value_Open", resourceCulture);
            }
        }
        
        public static string Value_Private {
            get {
                return ResourceManager.GetString("Value_Private", resourceCulture);
            }
        }
        
        public static string Value_Public {
            get {
                return ResourceManager.GetString("Value_Public", resourceCulture);
            }
        }
        
        public static string ValueValidation_GreaterThanOrEqualToMessage {
            get {
                return ResourceManager.GetString("ValueValidation_GreaterThanOrEqualToMessage", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        public static string ViewAllApps {
            get {
                return ResourceManager.GetString("ViewAllApps", resourceCulture);
            }
        }
        
        public static string ViewMap {
            get {
                return ResourceManager.GetString("ViewMap", resourceCulture);
            }
        }
        
        public static string ViewOnlyRoleDescription {
            get {
                return ResourceManager.GetString("ViewOnlyRoleDescription", resourceCulture);
            }
        }
        
        public static string ViewOnlyRoleLabel {
            get {
                return ResourceManager.GetString("ViewOnlyRoleLabel", resourceCulture);
            }
        }
        
        public static string ViewReportLabel {
            get {
                return ResourceManager.GetString("ViewReportLabel", resourceCulture);
            }
        }
        
        public static string ViewVideos {
            get {
                return ResourceManager.GetString("ViewVideos", resourceCulture);
            }
        }
        
        public static string VimViewer_DownloadLabel {
            get {
                return ResourceManager.GetString("VimViewer_DownloadLabel", resourceCulture);
            }
        }
        
        public static string VisitKstore {
            get {
                return ResourceManager.GetString("VisitKstore", resourceCulture);
            }
        }
        
        public static string WantDelete {
            get {
                return ResourceManager.GetString("WantDelete", resourceCulture);
            }
        }
        
        public static string WantToSave {
            get {
                return ResourceManager.GetString("WantToSave", resourceCulture);
            }
        }
        
        public static string WantViewOrSave {
            get {
                return ResourceManager.GetString("WantViewOrSave", resourceCulture);
            }
        }
        
        public static string Warning_Messages_NoEmail {
            get {
                return ResourceManager.GetString("Warning_Messages_NoEmail", resourceCulture);
            }
        }
        
        public static string Warning_RestrictedAccessFileCreate {
            get {
                return ResourceManager.GetString("Warning_RestrictedAccessFileCreate", resourceCulture);
            }
        }
        
        public static string WatchVideo {
            get {
                return ResourceManager.GetString("WatchVideo", resourceCulture);
            }
        }
        
        public static string WeAreThePeople {
            get {
                return ResourceManager.GetString("WeAreThePeople", resourceCulture);
            }
        }
        
        public static string Web_AlreadyInstalled {
            get {
                return ResourceManager.GetString("Web_AlreadyInstalled", resourceCulture);
            }
        }
        
        public static string Web_BetterExperience {
            get {
                return ResourceManager.GetString("Web_BetterExperience", resourceCulture);
            }
        }
        
        public static string Web_Checkout_Order_Total {
            get {
                return ResourceManager.GetString("Web_Checkout_Order_Total", resourceCulture);
            }
        }
        
        public static string Web_Checkout_Receipt {
            get {
                return ResourceManager.GetString("Web_Checkout_Receipt", resourceCulture);
            }
        }
        
        public static string Web_ClickHereForMoreInformation {
            get {
                return ResourceManager.GetString("Web_ClickHereForMoreInformation", resourceCulture);
            }
        }
        
        public static string Web_FirefoxESRRequired {
            get {
                return ResourceManager.GetString("Web_FirefoxESRRequired", resourceCulture);
            }
        }
        
        public static string Web_ForgotPasswordError {
            get {
                return ResourceManager.GetString("Web_ForgotPasswordError", resourceCulture);
            }
        }
        
        public static string Web_ForgotPasswordTitle {
            get {
                return ResourceManager.GetString("Web_ForgotPasswordTitle", resourceCulture);
            }
        }
        
        public static string Web_GetFreeLicense {
            get {
                return ResourceManager.GetString("Web_GetFreeLicense", resourceCulture);
            }
        }
        
        public static string Web_AlnevanTagLine {
            get {
                return ResourceManager.GetString("Web_AlnevanTagLine", resourceCulture);
            }
        }
        
        public static string Web_Launch {
            get {
                return ResourceManager.GetString("Web_Launch", resourceCulture);
            }
        }
        
        public static string Web_Launch_Instruction {
            get {
                return ResourceManager.GetString("Web_Launch_Instruction", resourceCulture);
            }
        }
        
        public static string Web_Launch_Welcome {
            get {
                return ResourceManager.GetString("Web_Launch_Welcome", resourceCulture);
            }
        }
        
        public static string Web_LaunchTitle {
            get {
                return ResourceManager.GetString("Web_LaunchTitle", resourceCulture);
            }
        }
        
        public static string Web_LearnMore {
            get {
                return ResourceManager.GetString("Web_LearnMore", resourceCulture);
            }
        }
        
        public static string Web_LinkOpened {
            get {
                return ResourceManager.GetString("Web_LinkOpened", resourceCulture);
            }
        }
        
        public static string Web_PasswordResetTitle {
            get {
                return ResourceManager.GetString("Web_PasswordResetTitle", resourceCulture);
            }
        }
        
        public static string Web_ReadyToGo {
            get {
                return ResourceManager.GetString("Web_ReadyToGo", resourceCulture);
            }
        }
        
        public static string Web_SignInLaunch {
            get {
                return ResourceManager.GetString("Web_SignInLaunch", resourceCulture);
            }
        }
        
        public static string Web_SignInUnsuccessful {
            get {
                return ResourceManager.GetString("Web_SignInUnsuccessful", resourceCulture);
            }
        }
        
        public static string Web_SignInViaBrowser {
            get {
                return ResourceManager.GetString("Web_SignInViaBrowser", resourceCulture);
            }
        }
        
        public static string Web_SilverlightUnsupported {
            get {
                return ResourceManager.GetString("Web_SilverlightUnsupported", resourceCulture);
            }
        }
        
        public static string Web_StoreCartTitle {
            get {
                return ResourceManager.GetString("Web_StoreCartTitle", resourceCulture);
            }
        }
        
        public static string Web_StoreCheckoutReviewTitle {
            get {
                return ResourceManager.GetString("Web_StoreCheckoutReviewTitle", resourceCulture);
            }
        }
        
        public static string Web_StoreCheckoutTitle {
            get {
                return ResourceManager.GetString("Web_StoreCheckoutTitle", resourceCulture);
            }
        }
        
        public static string Web_StoreTitle {
            get {
                return ResourceManager.GetString("Web_StoreTitle", resourceCulture);
            }
        }
        
        public static string Web_ViewDetails {
            get {
                return ResourceManager.GetString("Web_ViewDetails", resourceCulture);
            }
        }
        
        public static string WebHostUpdateRequired {
            get {
                return ResourceManager.GetString("WebHostUpdateRequired", resourceCulture);
            }
        }
        
        public static string Webinars {
            get {
                return ResourceManager.GetString("Webinars", resourceCulture);
            }
        }
        
        public static string WebinarsPart1 {
            get {
                return ResourceManager.GetString("WebinarsPart1", resourceCulture);
            }
        }
        
        public static string WebinarsPart2 {
            get {
                return ResourceManager.GetString("WebinarsPart2", resourceCulture);
            }
        }
        
        public static string WebinarsPrevious {
            get {
                return ResourceManager.GetString("WebinarsPrevious", resourceCulture);
            }
        }
        
        public static string WebinarsUpcoming {
            get {
                return ResourceManager.GetString("WebinarsUpcoming", resourceCulture);
            }
        }
        
        public static string WebinarsWatchVideoPart1 {
            get {
                return ResourceManager.GetString("WebinarsWatchVideoPart1", resourceCulture);
            }
        }
        
        public static string Website {
            get {
                return ResourceManager.GetString("Website", resourceCulture);
            }
        }
        
        public static string WebsiteLabel {
            get {
                return ResourceManager.GetString("WebsiteLabel", resourceCulture);
            }
        }
        
        public static string WeFoundSomePotentialMatches {
            get {
                return ResourceManager.GetString("WeFoundSomePotentialMatches", resourceCulture);
            }
        }
        
        public static string WelcomeMessage_Body {
            get {
                return ResourceManager.GetString("WelcomeMessage_Body", resourceCulture);
            }
        }
        
        public static string WhatIsPasswordPolicy {
            get {
                return ResourceManager.GetString("WhatIsPasswordPolicy", resourceCulture);
            }
        }
        
        public static string WhatIsPrimaryOfficeAnswer {
            get {
                return ResourceManager.GetString("WhatIsPrimaryOfficeAnswer", resourceCulture);
            }
        }
        
        public static string WhatIsPrimaryOfficeQuestion {
            get {
                return ResourceManager.GetString("WhatIsPrimaryOfficeQuestion", resourceCulture);
            }
        }
        
        public static string WhatsBeenHappening {
            get {
                return ResourceManager.GetString("WhatsBeenHappening", resourceCulture);
            }
        }
        
        public static string WhatWeDo {
            get {
                return ResourceManager.GetString("WhatWeDo", resourceCulture);
            }
        }
        
        public static string Whitepapers {
            get {
                return ResourceManager.GetString("Whitepapers", resourceCulture);
            }
        }
        
        public static string WhitepapersRequestPart1 {
            get {
                return ResourceManager.GetString("WhitepapersRequestPart1", resourceCulture);
            }
        }
        
        public static string WhoAreYou {
            get {
                return ResourceManager.GetString("WhoAreYou", resourceCulture);
            }
        }
        
        public static string WhoElse {
            get {
                return ResourceManager.GetString("WhoElse", resourceCulture);
            }
        }
        
        public static string WhoWeAre {
            get {
                return ResourceManager.GetString("WhoWeAre", resourceCulture);
            }
        }
        
        public static string WhyAlnevan {
            get {
                return ResourceManager.GetString("WhyAlnevan", resourceCulture);
            }
        }
        
        public static string WhyAlnevanMobileHomeDetails {
            get {
                return ResourceManager.GetString("WhyAlnevanMobileHomeDetails", resourceCulture);
            }
        }
        
        public static string Workflow_WorkflowStepChangeLabel {
            get {
                return ResourceManager.GetString("Workflow_WorkflowStepChangeLabel", resourceCulture);
            }
        }
        
        public static string WrapOverflowLabel {
            get {
                return ResourceManager.GetString("WrapOverflowLabel", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string YesterdayLowerCase {
            get {
                return ResourceManager.GetString("YesterdayLowerCase", resourceCulture);
            }
        }
        
        public static string YourBrowserIs {
            get {
                return ResourceManager.GetString("YourBrowserIs", resourceCulture);
            }
        }
    }
}
