/*
 * Supplies localized interface text through read-only static string properties. Each property
 * hands one fixed key and resourceCulture to ResourceManager.GetString and returns the result
 * unchanged. The getters hold no state and cache nothing, so every read does a fresh lookup and
 * reflects whatever culture and resource data are in effect at that moment. No property depends on
 * another, so they can be read in any order and from any caller. The only tie between a property
 * and its text is the string literal it passes, and in each getter that literal is spelled exactly
 * like the property's own name.
 */
namespace alnevan.localization.Resources {
    public partial class Strings {
        
        /// <summary>
        /// The literal is the lookup key, and a .NET ResourceManager matches it exactly and
        /// case-sensitively unless its IgnoreCase flag is set. Renaming only the property leaves
        /// the lookup intact. Editing the literal without adding a matching entry to the resource
        /// data makes this getter return null instead of failing at build time, because the
        /// compiler never checks the key against the resources.
        /// </summary>
        public static string Label_ApprovalsConfiguration_CumulativeAmount {
            get {
                return ResourceManager.GetString("Label_ApprovalsConfiguration_CumulativeAmount", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _Cap suffix names a separate resource entry, not a transformation: nothing here
        /// capitalizes the text of Label_ApprovalsConfiguration_CumulativeAmount. Each casing
        /// variant therefore needs its own translation in every culture. A culture that lacks only
        /// this variant falls back for this key alone, while the lower-case sibling may still come
        /// from the more specific culture.
        /// </summary>
        public static string Label_ApprovalsConfiguration_CumulativeAmount_Cap {
            get {
                return ResourceManager.GetString("Label_ApprovalsConfiguration_CumulativeAmount_Cap", resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture is null, GetString(string, CultureInfo) resolves against the
        /// calling thread's CurrentUICulture. Two threads reading this property at the same moment
        /// can then receive text in different languages. When resourceCulture is set, it overrides
        /// the thread culture for every getter in the class at once.
        /// </summary>
        public static string Label_ApprovalsConfiguration_Limit {
            get {
                return ResourceManager.GetString("Label_ApprovalsConfiguration_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked fallback: with a culture of fr-CA, the lookup for this key tries fr-CA resources
        /// first, then fr, then the neutral resources, and returns the first entry found. If only
        /// the neutral resources define Label_ApprovalsConfiguration_Limit_Cap, a French-Canadian
        /// user sees the neutral text, and this getter raises no error or warning.
        /// </summary>
        public static string Label_ApprovalsConfiguration_Limit_Cap {
            get {
                return ResourceManager.GetString("Label_ApprovalsConfiguration_Limit_Cap", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter reads the resources on every call. A screen that copies this text into a
        /// field once keeps the old language after the culture changes, and only reading the
        /// property again after the switch produces the new text. The same holds for every other
        /// property in the class.
        /// </summary>
        public static string Label_ApprovalsConfiguration_LimitTab {
            get {
                return ResourceManager.GetString("Label_ApprovalsConfiguration_LimitTab", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_ApprovalsConfiguration_ProjectLimit and the plural
        /// Label_ApprovalsConfiguration_ProjectLimits below are two unrelated keys. No count is
        /// taken and no plural rule is applied. A caller that shows a number beside this label must
        /// choose between the two properties itself, and languages with more than two plural forms
        /// get only these two.
        /// </summary>
        public static string Label_ApprovalsConfiguration_ProjectLimit {
            get {
                return ResourceManager.GetString("Label_ApprovalsConfiguration_ProjectLimit", resourceCulture);
            }
        }
        
        public static string Label_ApprovalsConfiguration_ProjectLimits {
            get {
                return ResourceManager.GetString("Label_ApprovalsConfiguration_ProjectLimits", resourceCulture);
            }
        }
        
        /// <summary>
        /// The class mixes the suffixes _Cap, _Caps, _CAPS and _Capitalized for casing variants,
        /// and each is simply part of a literal key. No shared mapping leads from a base key to its
        /// variants. A caller must therefore name the exact property, and adding a new variant
        /// means adding both a property and a resource entry.
        /// </summary>
        public static string Label_ApprovalsConfiguration_Submitted_Capitalized {
            get {
                return ResourceManager.GetString("Label_ApprovalsConfiguration_Submitted_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no usable resource set can be found for the requested culture or its neutral
        /// fallback, a .NET ResourceManager throws MissingManifestResourceException rather than
        /// returning null. This getter can therefore throw as well as return null. A null result
        /// means the resources loaded but held no entry named Label_ApprovalsEnableNote.
        /// </summary>
        public static string Label_ApprovalsEnableNote {
            get {
                return ResourceManager.GetString("Label_ApprovalsEnableNote", resourceCulture);
            }
        }
        
        public static string Label_ApprovalSteps {
            get {
                return ResourceManager.GetString("Label_ApprovalSteps", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_ApprovalTaskCompletionMode and Label_ApprovalTaskInitiationMode below differ only
        /// in their key. Both return display text and carry no mode value. Code that needs to know
        /// which mode is active must keep its own value and use these strings only to show it.
        /// </summary>
        public static string Label_ApprovalTaskCompletionMode {
            get {
                return ResourceManager.GetString("Label_ApprovalTaskCompletionMode", resourceCulture);
            }
        }
        
        public static string Label_ApprovalTaskInitiationMode {
            get {
                return ResourceManager.GetString("Label_ApprovalTaskInitiationMode", resourceCulture);
            }
        }
        
        public static string Label_ApprovalThreshold {
            get {
                return ResourceManager.GetString("Label_ApprovalThreshold", resourceCulture);
            }
        }
        
        public static string Label_ApprovalThreshold_Capitalized {
            get {
                return ResourceManager.GetString("Label_ApprovalThreshold_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Unlimited pair spells its capitalized variant without an underscore
        /// (Label_ApprovalUnlimitedCapitalized), unlike Label_ApprovalThreshold_Capitalized above.
        /// Because the key is matched exactly, copying a neighbouring key's pattern when adding a
        /// translation produces a name that never matches, and the getter then returns null.
        /// </summary>
        public static string Label_ApprovalUnlimited {
            get {
                return ResourceManager.GetString("Label_ApprovalUnlimited", resourceCulture);
            }
        }
        
        public static string Label_ApprovalUnlimitedCapitalized {
            get {
                return ResourceManager.GetString("Label_ApprovalUnlimitedCapitalized", resourceCulture);
            }
        }
        
        public static string Label_Approve {
            get {
                return ResourceManager.GetString("Label_Approve", resourceCulture);
            }
        }
        
        public static string Label_Approver {
            get {
                return ResourceManager.GetString("Label_Approver", resourceCulture);
            }
        }
        
        public static string Label_Approver_Cap {
            get {
                return ResourceManager.GetString("Label_Approver_Cap", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_Approvers is the plural counterpart of Label_Approver and is looked up under its
        /// own key. A culture can define one and not the other. In that case the two getters can
        /// return text from different cultures in the fallback chain for the same user.
        /// </summary>
        public static string Label_Approvers {
            get {
                return ResourceManager.GetString("Label_Approvers", resourceCulture);
            }
        }
        
        public static string Label_Approvers_Cap {
            get {
                return ResourceManager.GetString("Label_Approvers_Cap", resourceCulture);
            }
        }
        
        public static string Label_ApproversRequired {
            get {
                return ResourceManager.GetString("Label_ApproversRequired", resourceCulture);
            }
        }
        
        public static string Label_Apps {
            get {
                return ResourceManager.GetString("Label_Apps", resourceCulture);
            }
        }
        
        public static string Label_AppsAndLists {
            get {
                return ResourceManager.GetString("Label_AppsAndLists", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is passed verbatim, including the final segment after the last underscore, so
        /// any rename of that segment must be made in the resource data in the same change.
        /// </summary>
        public static string Label_AppSelector_kStore {
            get {
                return ResourceManager.GetString("Label_AppSelector_kStore", resourceCulture);
            }
        }
        
        public static string Label_AppWorkflow {
            get {
                return ResourceManager.GetString("Label_AppWorkflow", resourceCulture);
            }
        }
        
        public static string Label_AppWorkflow_Detail {
            get {
                return ResourceManager.GetString("Label_AppWorkflow_Detail", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_AppWorkflowIgnorePartition and the Info key after it are fetched separately.
        /// Showing the option with its explanation takes two lookups, and a culture may translate
        /// one while the other falls back.
        /// </summary>
        public static string Label_AppWorkflowIgnorePartition {
            get {
                return ResourceManager.GetString("Label_AppWorkflowIgnorePartition", resourceCulture);
            }
        }
        
        public static string Label_AppWorkflowIgnorePartitionInfo {
            get {
                return ResourceManager.GetString("Label_AppWorkflowIgnorePartitionInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Month names come from the resource entries, not from CultureInfo.DateTimeFormat.
        /// Label_April can therefore differ from the month name that date formatting produces for
        /// the same culture, because the two sources are maintained separately.
        /// </summary>
        public static string Label_April {
            get {
                return ResourceManager.GetString("Label_April", resourceCulture);
            }
        }
        
        public static string Label_Archived {
            get {
                return ResourceManager.GetString("Label_Archived", resourceCulture);
            }
        }
        
        public static string Label_Archiving {
            get {
                return ResourceManager.GetString("Label_Archiving", resourceCulture);
            }
        }
        
        public static string Label_ArchivingActiveDescription {
            get {
                return ResourceManager.GetString("Label_ArchivingActiveDescription", resourceCulture);
            }
        }
        
        public static string Label_ArchivingArchivedDescription {
            get {
                return ResourceManager.GetString("Label_ArchivingArchivedDescription", resourceCulture);
            }
        }
        
        public static string Label_ArchivingDisabledDescription {
            get {
                return ResourceManager.GetString("Label_ArchivingDisabledDescription", resourceCulture);
            }
        }
        
        public static string Label_ArchivingStatus {
            get {
                return ResourceManager.GetString("Label_ArchivingStatus", resourceCulture);
            }
        }
        
        public static string Label_Are_You_Sure_Remove {
            get {
                return ResourceManager.GetString("Label_Are_You_Sure_Remove", resourceCulture);
            }
        }
        
        public static string Label_AreaZoom {
            get {
                return ResourceManager.GetString("Label_AreaZoom", resourceCulture);
            }
        }
        
        /// <summary>
        /// Font names such as Arial also go through the localization lookup, so a culture's
        /// resources may supply different text for them. The returned value is whatever the entry
        /// holds. Code that uses it to select a real font depends on every culture keeping the
        /// entry unchanged.
        /// </summary>
        public static string Label_Arial {
            get {
                return ResourceManager.GetString("Label_Arial", resourceCulture);
            }
        }
        
        public static string Label_ArialBlack {
            get {
                return ResourceManager.GetString("Label_ArialBlack", resourceCulture);
            }
        }
        
        public static string Label_ArialNarrow {
            get {
                return ResourceManager.GetString("Label_ArialNarrow", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only display text comes back, never a sort direction. Comparing this string against a
        /// fixed English word to decide how to sort breaks as soon as another culture is in effect,
        /// so the direction has to be kept as a separate value.
        /// </summary>
        public static string Label_Ascending {
            get {
                return ResourceManager.GetString("Label_Ascending", resourceCulture);
            }
        }
        
        public static string Label_AskMeLater {
            get {
                return ResourceManager.GetString("Label_AskMeLater", resourceCulture);
            }
        }
        
        public static string Label_Asset {
            get {
                return ResourceManager.GetString("Label_Asset", resourceCulture);
            }
        }
        
        public static string Label_Assets {
            get {
                return ResourceManager.GetString("Label_Assets", resourceCulture);
            }
        }
        
        public static string Label_AssetType {
            get {
                return ResourceManager.GetString("Label_AssetType", resourceCulture);
            }
        }
        
        public static string Label_AssetTypes {
            get {
                return ResourceManager.GetString("Label_AssetTypes", resourceCulture);
            }
        }
        
        public static string Label_Assign {
            get {
                return ResourceManager.GetString("Label_Assign", resourceCulture);
            }
        }
        
        public static string Label_Assign_To {
            get {
                return ResourceManager.GetString("Label_Assign_To", resourceCulture);
            }
        }
        
        public static string Label_AssignALicense {
            get {
                return ResourceManager.GetString("Label_AssignALicense", resourceCulture);
            }
        }
        
        public static string Label_Assigned_To_Caps {
            get {
                return ResourceManager.GetString("Label_Assigned_To_Caps", resourceCulture);
            }
        }
        
        public static string Label_AssignedTo {
            get {
                return ResourceManager.GetString("Label_AssignedTo", resourceCulture);
            }
        }
        
        public static string Label_AssignLicenses {
            get {
                return ResourceManager.GetString("Label_AssignLicenses", resourceCulture);
            }
        }
        
        public static string Label_Assignments {
            get {
                return ResourceManager.GetString("Label_Assignments", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter checks no selection. It only returns the stored message text, so the check
        /// the text describes is not made here.
        /// </summary>
        public static string Label_AtLeastOneOptionSelected {
            get {
                return ResourceManager.GetString("Label_AtLeastOneOptionSelected", resourceCulture);
            }
        }
        
        public static string Label_Attach {
            get {
                return ResourceManager.GetString("Label_Attach", resourceCulture);
            }
        }
        
        public static string Label_AttachFile {
            get {
                return ResourceManager.GetString("Label_AttachFile", resourceCulture);
            }
        }
        
        public static string Label_AttachmentDialog {
            get {
                return ResourceManager.GetString("Label_AttachmentDialog", resourceCulture);
            }
        }
        
        public static string Label_AttemptToOpen {
            get {
                return ResourceManager.GetString("Label_AttemptToOpen", resourceCulture);
            }
        }
        
        public static string Label_Attention {
            get {
                return ResourceManager.GetString("Label_Attention", resourceCulture);
            }
        }
        
        public static string Label_Attribute {
            get {
                return ResourceManager.GetString("Label_Attribute", resourceCulture);
            }
        }
        
        public static string Label_AttributeName_Capitalized {
            get {
                return ResourceManager.GetString("Label_AttributeName_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Attributes {
            get {
                return ResourceManager.GetString("Label_Attributes", resourceCulture);
            }
        }
        
        public static string Label_AttributeTokens {
            get {
                return ResourceManager.GetString("Label_AttributeTokens", resourceCulture);
            }
        }
        
        public static string Label_Audience {
            get {
                return ResourceManager.GetString("Label_Audience", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_August is looked up on its own, like Label_April. No month index or calendar is
        /// involved, so the text is the same whichever calendar the current culture uses.
        /// </summary>
        public static string Label_August {
            get {
                return ResourceManager.GetString("Label_August", resourceCulture);
            }
        }
        
        public static string Label_AuthenticationGroup {
            get {
                return ResourceManager.GetString("Label_AuthenticationGroup", resourceCulture);
            }
        }
        
        public static string Label_AuthenticationGroups {
            get {
                return ResourceManager.GetString("Label_AuthenticationGroups", resourceCulture);
            }
        }
        
        public static string Label_AuthenticationViewAutoApproveRequest {
            get {
                return ResourceManager.GetString("Label_AuthenticationViewAutoApproveRequest", resourceCulture);
            }
        }
        
        /// <summary>
        /// The password labels here, from minimum length through strength requirement, return text
        /// only. These getters hold no minimum value or rule, so any number shown beside a label
        /// must come from the caller.
        /// </summary>
        public static string Label_AuthenticationViewPasswordMinLengthLabel {
            get {
                return ResourceManager.GetString("Label_AuthenticationViewPasswordMinLengthLabel", resourceCulture);
            }
        }
        
        public static string Label_AuthenticationViewPasswordMinLowerCaseLabel {
            get {
                return ResourceManager.GetString("Label_AuthenticationViewPasswordMinLowerCaseLabel", resourceCulture);
            }
        }
        
        public static string Label_AuthenticationViewPasswordMinNumsLabel {
            get {
                return ResourceManager.GetString("Label_AuthenticationViewPasswordMinNumsLabel", resourceCulture);
            }
        }
        
        public static string Label_AuthenticationViewPasswordMinSpecsLabel {
            get {
                return ResourceManager.GetString("Label_AuthenticationViewPasswordMinSpecsLabel", resourceCulture);
            }
        }
        
        public static string Label_AuthenticationViewPasswordMinUpperCaseLabel {
            get {
                return ResourceManager.GetString("Label_AuthenticationViewPasswordMinUpperCaseLabel", resourceCulture);
            }
        }
        
        public static string Label_AuthenticationViewPasswordStrengthRequirementLabel {
            get {
                return ResourceManager.GetString("Label_AuthenticationViewPasswordStrengthRequirementLabel", resourceCulture);
            }
        }
        
        public static string Label_Author {
            get {
                return ResourceManager.GetString("Label_Author", resourceCulture);
            }
        }
        
        public static string Label_Author_Caps {
            get {
                return ResourceManager.GetString("Label_Author_Caps", resourceCulture);
            }
        }
        
        public static string Label_Authorization {
            get {
                return ResourceManager.GetString("Label_Authorization", resourceCulture);
            }
        }
        
        public static string Label_AuthorizedUsers {
            get {
                return ResourceManager.GetString("Label_AuthorizedUsers", resourceCulture);
            }
        }
        
        /// <summary>
        /// The colon is part of the resource text, so each culture can place and space it by its
        /// own conventions. Building this label as Label_Author plus a literal colon would bypass
        /// that. It would, for example, drop the space that French typography puts before a colon.
        /// </summary>
        public static string Label_AuthorWithColon {
            get {
                return ResourceManager.GetString("Label_AuthorWithColon", resourceCulture);
            }
        }
        
        public static string Label_Auto {
            get {
                return ResourceManager.GetString("Label_Auto", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key separates its words with underscores, while most neighbouring keys run words
        /// together. The literal must be copied exactly: Label_AutoExpireOnUpdate would be a
        /// different key and would return null.
        /// </summary>
        public static string Label_Auto_Expire_On_Update {
            get {
                return ResourceManager.GetString("Label_Auto_Expire_On_Update", resourceCulture);
            }
        }
        
        public static string Label_AutoIncrementRevisionNumber {
            get {
                return ResourceManager.GetString("Label_AutoIncrementRevisionNumber", resourceCulture);
            }
        }
        
        public static string Label_Automation {
            get {
                return ResourceManager.GetString("Label_Automation", resourceCulture);
            }
        }
        
        public static string Label_AutoNumberNew {
            get {
                return ResourceManager.GetString("Label_AutoNumberNew", resourceCulture);
            }
        }
        
        public static string Label_AutoRecordWeatherInfo {
            get {
                return ResourceManager.GetString("Label_AutoRecordWeatherInfo", resourceCulture);
            }
        }
        
        public static string Label_AutoSuggest {
            get {
                return ResourceManager.GetString("Label_AutoSuggest", resourceCulture);
            }
        }
        
        public static string Label_AutoSuggestNextWholeNumber {
            get {
                return ResourceManager.GetString("Label_AutoSuggestNextWholeNumber", resourceCulture);
            }
        }
        
        public static string Label_Availability {
            get {
                return ResourceManager.GetString("Label_Availability", resourceCulture);
            }
        }
        
        public static string Label_Available {
            get {
                return ResourceManager.GetString("Label_Available", resourceCulture);
            }
        }
        
        /// <summary>
        /// The all-caps form comes from the resource itself. The getter never calls ToUpper, so the
        /// casing follows what each culture's entry contains, not upper-casing rules applied at run
        /// time.
        /// </summary>
        public static string Label_Available_CAPS {
            get {
                return ResourceManager.GetString("Label_Available_CAPS", resourceCulture);
            }
        }
        
        public static string Label_AvailableGroups {
            get {
                return ResourceManager.GetString("Label_AvailableGroups", resourceCulture);
            }
        }
        
        public static string Label_Average {
            get {
                return ResourceManager.GetString("Label_Average", resourceCulture);
            }
        }
        
        public static string Label_AwaitingReview {
            get {
                return ResourceManager.GetString("Label_AwaitingReview", resourceCulture);
            }
        }
        
        public static string Label_Back {
            get {
                return ResourceManager.GetString("Label_Back", resourceCulture);
            }
        }
        
        public static string Label_Bar {
            get {
                return ResourceManager.GetString("Label_Bar", resourceCulture);
            }
        }
        
        public static string Label_BaselineRate {
            get {
                return ResourceManager.GetString("Label_BaselineRate", resourceCulture);
            }
        }
        
        public static string Label_BaseSettingsOn {
            get {
                return ResourceManager.GetString("Label_BaseSettingsOn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_BaseSettingsOn and Label_BaseSettingsOnWithColon are two entries, so a culture can
        /// translate them differently. Nothing keeps the text before the colon identical between
        /// the two.
        /// </summary>
        public static string Label_BaseSettingsOnWithColon {
            get {
                return ResourceManager.GetString("Label_BaseSettingsOnWithColon", resourceCulture);
            }
        }
        
        public static string Label_BatchDate {
            get {
                return ResourceManager.GetString("Label_BatchDate", resourceCulture);
            }
        }
        
        public static string Label_BatchName {
            get {
                return ResourceManager.GetString("Label_BatchName", resourceCulture);
            }
        }
        
        public static string Label_Bcc {
            get {
                return ResourceManager.GetString("Label_Bcc", resourceCulture);
            }
        }
        
        public static string Label_BeginDate {
            get {
                return ResourceManager.GetString("Label_BeginDate", resourceCulture);
            }
        }
        
        public static string Label_Beginning {
            get {
                return ResourceManager.GetString("Label_Beginning", resourceCulture);
            }
        }
        
        public static string Label_Beta_Caps {
            get {
                return ResourceManager.GetString("Label_Beta_Caps", resourceCulture);
            }
        }
        
        public static string Label_BetaFeature {
            get {
                return ResourceManager.GetString("Label_BetaFeature", resourceCulture);
            }
        }
        
        /// <summary>
        /// Description keys return longer prose through the same lookup as short labels. The getter
        /// does not trim, wrap or shorten the text, so layout has to cope with whatever length a
        /// culture supplies.
        /// </summary>
        public static string Label_BetaFeature_DarkThemeDescription {
            get {
                return ResourceManager.GetString("Label_BetaFeature_DarkThemeDescription", resourceCulture);
            }
        }
        
        public static string Label_Bid {
            get {
                return ResourceManager.GetString("Label_Bid", resourceCulture);
            }
        }
        
        public static string Label_BillingAddress {
            get {
                return ResourceManager.GetString("Label_BillingAddress", resourceCulture);
            }
        }
        
        public static string Label_Bluebeam {
            get {
                return ResourceManager.GetString("Label_Bluebeam", resourceCulture);
            }
        }
        
        public static string Label_BluebeamMarkup {
            get {
                return ResourceManager.GetString("Label_BluebeamMarkup", resourceCulture);
            }
        }
        
        public static string Label_Bold {
            get {
                return ResourceManager.GetString("Label_Bold", resourceCulture);
            }
        }
        
        public static string Label_Bottom {
            get {
                return ResourceManager.GetString("Label_Bottom", resourceCulture);
            }
        }
        
        public static string Label_Box {
            get {
                return ResourceManager.GetString("Label_Box", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_Box and Label_Box_Capitalized are independent entries. If the capitalized entry is
        /// absent from a culture, its lookup falls back separately and may return text in a
        /// different language from Label_Box.
        /// </summary>
        public static string Label_Box_Capitalized {
            get {
                return ResourceManager.GetString("Label_Box_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_BoxFolderId {
            get {
                return ResourceManager.GetString("Label_BoxFolderId", resourceCulture);
            }
        }
        
        public static string Label_BriefDescription {
            get {
                return ResourceManager.GetString("Label_BriefDescription", resourceCulture);
            }
        }
        
        public static string Label_Browse {
            get {
                return ResourceManager.GetString("Label_Browse", resourceCulture);
            }
        }
        
        public static string Label_Browse_Capitalized {
            get {
                return ResourceManager.GetString("Label_Browse_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_BrowseAll {
            get {
                return ResourceManager.GetString("Label_BrowseAll", resourceCulture);
            }
        }
        
        public static string Label_Budget {
            get {
                return ResourceManager.GetString("Label_Budget", resourceCulture);
            }
        }
        
        public static string Label_Budget_Caps {
            get {
                return ResourceManager.GetString("Label_Budget_Caps", resourceCulture);
            }
        }
        
        public static string Label_BudgetApproved {
            get {
                return ResourceManager.GetString("Label_BudgetApproved", resourceCulture);
            }
        }
        
        public static string Label_BudgetEstimated {
            get {
                return ResourceManager.GetString("Label_BudgetEstimated", resourceCulture);
            }
        }
        
        public static string Label_BudgetGuards {
            get {
                return ResourceManager.GetString("Label_BudgetGuards", resourceCulture);
            }
        }
        
        public static string Label_BudgetOnlyAtLeafNodes {
            get {
                return ResourceManager.GetString("Label_BudgetOnlyAtLeafNodes", resourceCulture);
            }
        }
        
        public static string Label_BudgetOriginal {
            get {
                return ResourceManager.GetString("Label_BudgetOriginal", resourceCulture);
            }
        }
        
        public static string Label_BudgetTotal {
            get {
                return ResourceManager.GetString("Label_BudgetTotal", resourceCulture);
            }
        }
        
        public static string Label_BulletedList {
            get {
                return ResourceManager.GetString("Label_BulletedList", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in a lower-case word. Under default case-sensitive matching, Label_by and
        /// a hypothetical Label_By are distinct keys. The capitalized form below uses a different
        /// name entirely, Label_ByCapitalized, rather than a suffix on this one.
        /// </summary>
        public static string Label_by {
            get {
                return ResourceManager.GetString("Label_by", resourceCulture);
            }
        }
        
        public static string Label_ByCapitalized {
            get {
                return ResourceManager.GetString("Label_ByCapitalized", resourceCulture);
            }
        }
        
        public static string Label_CalculateFromDocumentTotal {
            get {
                return ResourceManager.GetString("Label_CalculateFromDocumentTotal", resourceCulture);
            }
        }
        
        public static string Label_CalculateFromMarkupTotal {
            get {
                return ResourceManager.GetString("Label_CalculateFromMarkupTotal", resourceCulture);
            }
        }
        
        public static string Label_Calculation {
            get {
                return ResourceManager.GetString("Label_Calculation", resourceCulture);
            }
        }
        
        public static string Label_Calculations {
            get {
                return ResourceManager.GetString("Label_Calculations", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key itself is written in capitals, so the literal must keep that casing. Under
        /// default matching, a lookup for Label_Calculations_CAPS would not find this entry.
        /// Label_CALCULATIONSANDSUMMARY_CAPS follows the same pattern.
        /// </summary>
        public static string Label_CALCULATIONS_CAPS {
            get {
                return ResourceManager.GetString("Label_CALCULATIONS_CAPS", resourceCulture);
            }
        }
        
        public static string Label_CALCULATIONSANDSUMMARY_CAPS {
            get {
                return ResourceManager.GetString("Label_CALCULATIONSANDSUMMARY_CAPS", resourceCulture);
            }
        }
        
        public static string Label_Calendar {
            get {
                return ResourceManager.GetString("Label_Calendar", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three Cancel keys follow: the base, _Capitalized and _Caps. Each is fetched
        /// independently, so switching a button from one to another changes only which entry is
        /// read.
        /// </summary>
        public static string Label_Cancel {
            get {
                return ResourceManager.GetString("Label_Cancel", resourceCulture);
            }
        }
        
        public static string Label_Cancel_Capitalized {
            get {
                return ResourceManager.GetString("Label_Cancel_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Cancel_Caps {
            get {
                return ResourceManager.GetString("Label_Cancel_Caps", resourceCulture);
            }
        }
        
        public static string Label_CancelAndCreateNewCompany {
            get {
                return ResourceManager.GetString("Label_CancelAndCreateNewCompany", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_Canceled and Label_Cancelled further down are separate keys with separate entries.
        /// The code neither merges them nor prefers one, and a caller gets whichever spelling's
        /// entry it names.
        /// </summary>
        public static string Label_Canceled {
            get {
                return ResourceManager.GetString("Label_Canceled", resourceCulture);
            }
        }
        
        public static string Label_Canceling {
            get {
                return ResourceManager.GetString("Label_Canceling", resourceCulture);
            }
        }
        
        public static string Label_Cancelled {
            get {
                return ResourceManager.GetString("Label_Cancelled", resourceCulture);
            }
        }
        
        public static string Label_CancelOrder {
            get {
                return ResourceManager.GetString("Label_CancelOrder", resourceCulture);
            }
        }
        
        public static string Label_CancelSearch {
            get {
                return ResourceManager.GetString("Label_CancelSearch", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CannotView entries below form a caption plus three detail messages, each looked up
        /// on its own. Showing the caption with one detail costs two lookups, and the pair can come
        /// from different cultures if only one entry is translated.
        /// </summary>
        public static string Label_CannotSelectFile {
            get {
                return ResourceManager.GetString("Label_CannotSelectFile", resourceCulture);
            }
        }
        
        public static string Label_CannotViewFileCaption {
            get {
                return ResourceManager.GetString("Label_CannotViewFileCaption", resourceCulture);
            }
        }
        
        public static string Label_CannotViewFileRenderingDetails {
            get {
                return ResourceManager.GetString("Label_CannotViewFileRenderingDetails", resourceCulture);
            }
        }
        
        public static string Label_CannotViewFileUnsupportedDetails {
            get {
                return ResourceManager.GetString("Label_CannotViewFileUnsupportedDetails", resourceCulture);
            }
        }
        
        public static string Label_CannotViewFileUploadedDetails {
            get {
                return ResourceManager.GetString("Label_CannotViewFileUploadedDetails", resourceCulture);
            }
        }
        
        public static string Label_CapitalPlan {
            get {
                return ResourceManager.GetString("Label_CapitalPlan", resourceCulture);
            }
        }
        
        public static string Label_CapitalPlan_Amount {
            get {
                return ResourceManager.GetString("Label_CapitalPlan_Amount", resourceCulture);
            }
        }
        
        public static string Label_CapitalPlan_AmountAllocated {
            get {
                return ResourceManager.GetString("Label_CapitalPlan_AmountAllocated", resourceCulture);
            }
        }
        
        public static string Label_CapitalPlan_Released {
            get {
                return ResourceManager.GetString("Label_CapitalPlan_Released", resourceCulture);
            }
        }
        
        public static string Label_CapitalPlan_Remaining {
            get {
                return ResourceManager.GetString("Label_CapitalPlan_Remaining", resourceCulture);
            }
        }
        
        public static string Label_CaptureFrequency {
            get {
                return ResourceManager.GetString("Label_CaptureFrequency", resourceCulture);
            }
        }
        
        public static string Label_Category {
            get {
                return ResourceManager.GetString("Label_Category", resourceCulture);
            }
        }
        
        public static string Label_Caution {
            get {
                return ResourceManager.GetString("Label_Caution", resourceCulture);
            }
        }
        
        public static string Label_Cc {
            get {
                return ResourceManager.GetString("Label_Cc", resourceCulture);
            }
        }
        
        public static string Label_Center {
            get {
                return ResourceManager.GetString("Label_Center", resourceCulture);
            }
        }
        
        /// <summary>
        /// The abbreviation is text only. No unit conversion or measurement happens here, so a
        /// value shown beside it must already be in the unit the text names.
        /// </summary>
        public static string Label_CentimetersAbbv {
            get {
                return ResourceManager.GetString("Label_CentimetersAbbv", resourceCulture);
            }
        }
        
        public static string Label_CenturyGothic {
            get {
                return ResourceManager.GetString("Label_CenturyGothic", resourceCulture);
            }
        }
        
        public static string Label_Change {
            get {
                return ResourceManager.GetString("Label_Change", resourceCulture);
            }
        }
        
        public static string Label_ChangeCompany {
            get {
                return ResourceManager.GetString("Label_ChangeCompany", resourceCulture);
            }
        }
        
        public static string Label_ChangeCriteria {
            get {
                return ResourceManager.GetString("Label_ChangeCriteria", resourceCulture);
            }
        }
        
        public static string Label_ChangeDomain {
            get {
                return ResourceManager.GetString("Label_ChangeDomain", resourceCulture);
            }
        }
        
        public static string Label_ChangeOrder {
            get {
                return ResourceManager.GetString("Label_ChangeOrder", resourceCulture);
            }
        }
        
        public static string Label_ChangePassword {
            get {
                return ResourceManager.GetString("Label_ChangePassword", resourceCulture);
            }
        }
        
        public static string Label_ChangeProject {
            get {
                return ResourceManager.GetString("Label_ChangeProject", resourceCulture);
            }
        }
        
        public static string Label_ChangeStyles {
            get {
                return ResourceManager.GetString("Label_ChangeStyles", resourceCulture);
            }
        }
        
        public static string Label_CharacterAbbv {
            get {
                return ResourceManager.GetString("Label_CharacterAbbv", resourceCulture);
            }
        }
        
        public static string Label_Charts {
            get {
                return ResourceManager.GetString("Label_Charts", resourceCulture);
            }
        }
        
        public static string Label_Charts_Description {
            get {
                return ResourceManager.GetString("Label_Charts_Description", resourceCulture);
            }
        }
        
        public static string Label_Chat {
            get {
                return ResourceManager.GetString("Label_Chat", resourceCulture);
            }
        }
        
        public static string Label_CheckSystemRequirements {
            get {
                return ResourceManager.GetString("Label_CheckSystemRequirements", resourceCulture);
            }
        }
        
        public static string Label_Chronicle_Capitalized {
            get {
                return ResourceManager.GetString("Label_Chronicle_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_City {
            get {
                return ResourceManager.GetString("Label_City", resourceCulture);
            }
        }
        
        public static string Label_Clear {
            get {
                return ResourceManager.GetString("Label_Clear", resourceCulture);
            }
        }
        
        public static string Label_ClearAll {
            get {
                return ResourceManager.GetString("Label_ClearAll", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is returned exactly as stored, and no string.Format call is made here. If the
        /// entry contains placeholders, filling them is left to the caller, and an unfilled entry
        /// shows its raw braces.
        /// </summary>
        public static string Label_ClearAllFormat {
            get {
                return ResourceManager.GetString("Label_ClearAllFormat", resourceCulture);
            }
        }
        
        public static string Label_ClearAllMarkups {
            get {
                return ResourceManager.GetString("Label_ClearAllMarkups", resourceCulture);
            }
        }
        
        public static string Label_ClearCachedCredentials {
            get {
                return ResourceManager.GetString("Label_ClearCachedCredentials", resourceCulture);
            }
        }
        
        public static string Label_ClearFilter {
            get {
                return ResourceManager.GetString("Label_ClearFilter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_ClearFiltersCaps is plural and upper-cased, while Label_ClearFilter above is
        /// singular. The two keys differ in more than casing and need not hold the same wording.
        /// </summary>
        public static string Label_ClearFiltersCaps {
            get {
                return ResourceManager.GetString("Label_ClearFiltersCaps", resourceCulture);
            }
        }
        
        public static string Label_ClickForDetails {
            get {
                return ResourceManager.GetString("Label_ClickForDetails", resourceCulture);
            }
        }
        
        public static string Label_ClickForHistory {
            get {
                return ResourceManager.GetString("Label_ClickForHistory", resourceCulture);
            }
        }
        
        public static string Label_ClickToSelectUserProfile {
            get {
                return ResourceManager.GetString("Label_ClickToSelectUserProfile", resourceCulture);
            }
        }
        
        public static string Label_Client {
            get {
                return ResourceManager.GetString("Label_Client", resourceCulture);
            }
        }
        
        public static string Label_ClientId {
            get {
                return ResourceManager.GetString("Label_ClientId", resourceCulture);
            }
        }
        
        public static string Label_ClientManagement {
            get {
                return ResourceManager.GetString("Label_ClientManagement", resourceCulture);
            }
        }
        
        public static string Label_ClientName {
            get {
                return ResourceManager.GetString("Label_ClientName", resourceCulture);
            }
        }
        
        public static string Label_Clients {
            get {
                return ResourceManager.GetString("Label_Clients", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this returns only the resource text stored under its key. It
        /// reads no configuration or credential value.
        /// </summary>
        public static string Label_ClientSecret {
            get {
                return ResourceManager.GetString("Label_ClientSecret", resourceCulture);
            }
        }
        
        public static string Label_Clipboard {
            get {
                return ResourceManager.GetString("Label_Clipboard", resourceCulture);
            }
        }
        
        public static string Label_Close {
            get {
                return ResourceManager.GetString("Label_Close", resourceCulture);
            }
        }
        
        public static string Label_Closed {
            get {
                return ResourceManager.GetString("Label_Closed", resourceCulture);
            }
        }
        
        public static string Label_ClosedMarkup {
            get {
                return ResourceManager.GetString("Label_ClosedMarkup", resourceCulture);
            }
        }
        
        public static string Label_Cloud {
            get {
                return ResourceManager.GetString("Label_Cloud", resourceCulture);
            }
        }
        
        public static string Label_ClusteredBar {
            get {
                return ResourceManager.GetString("Label_ClusteredBar", resourceCulture);
            }
        }
        
        public static string Label_Code {
            get {
                return ResourceManager.GetString("Label_Code", resourceCulture);
            }
        }
        
        public static string Label_Code_Caps {
            get {
                return ResourceManager.GetString("Label_Code_Caps", resourceCulture);
            }
        }
        
        public static string Label_CollapseAll {
            get {
                return ResourceManager.GetString("Label_CollapseAll", resourceCulture);
            }
        }
        
        public static string Label_Color {
            get {
                return ResourceManager.GetString("Label_Color", resourceCulture);
            }
        }
        
        public static string Label_Column {
            get {
                return ResourceManager.GetString("Label_Column", resourceCulture);
            }
        }
        
        public static string Label_Columns {
            get {
                return ResourceManager.GetString("Label_Columns", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is fixed by the resource entry. This getter has no flag or date, so it cannot
        /// tell whether the thing it labels is available.
        /// </summary>
        public static string Label_ComingSoon {
            get {
                return ResourceManager.GetString("Label_ComingSoon", resourceCulture);
            }
        }
        
        public static string Label_Comments {
            get {
                return ResourceManager.GetString("Label_Comments", resourceCulture);
            }
        }
        
        public static string Label_Comments_Capitalized {
            get {
                return ResourceManager.GetString("Label_Comments_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_CommentSection {
            get {
                return ResourceManager.GetString("Label_CommentSection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Token labels return a display name only; no token list is built and no substitution is
        /// performed here.
        /// </summary>
        public static string Label_CommonTokens {
            get {
                return ResourceManager.GetString("Label_CommonTokens", resourceCulture);
            }
        }
        
        public static string Label_Company {
            get {
                return ResourceManager.GetString("Label_Company", resourceCulture);
            }
        }
        
        public static string Label_Company_Caps {
            get {
                return ResourceManager.GetString("Label_Company_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_CompanyId returns a label for display, not an identifier value; no company data is
        /// read here.
        /// </summary>
        public static string Label_CompanyId {
            get {
                return ResourceManager.GetString("Label_CompanyId", resourceCulture);
            }
        }
        
        public static string Label_CompanyInformation {
            get {
                return ResourceManager.GetString("Label_CompanyInformation", resourceCulture);
            }
        }
        
        public static string Label_CompanyMatches {
            get {
                return ResourceManager.GetString("Label_CompanyMatches", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label_CompanyMessageAfterSearch is a message rather than a short label, but it is
        /// fetched the same way. The getter does not know whether a search has run and returns the
        /// same text whatever the outcome.
        /// </summary>
        public static string Label_CompanyMessageAfterSearch {
            get {
                return ResourceManager.GetString("Label_CompanyMessageAfterSearch", resourceCulture);
            }
        }
        
        public static string Label_CompanyName {
            get {
                return ResourceManager.GetString("Label_CompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        /// When the key is missing from every culture in the fallback chain, callers that use the
        /// result directly, for example by reading its Length, get a NullReferenceException. String
        /// concatenation instead treats the null as empty and silently drops the label.
        /// </summary>
        public static string Label_CompanyNotFound {
            get {
                return ResourceManager.GetString("Label_CompanyNotFound", resourceCulture);
            }
        }
    }
}
