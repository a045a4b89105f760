/*
 * Exposes localized text as static read-only string properties, each of which passes its own name,
 * as a literal key, together with resourceCulture to ResourceManager.GetString and returns
 * whatever that call gives back. No property caches, formats, joins or checks anything, so every
 * read is a fresh lookup against whatever resourceCulture holds at that moment. The keys here
 * start with N through Q and include onboarding slides, password rules, notifications, partner and
 * pricing text, and project copy or move messages. ResourceManager and resourceCulture are the
 * only state, shared by every getter in the class, and no call order is needed between properties.
 */
namespace alnevan.localization.Resources {
    public partial class Strings {
        /// <summary>
        /// The body is a single lookup: the key literal, spelled exactly like the property name,
        /// and the current resourceCulture go to ResourceManager.GetString, and its result is
        /// returned unchanged. Renaming the property does not change the literal, so the lookup
        /// keeps working; editing the literal instead points the property at a different resource
        /// entry.
        /// </summary>
        public static string NewExperience_LogEditor_Slide1Content {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide1Content", resourceCulture);
        }
        /// <summary>
        /// Slide text comes in Header and Content pairs that share a number, 1 through 6 for this
        /// LogEditor set, and each half is its own lookup, so slide 1 needs two resource entries,
        /// one per key.
        /// </summary>
        public static string NewExperience_LogEditor_Slide1Header {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide1Header", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide2Content {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide2Content", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide2Header {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide2Header", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide3Content {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide3Content", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide3Header {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide3Header", resourceCulture);
        }
        /// <summary>
        /// What comes back for a key with no entry, or for a culture without a translation, is
        /// decided by ResourceManager; this getter and its neighbours add no fallback text or
        /// default of their own.
        /// </summary>
        public static string NewExperience_LogEditor_Slide4Content {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide4Content", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide4Header {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide4Header", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide5Content {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide5Content", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide5Header {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide5Header", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide6Content {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide6Content", resourceCulture);
        }
        public static string NewExperience_LogEditor_Slide6Header {
            get => ResourceManager.GetString("NewExperience_LogEditor_Slide6Header", resourceCulture);
        }
        /// <summary>
        /// WelcomeHeader has no numbered Content partner; it stands apart from the six slide pairs
        /// above it in the same NewExperience_LogEditor_ group.
        /// </summary>
        public static string NewExperience_LogEditor_WelcomeHeader {
            get => ResourceManager.GetString("NewExperience_LogEditor_WelcomeHeader", resourceCulture);
        }
        /// <summary>
        /// The ProjectFinder set repeats the pattern with four slide pairs instead of six, plus its
        /// own WelcomeHeader; a fifth slide would take both a Slide5Header and a Slide5Content
        /// property here and resource entries under exactly those keys.
        /// </summary>
        public static string NewExperience_ProjectFinder_Slide1Content {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_Slide1Content", resourceCulture);
        }
        public static string NewExperience_ProjectFinder_Slide1Header {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_Slide1Header", resourceCulture);
        }
        public static string NewExperience_ProjectFinder_Slide2Content {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_Slide2Content", resourceCulture);
        }
        public static string NewExperience_ProjectFinder_Slide2Header {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_Slide2Header", resourceCulture);
        }
        public static string NewExperience_ProjectFinder_Slide3Content {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_Slide3Content", resourceCulture);
        }
        public static string NewExperience_ProjectFinder_Slide3Header {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_Slide3Header", resourceCulture);
        }
        public static string NewExperience_ProjectFinder_Slide4Content {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_Slide4Content", resourceCulture);
        }
        public static string NewExperience_ProjectFinder_Slide4Header {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_Slide4Header", resourceCulture);
        }
        public static string NewExperience_ProjectFinder_WelcomeHeader {
            get => ResourceManager.GetString("NewExperience_ProjectFinder_WelcomeHeader", resourceCulture);
        }
        /// <summary>
        /// Across the file the entries run in alphabetical order of key with letter case ignored,
        /// which is why News comes before NewVersion even though a case-sensitive ordinal sort
        /// would put the capital V first; new entries placed by the same rule keep the order.
        /// </summary>
        public static string NewPassword {
            get => ResourceManager.GetString("NewPassword", resourceCulture);
        }
        /// <summary>
        /// No getter here inspects input or decides when its text applies; choosing between this
        /// key and NewPassword above is left entirely to the caller.
        /// </summary>
        public static string NewPasswordNotSupplied {
            get => ResourceManager.GetString("NewPasswordNotSupplied", resourceCulture);
        }
        public static string News {
            get => ResourceManager.GetString("News", resourceCulture);
        }
        public static string NewsItem {
            get => ResourceManager.GetString("NewsItem", resourceCulture);
        }
        public static string NewVersion {
            get => ResourceManager.GetString("NewVersion", resourceCulture);
        }
        public static string NewVersionUnlock {
            get => ResourceManager.GetString("NewVersionUnlock", resourceCulture);
        }
        /// <summary>
        /// Next and NextShort are separate keys with separate entries; neither getter derives its
        /// text from the other, so changing one translation leaves the other as it was.
        /// </summary>
        public static string Next {
            get => ResourceManager.GetString("Next", resourceCulture);
        }
        public static string NextShort {
            get => ResourceManager.GetString("NextShort", resourceCulture);
        }
        /// <summary>
        /// No is a full two-letter key of its own, not a prefix: each getter passes its whole
        /// literal, so this entry is distinct from NoAppEmail and the other keys that begin with
        /// the same letters.
        /// </summary>
        public static string No {
            get => ResourceManager.GetString("No", resourceCulture);
        }
        public static string NoAppEmail {
            get => ResourceManager.GetString("NoAppEmail", resourceCulture);
        }
        /// <summary>
        /// NoCamera and NoCameraAvailable are two lookups under two keys; the longer one is not
        /// built by extending the shorter.
        /// </summary>
        public static string NoCamera {
            get => ResourceManager.GetString("NoCamera", resourceCulture);
        }
        public static string NoCameraAvailable {
            get => ResourceManager.GetString("NoCameraAvailable", resourceCulture);
        }
        /// <summary>
        /// This key and the next one differ in the letter case of "to" and in Record versus
        /// Records, and each getter passes its literal exactly as written, so they resolve to two
        /// separate resource entries that must be kept as spelled.
        /// </summary>
        public static string NoClearanceToModifyRecordLabel {
            get => ResourceManager.GetString("NoClearanceToModifyRecordLabel", resourceCulture);
        }
        public static string NoClearancetoModifyRecordsLabel {
            get => ResourceManager.GetString("NoClearancetoModifyRecordsLabel", resourceCulture);
        }
        /// <summary>
        /// Sorting with case ignored puts this key after the Modify one because "toM" precedes
        /// "toS"; it uses the same lowercase "to" spelling as the key just above.
        /// </summary>
        public static string NoClearancetoSelectRecordsLabel {
            get => ResourceManager.GetString("NoClearancetoSelectRecordsLabel", resourceCulture);
        }
        /// <summary>
        /// The key is passed exactly as spelled in the property name; an entry stored under any
        /// other spelling would not be found by this getter.
        /// </summary>
        public static string NoEmpyFieldLabel {
            get => ResourceManager.GetString("NoEmpyFieldLabel", resourceCulture);
        }
        public static string NoFieldWithoutDisplayRectLabel {
            get => ResourceManager.GetString("NoFieldWithoutDisplayRectLabel", resourceCulture);
        }
        public static string NoFileSelected_Warning {
            get => ResourceManager.GetString("NoFileSelected_Warning", resourceCulture);
        }
        public static string NoFoldersFoundIn {
            get => ResourceManager.GetString("NoFoldersFoundIn", resourceCulture);
        }
        /// <summary>
        /// NoItemsToDisplay, NoMatchFound, NoRecordsMatch and NoResultsFound are four independent
        /// keys; nothing here picks one over another, so each caller names the one it needs.
        /// </summary>
        public static string NoItemsToDisplay {
            get => ResourceManager.GetString("NoItemsToDisplay", resourceCulture);
        }
        public static string NoMatchFound {
            get => ResourceManager.GetString("NoMatchFound", resourceCulture);
        }
        public static string NoneLabel {
            get => ResourceManager.GetString("NoneLabel", resourceCulture);
        }
        public static string NoPartitions {
            get => ResourceManager.GetString("NoPartitions", resourceCulture);
        }
        public static string NoPreview {
            get => ResourceManager.GetString("NoPreview", resourceCulture);
        }
        public static string NoProjectSelected {
            get => ResourceManager.GetString("NoProjectSelected", resourceCulture);
        }
        public static string NoRecordsMatch {
            get => ResourceManager.GetString("NoRecordsMatch", resourceCulture);
        }
        public static string NoResultsFound {
            get => ResourceManager.GetString("NoResultsFound", resourceCulture);
        }
        /// <summary>
        /// The four Note_ keys share a prefix only by naming; they are separate lookups and sort
        /// ahead of Notice because "Note" precedes "Noti" with case ignored.
        /// </summary>
        public static string Note_StoreTeamMemberInformationOnly {
            get => ResourceManager.GetString("Note_StoreTeamMemberInformationOnly", resourceCulture);
        }
        public static string Note_UserAccountRequest {
            get => ResourceManager.GetString("Note_UserAccountRequest", resourceCulture);
        }
        public static string Note_UserAssignmentNotification {
            get => ResourceManager.GetString("Note_UserAssignmentNotification", resourceCulture);
        }
        public static string Note_UserCollaborationInvite {
            get => ResourceManager.GetString("Note_UserCollaborationInvite", resourceCulture);
        }
        public static string Notice {
            get => ResourceManager.GetString("Notice", resourceCulture);
        }
        /// <summary>
        /// Seven Notification keys follow, one per kind of change named in the key; there is no
        /// shared template key among them, so wording common to all seven lives in each of their
        /// entries.
        /// </summary>
        public static string NotificationAddFile {
            get => ResourceManager.GetString("NotificationAddFile", resourceCulture);
        }
        public static string NotificationDeleteFile {
            get => ResourceManager.GetString("NotificationDeleteFile", resourceCulture);
        }
        public static string NotificationEditFile {
            get => ResourceManager.GetString("NotificationEditFile", resourceCulture);
        }
        public static string NotificationFolderUpdate {
            get => ResourceManager.GetString("NotificationFolderUpdate", resourceCulture);
        }
        public static string NotificationLockFile {
            get => ResourceManager.GetString("NotificationLockFile", resourceCulture);
        }
        public static string NotificationPeopleAdd {
            get => ResourceManager.GetString("NotificationPeopleAdd", resourceCulture);
        }
        public static string NotificationUnlockFile {
            get => ResourceManager.GetString("NotificationUnlockFile", resourceCulture);
        }
        /// <summary>
        /// NotSupportedControl and NotSupportedDevice sort after the Notification keys because
        /// "nots" follows "noti" once case is ignored.
        /// </summary>
        public static string NotSupportedControl {
            get => ResourceManager.GetString("NotSupportedControl", resourceCulture);
        }
        public static string NotSupportedDevice {
            get => ResourceManager.GetString("NotSupportedDevice", resourceCulture);
        }
        /// <summary>
        /// The Number keys return label text only; no getter here receives or formats a numeric
        /// value.
        /// </summary>
        public static string Number {
            get => ResourceManager.GetString("Number", resourceCulture);
        }
        public static string NumberOfEmployees {
            get => ResourceManager.GetString("NumberOfEmployees", resourceCulture);
        }
        public static string NumberOfEmployeesLabel {
            get => ResourceManager.GetString("NumberOfEmployeesLabel", resourceCulture);
        }
        public static string NumberOfParticipants {
            get => ResourceManager.GetString("NumberOfParticipants", resourceCulture);
        }
        public static string NumberOfYearsToPurchase {
            get => ResourceManager.GetString("NumberOfYearsToPurchase", resourceCulture);
        }
        /// <summary>
        /// Like every key in the file, this one carries its underscore as part of the literal, so
        /// the resource entry must include the underscore too.
        /// </summary>
        public static string Offline_EnableReferencesMessage {
            get => ResourceManager.GetString("Offline_EnableReferencesMessage", resourceCulture);
        }
        /// <summary>
        /// The all-capital key OK sorts after Offline_EnableReferencesMessage because the
        /// comparison ignores case: "of" precedes "ok".
        /// </summary>
        public static string OK {
            get => ResourceManager.GetString("OK", resourceCulture);
        }
        public static string OneOrMoreCompaniesMatchLabel {
            get => ResourceManager.GetString("OneOrMoreCompaniesMatchLabel", resourceCulture);
        }
        /// <summary>
        /// The key is used exactly as it stands; its capitals are part of the literal and sort it
        /// after OneOrMoreCompaniesMatchLabel, since "one" precedes "ooo".
        /// </summary>
        public static string OOOTaskDelegation_WrongConfiguration {
            get => ResourceManager.GetString("OOOTaskDelegation_WrongConfiguration", resourceCulture);
        }
        public static string Open {
            get => ResourceManager.GetString("Open", resourceCulture);
        }
        public static string OpenAnAppToGetStarted {
            get => ResourceManager.GetString("OpenAnAppToGetStarted", resourceCulture);
        }
        public static string OpenApps {
            get => ResourceManager.GetString("OpenApps", resourceCulture);
        }
        public static string OpenFileManager {
            get => ResourceManager.GetString("OpenFileManager", resourceCulture);
        }
        public static string Outlook {
            get => ResourceManager.GetString("Outlook", resourceCulture);
        }
        public static string OutlookPlugin {
            get => ResourceManager.GetString("OutlookPlugin", resourceCulture);
        }
        /// <summary>
        /// No getter here changes letter case; an all-caps form is its own key and entry, as with
        /// PrivacyStatementAllCaps further down, so it must be kept in step with its normal-case
        /// text by hand.
        /// </summary>
        public static string OverviewAllCaps {
            get => ResourceManager.GetString("OverviewAllCaps", resourceCulture);
        }
        /// <summary>
        /// A version suffix such as V1 here, or V2 in OwnersPart1V2, is part of the key; a getter
        /// asking for one suffix never sees an entry stored under another.
        /// </summary>
        public static string OverviewContentV1 {
            get => ResourceManager.GetString("OverviewContentV1", resourceCulture);
        }
        public static string Owners {
            get => ResourceManager.GetString("Owners", resourceCulture);
        }
        /// <summary>
        /// OwnersLink and OwnersLinkText are looked up independently, like every pair in this file,
        /// so each can carry different text per culture.
        /// </summary>
        public static string OwnersLink {
            get => ResourceManager.GetString("OwnersLink", resourceCulture);
        }
        public static string OwnersLinkText {
            get => ResourceManager.GetString("OwnersLinkText", resourceCulture);
        }
        /// <summary>
        /// Part keys such as this one, PartnersSidebarPart1, PriceTieredPart1 and
        /// PrivacyStatementPart1 are each fetched alone; this class joins no parts, so any ordering
        /// or spacing between them belongs to whoever reads them.
        /// </summary>
        public static string OwnersPart1V2 {
            get => ResourceManager.GetString("OwnersPart1V2", resourceCulture);
        }
        public static string PaidLicense {
            get => ResourceManager.GetString("PaidLicense", resourceCulture);
        }
        public static string PaidPlatformButton {
            get => ResourceManager.GetString("PaidPlatformButton", resourceCulture);
        }
        public static string PaidPlatformDetailTableV1 {
            get => ResourceManager.GetString("PaidPlatformDetailTableV1", resourceCulture);
        }
        public static string PaidPlatformDetailTitle {
            get => ResourceManager.GetString("PaidPlatformDetailTitle", resourceCulture);
        }
        /// <summary>
        /// PartnerRequestFailed precedes Partners because "partnerr" sorts before "partners" letter
        /// by letter.
        /// </summary>
        public static string PartnerRequestFailed {
            get => ResourceManager.GetString("PartnerRequestFailed", resourceCulture);
        }
        public static string Partners {
            get => ResourceManager.GetString("Partners", resourceCulture);
        }
        /// <summary>
        /// Twelve PartnersMobile keys end in Info, one per name embedded in the key; the set is
        /// fixed at compile time and nothing here enumerates keys, so adding one takes a new
        /// property and a matching resource entry.
        /// </summary>
        public static string PartnersMobileAppliedSoftwareInfo {
            get => ResourceManager.GetString("PartnersMobileAppliedSoftwareInfo", resourceCulture);
        }
        public static string PartnersMobileBlackDogInfo {
            get => ResourceManager.GetString("PartnersMobileBlackDogInfo", resourceCulture);
        }
        public static string PartnersMobileChasmTechInfo {
            get => ResourceManager.GetString("PartnersMobileChasmTechInfo", resourceCulture);
        }
        public static string PartnersMobileClusterInfo {
            get => ResourceManager.GetString("PartnersMobileClusterInfo", resourceCulture);
        }
        public static string PartnersMobileDetails {
            get => ResourceManager.GetString("PartnersMobileDetails", resourceCulture);
        }
        public static string PartnersMobileDocControlInfo {
            get => ResourceManager.GetString("PartnersMobileDocControlInfo", resourceCulture);
        }
        public static string PartnersMobileEnvisionInfo {
            get => ResourceManager.GetString("PartnersMobileEnvisionInfo", resourceCulture);
        }
        public static string PartnersMobileHeader {
            get => ResourceManager.GetString("PartnersMobileHeader", resourceCulture);
        }
        /// <summary>
        /// Header2 is a separate key, not an index into PartnersMobileHeader; neither getter
        /// derives its text from the other.
        /// </summary>
        public static string PartnersMobileHeader2 {
            get => ResourceManager.GetString("PartnersMobileHeader2", resourceCulture);
        }
        public static string PartnersMobileHomeDetails {
            get => ResourceManager.GetString("PartnersMobileHomeDetails", resourceCulture);
        }
        public static string PartnersMobileIPAInfo {
            get => ResourceManager.GetString("PartnersMobileIPAInfo", resourceCulture);
        }
        public static string PartnersMobileKeyAppsInfo {
            get => ResourceManager.GetString("PartnersMobileKeyAppsInfo", resourceCulture);
        }
        public static string PartnersMobileKeyPartnersInfo {
            get => ResourceManager.GetString("PartnersMobileKeyPartnersInfo", resourceCulture);
        }
        public static string PartnersMobileLeapEmInfo {
            get => ResourceManager.GetString("PartnersMobileLeapEmInfo", resourceCulture);
        }
        public static string PartnersMobilePontemInfo {
            get => ResourceManager.GetString("PartnersMobilePontemInfo", resourceCulture);
        }
        public static string PartnersMobileStellaroInfo {
            get => ResourceManager.GetString("PartnersMobileStellaroInfo", resourceCulture);
        }
        public static string PartnersSidebarPart1 {
            get => ResourceManager.GetString("PartnersSidebarPart1", resourceCulture);
        }
        public static string PartnersSidebarTitle1 {
            get => ResourceManager.GetString("PartnersSidebarTitle1", resourceCulture);
        }
        public static string Password {
            get => ResourceManager.GetString("Password", resourceCulture);
        }
        /// <summary>
        /// This key sorts before PasswordConfirm because "passworda" precedes "passwordc".
        /// </summary>
        public static string PasswordAndPasswordConfirmAreDifferent {
            get => ResourceManager.GetString("PasswordAndPasswordConfirmAreDifferent", resourceCulture);
        }
        public static string PasswordConfirm {
            get => ResourceManager.GetString("PasswordConfirm", resourceCulture);
        }
        /// <summary>
        /// Five PasswordMin Label keys cover length, lower case, number, special and upper case;
        /// they share no entries with the _Failed_ or Error_ families below, each of which has its
        /// own key per rule.
        /// </summary>
        public static string PasswordMinLengthLabel {
            get => ResourceManager.GetString("PasswordMinLengthLabel", resourceCulture);
        }
        public static string PasswordMinLowerCaseLabel {
            get => ResourceManager.GetString("PasswordMinLowerCaseLabel", resourceCulture);
        }
        public static string PasswordMinNumberLabel {
            get => ResourceManager.GetString("PasswordMinNumberLabel", resourceCulture);
        }
        public static string PasswordMinSpecialLabel {
            get => ResourceManager.GetString("PasswordMinSpecialLabel", resourceCulture);
        }
        public static string PasswordMinUpperCaseLabel {
            get => ResourceManager.GetString("PasswordMinUpperCaseLabel", resourceCulture);
        }
        public static string PasswordPolicyNotMet {
            get => ResourceManager.GetString("PasswordPolicyNotMet", resourceCulture);
        }
        /// <summary>
        /// The four PasswordReset keys are independent outcomes named in the key; no getter ties
        /// them together or chooses among them.
        /// </summary>
        public static string PasswordResetExpired {
            get => ResourceManager.GetString("PasswordResetExpired", resourceCulture);
        }
        public static string PasswordResetFailed {
            get => ResourceManager.GetString("PasswordResetFailed", resourceCulture);
        }
        public static string PasswordResetLocked {
            get => ResourceManager.GetString("PasswordResetLocked", resourceCulture);
        }
        public static string PasswordResetSucceededLabel {
            get => ResourceManager.GetString("PasswordResetSucceededLabel", resourceCulture);
        }
        /// <summary>
        /// Seven PasswordSetting_Failed_ keys follow; their suffixes are abbreviated differently
        /// from the Error_ family (MinNumCount here, MinNumericCount there), so the exact property
        /// must be used for each rule.
        /// </summary>
        public static string PasswordSetting_Failed_MinLength {
            get => ResourceManager.GetString("PasswordSetting_Failed_MinLength", resourceCulture);
        }
        public static string PasswordSetting_Failed_MinLowerCaseCount {
            get => ResourceManager.GetString("PasswordSetting_Failed_MinLowerCaseCount", resourceCulture);
        }
        public static string PasswordSetting_Failed_MinNumCount {
            get => ResourceManager.GetString("PasswordSetting_Failed_MinNumCount", resourceCulture);
        }
        public static string PasswordSetting_Failed_MinSpecCount {
            get => ResourceManager.GetString("PasswordSetting_Failed_MinSpecCount", resourceCulture);
        }
        public static string PasswordSetting_Failed_MinUpperCaseCount {
            get => ResourceManager.GetString("PasswordSetting_Failed_MinUpperCaseCount", resourceCulture);
        }
        /// <summary>
        /// NonRepeatPasswordCount appears in the _Failed_ and Error_ families but has no
        /// PasswordMin Label key among the five above.
        /// </summary>
        public static string PasswordSetting_Failed_NonRepeatPasswordCount {
            get => ResourceManager.GetString("PasswordSetting_Failed_NonRepeatPasswordCount", resourceCulture);
        }
        /// <summary>
        /// PasswordSameAsUsername is the only _Failed_ key with no matching Error_ key in the next
        /// group.
        /// </summary>
        public static string PasswordSetting_Failed_PasswordSameAsUsername {
            get => ResourceManager.GetString("PasswordSetting_Failed_PasswordSameAsUsername", resourceCulture);
        }
        /// <summary>
        /// The Error_ keys come after every _Failed_ key, since the underscore before Failed sorts
        /// ahead of the letter E; there are six of them, one fewer than the _Failed_ set.
        /// </summary>
        public static string PasswordSettingError_MinLengthMustBeGreater {
            get => ResourceManager.GetString("PasswordSettingError_MinLengthMustBeGreater", resourceCulture);
        }
        public static string PasswordSettingError_MinLowerCaseCountMustBeGreater {
            get => ResourceManager.GetString("PasswordSettingError_MinLowerCaseCountMustBeGreater", resourceCulture);
        }
        public static string PasswordSettingError_MinNumericCountMustBeGreater {
            get => ResourceManager.GetString("PasswordSettingError_MinNumericCountMustBeGreater", resourceCulture);
        }
        public static string PasswordSettingError_MinSpecialCharCountMustBeGreater {
            get => ResourceManager.GetString("PasswordSettingError_MinSpecialCharCountMustBeGreater", resourceCulture);
        }
        public static string PasswordSettingError_MinUpperCaseCountMustBeGreater {
            get => ResourceManager.GetString("PasswordSettingError_MinUpperCaseCountMustBeGreater", resourceCulture);
        }
        public static string PasswordSettingError_NonRepeatPasswordCountMustBeGreater {
            get => ResourceManager.GetString("PasswordSettingError_NonRepeatPasswordCountMustBeGreater", resourceCulture);
        }
        public static string PasswordSettingLabel {
            get => ResourceManager.GetString("PasswordSettingLabel", resourceCulture);
        }
        /// <summary>
        /// PasswordSettings_ with an s sorts after PasswordSettingLabel because "settingl" precedes
        /// "settings".
        /// </summary>
        public static string PasswordSettings_MinRequirements {
            get => ResourceManager.GetString("PasswordSettings_MinRequirements", resourceCulture);
        }
        public static string PaymentOptions {
            get => ResourceManager.GetString("PaymentOptions", resourceCulture);
        }
        public static string PeopleWeServe {
            get => ResourceManager.GetString("PeopleWeServe", resourceCulture);
        }
        public static string PermissionsDenied {
            get => ResourceManager.GetString("PermissionsDenied", resourceCulture);
        }
        public static string Personal {
            get => ResourceManager.GetString("Personal", resourceCulture);
        }
        public static string Phone {
            get => ResourceManager.GetString("Phone", resourceCulture);
        }
        public static string PhoneLabel {
            get => ResourceManager.GetString("PhoneLabel", resourceCulture);
        }
        public static string PhoneSales {
            get => ResourceManager.GetString("PhoneSales", resourceCulture);
        }
        /// <summary>
        /// Photos and PhotosNotSupported are two keys; the longer one is not built from the
        /// shorter.
        /// </summary>
        public static string Photos {
            get => ResourceManager.GetString("Photos", resourceCulture);
        }
        public static string PhotosNotSupported {
            get => ResourceManager.GetString("PhotosNotSupported", resourceCulture);
        }
        /// <summary>
        /// Neither Phrase_ getter takes a count or fills in values; each returns the stored text as
        /// it is, leaving any substitution to the caller.
        /// </summary>
        public static string Phrase_MatchesFound {
            get => ResourceManager.GetString("Phrase_MatchesFound", resourceCulture);
        }
        public static string Phrase_MoreMatchesFound {
            get => ResourceManager.GetString("Phrase_MoreMatchesFound", resourceCulture);
        }
        public static string PickANewFileLabel {
            get => ResourceManager.GetString("PickANewFileLabel", resourceCulture);
        }
        public static string PickPhotoFromGallery {
            get => ResourceManager.GetString("PickPhotoFromGallery", resourceCulture);
        }
        public static string PickYourCompany {
            get => ResourceManager.GetString("PickYourCompany", resourceCulture);
        }
        /// <summary>
        /// Platform and the four keys after it share a prefix only by name; each is its own lookup.
        /// </summary>
        public static string Platform {
            get => ResourceManager.GetString("Platform", resourceCulture);
        }
        public static string PlatformForSuccess {
            get => ResourceManager.GetString("PlatformForSuccess", resourceCulture);
        }
        public static string PlatformLicense {
            get => ResourceManager.GetString("PlatformLicense", resourceCulture);
        }
        public static string PlatformLicenseRequired {
            get => ResourceManager.GetString("PlatformLicenseRequired", resourceCulture);
        }
        public static string PlatformMobileHomeDetails {
            get => ResourceManager.GetString("PlatformMobileHomeDetails", resourceCulture);
        }
        /// <summary>
        /// Play sorts after the Platform keys because "platf" precedes "play".
        /// </summary>
        public static string Play {
            get => ResourceManager.GetString("Play", resourceCulture);
        }
        public static string PlusSalesTax {
            get => ResourceManager.GetString("PlusSalesTax", resourceCulture);
        }
        public static string Policy {
            get => ResourceManager.GetString("Policy", resourceCulture);
        }
        /// <summary>
        /// The two PortableViewTemplate_ keys differ only in their suffix, TemplateName before
        /// ViewName in alphabetical order.
        /// </summary>
        public static string PortableViewTemplate_TemplateName {
            get => ResourceManager.GetString("PortableViewTemplate_TemplateName", resourceCulture);
        }
        public static string PortableViewTemplate_ViewName {
            get => ResourceManager.GetString("PortableViewTemplate_ViewName", resourceCulture);
        }
        public static string Post {
            get => ResourceManager.GetString("Post", resourceCulture);
        }
        public static string PostalCode {
            get => ResourceManager.GetString("PostalCode", resourceCulture);
        }
        public static string PreviousShort {
            get => ResourceManager.GetString("PreviousShort", resourceCulture);
        }
        public static string Price {
            get => ResourceManager.GetString("Price", resourceCulture);
        }
        /// <summary>
        /// PriceTieredAdditional, PriceTieredPart1 and PriceTieredRenewal are fetched separately;
        /// no price is computed or inserted here.
        /// </summary>
        public static string PriceTieredAdditional {
            get => ResourceManager.GetString("PriceTieredAdditional", resourceCulture);
        }
        public static string PriceTieredPart1 {
            get => ResourceManager.GetString("PriceTieredPart1", resourceCulture);
        }
        public static string PriceTieredRenewal {
            get => ResourceManager.GetString("PriceTieredRenewal", resourceCulture);
        }
        public static string PrimaryOffice {
            get => ResourceManager.GetString("PrimaryOffice", resourceCulture);
        }
        public static string PrimaryOfficeLocationLabel {
            get => ResourceManager.GetString("PrimaryOfficeLocationLabel", resourceCulture);
        }
        /// <summary>
        /// Print, PrintAgreement and PrintEllipses are three entries; the ellipsis form is a key of
        /// its own rather than Print with characters appended in code.
        /// </summary>
        public static string Print {
            get => ResourceManager.GetString("Print", resourceCulture);
        }
        public static string PrintAgreement {
            get => ResourceManager.GetString("PrintAgreement", resourceCulture);
        }
        public static string PrintEllipses {
            get => ResourceManager.GetString("PrintEllipses", resourceCulture);
        }
        /// <summary>
        /// The Privacy keys run in alphabetical order, with PrivacyStatementAllCaps and
        /// PrivacyStatementPart1 as separate entries next to PrivacyStatement.
        /// </summary>
        public static string Privacy {
            get => ResourceManager.GetString("Privacy", resourceCulture);
        }
        public static string PrivacyPolicy {
            get => ResourceManager.GetString("PrivacyPolicy", resourceCulture);
        }
        public static string PrivacyStatement {
            get => ResourceManager.GetString("PrivacyStatement", resourceCulture);
        }
        public static string PrivacyStatementAllCaps {
            get => ResourceManager.GetString("PrivacyStatementAllCaps", resourceCulture);
        }
        public static string PrivacyStatementPart1 {
            get => ResourceManager.GetString("PrivacyStatementPart1", resourceCulture);
        }
        public static string ProceedToCheckout {
            get => ResourceManager.GetString("ProceedToCheckout", resourceCulture);
        }
        /// <summary>
        /// ProcessIntoHubWorkflowError sorts after ProceedToCheckout because "procee" precedes
        /// "proces".
        /// </summary>
        public static string ProcessIntoHubWorkflowError {
            get => ResourceManager.GetString("ProcessIntoHubWorkflowError", resourceCulture);
        }
        public static string Product {
            get => ResourceManager.GetString("Product", resourceCulture);
        }
        /// <summary>
        /// ProductivityAnswerV1 sits before ProductName because "producti" precedes "productn",
        /// even though ProductName is the shorter key.
        /// </summary>
        public static string ProductivityAnswerV1 {
            get => ResourceManager.GetString("ProductivityAnswerV1", resourceCulture);
        }
        public static string ProductName {
            get => ResourceManager.GetString("ProductName", resourceCulture);
        }
        public static string Products {
            get => ResourceManager.GetString("Products", resourceCulture);
        }
        public static string ProfessionalServices {
            get => ResourceManager.GetString("ProfessionalServices", resourceCulture);
        }
        public static string ProfessionalServicesTitle {
            get => ResourceManager.GetString("ProfessionalServicesTitle", resourceCulture);
        }
        public static string ProfServPart1 {
            get => ResourceManager.GetString("ProfServPart1", resourceCulture);
        }
        public static string ProfServTypes {
            get => ResourceManager.GetString("ProfServTypes", resourceCulture);
        }
        /// <summary>
        /// Project_DataChanged_Notification comes before the ProjectCopy_ keys because the
        /// underscore sorts ahead of the letter C.
        /// </summary>
        public static string Project_DataChanged_Notification {
            get => ResourceManager.GetString("Project_DataChanged_Notification", resourceCulture);
        }
        /// <summary>
        /// Six ProjectCopy_ keys follow, each spelled exactly as its property; this first one must
        /// match its resource entry letter for letter.
        /// </summary>
        public static string ProjectCopy_Cofiguration {
            get => ResourceManager.GetString("ProjectCopy_Cofiguration", resourceCulture);
        }
        public static string ProjectCopy_Documents {
            get => ResourceManager.GetString("ProjectCopy_Documents", resourceCulture);
        }
        public static string ProjectCopy_Files {
            get => ResourceManager.GetString("ProjectCopy_Files", resourceCulture);
        }
        public static string ProjectCopy_Folders {
            get => ResourceManager.GetString("ProjectCopy_Folders", resourceCulture);
        }
        public static string ProjectCopy_Groups {
            get => ResourceManager.GetString("ProjectCopy_Groups", resourceCulture);
        }
        public static string ProjectCopy_Projects {
            get => ResourceManager.GetString("ProjectCopy_Projects", resourceCulture);
        }
        public static string ProjectLicenseTerm {
            get => ResourceManager.GetString("ProjectLicenseTerm", resourceCulture);
        }
        /// <summary>
        /// The four ProjectMoveCopy_ keys form a two-by-two set, Source or Target crossed with
        /// DoesNotExist or IsNotProject; no getter checks any partition, so which message applies
        /// is decided by the caller.
        /// </summary>
        public static string ProjectMoveCopy_SourcePartitionDoesNotExist {
            get => ResourceManager.GetString("ProjectMoveCopy_SourcePartitionDoesNotExist", resourceCulture);
        }
        public static string ProjectMoveCopy_SourcePartitionIsNotProject {
            get => ResourceManager.GetString("ProjectMoveCopy_SourcePartitionIsNotProject", resourceCulture);
        }
        public static string ProjectMoveCopy_TargetPartitionDoesNotExist {
            get => ResourceManager.GetString("ProjectMoveCopy_TargetPartitionDoesNotExist", resourceCulture);
        }
        public static string ProjectMoveCopy_TargetPartitionIsNotProject {
            get => ResourceManager.GetString("ProjectMoveCopy_TargetPartitionIsNotProject", resourceCulture);
        }
        public static string ProjectNameLabel {
            get => ResourceManager.GetString("ProjectNameLabel", resourceCulture);
        }
        /// <summary>
        /// ProjectNameNumberLabel is its own entry, not ProjectNameLabel and ProjectNumberLabel
        /// joined together.
        /// </summary>
        public static string ProjectNameNumberLabel {
            get => ResourceManager.GetString("ProjectNameNumberLabel", resourceCulture);
        }
        public static string ProjectNumberLabel {
            get => ResourceManager.GetString("ProjectNumberLabel", resourceCulture);
        }
        public static string PromotionCode {
            get => ResourceManager.GetString("PromotionCode", resourceCulture);
        }
        /// <summary>
        /// The ProvisionalWarning_ keys are in alphabetical order, so PartFour comes before
        /// PartOne, PartThree and PartTwo; the order here says nothing about the order in which the
        /// parts are meant to be read.
        /// </summary>
        public static string ProvisionalWarning_Expired {
            get => ResourceManager.GetString("ProvisionalWarning_Expired", resourceCulture);
        }
        public static string ProvisionalWarning_PartFour {
            get => ResourceManager.GetString("ProvisionalWarning_PartFour", resourceCulture);
        }
        public static string ProvisionalWarning_PartOne {
            get => ResourceManager.GetString("ProvisionalWarning_PartOne", resourceCulture);
        }
        public static string ProvisionalWarning_PartThree {
            get => ResourceManager.GetString("ProvisionalWarning_PartThree", resourceCulture);
        }
        public static string ProvisionalWarning_PartTwo {
            get => ResourceManager.GetString("ProvisionalWarning_PartTwo", resourceCulture);
        }
        /// <summary>
        /// PurchasedUserLicenses precedes PurchaseOrderNumber because "purchased" sorts before
        /// "purchaseo".
        /// </summary>
        public static string PurchasedUserLicenses {
            get => ResourceManager.GetString("PurchasedUserLicenses", resourceCulture);
        }
        public static string PurchaseOrderNumber {
            get => ResourceManager.GetString("PurchaseOrderNumber", resourceCulture);
        }
        /// <summary>
        /// Quantity and QuantityShort are two separate entries, in the same way as Next and
        /// NextShort above.
        /// </summary>
        public static string Quantity {
            get => ResourceManager.GetString("Quantity", resourceCulture);
        }
        public static string QuantityShort {
            get => ResourceManager.GetString("QuantityShort", resourceCulture);
        }
        public static string Question {
            get => ResourceManager.GetString("Question", resourceCulture);
        }
        /// <summary>
        /// This is the last key here; it follows Question because a key that is a prefix of another
        /// sorts first.
        /// </summary>
        public static string QuestionnaireDocumentAlreadyProcessed {
            get => ResourceManager.GetString("QuestionnaireDocumentAlreadyProcessed", resourceCulture);
        }
    }
}
