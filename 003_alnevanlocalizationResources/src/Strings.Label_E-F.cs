using System;

namespace alnevan.localization.Resources {
    public partial class Strings {

        /// <summary>
        ///   Looks up a localized string similar to Enable Approval Task Delegation.
        /// </summary>
        public static string Label_EnableApprovalTaskDelegation {
            // Every property in this class follows one pattern: it passes its own name as the
            // resource key and resourceCulture as the culture. ResourceManager.GetString returns
            // null when no entry with that key exists for the culture or any fallback. Renaming a
            // property without renaming the resx entry therefore yields null rather than a compile
            // error.
            get {
                // The key literal has to match the resx entry character for character, because
                // resource lookup is case-sensitive by default. Label_Enabled and
                // Label_Enabled_Capitalized are separate entries even though their English text is
                // the same.
                return ResourceManager.GetString("Label_EnableApprovalTaskDelegation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable CSV Download.
        /// </summary>
        public static string Label_EnableCsvDownload {
            get {
                return ResourceManager.GetString("Label_EnableCsvDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        public static string Label_Enabled {
            get {
                return ResourceManager.GetString("Label_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        public static string Label_Enabled_Capitalized {
            get {
                // This key is separate from Label_Enabled, so a translation can change casing or
                // wording for this variant alone. Callers that pick one key over the other depend
                // on that split.
                return ResourceManager.GetString("Label_Enabled_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Data Store.
        /// </summary>
        public static string Label_EnableDataStore {
            get {
                return ResourceManager.GetString("Label_EnableDataStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Spell Check.
        /// </summary>
        public static string Label_EnableSpellCheck {
            get {
                return ResourceManager.GetString("Label_EnableSpellCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Title Block Extraction.
        /// </summary>
        public static string Label_EnableTitleBlockExtraction {
            get {
                return ResourceManager.GetString("Label_EnableTitleBlockExtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable XLSX Download.
        /// </summary>
        public static string Label_EnableXlsxDownload {
            get {
                return ResourceManager.GetString("Label_EnableXlsxDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public static string Label_End {
            get {
                return ResourceManager.GetString("Label_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Date.
        /// </summary>
        public static string Label_EndDate {
            get {
                return ResourceManager.GetString("Label_EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Date.
        /// </summary>
        public static string Label_EndDate_Caps {
            get {
                // This variant has its own key apart from Label_EndDate, so each can be translated
                // separately.
                return ResourceManager.GetString("Label_EndDate_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finishing synchronizing the folder.
        /// </summary>
        public static string Label_EndFolderSync {
            get {
                return ResourceManager.GetString("Label_EndFolderSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ending.
        /// </summary>
        public static string Label_Ending {
            get {
                return ResourceManager.GetString("Label_Ending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ends with.
        /// </summary>
        public static string Label_EndShare {
            get {
                // The English text is a lowercase phrase, which fits it being joined into a longer
                // condition sentence. A translation that changes word order may not read correctly
                // when joined the same way.
                return ResourceManager.GetString("Label_EndShare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ending.
        /// </summary>
        public static string Label_EndShare_Capitalized {
            get {
                // The English text here is "Ending", not the "ends with" used by Label_EndShare,
                // so the two keys are not interchangeable.
                return ResourceManager.GetString("Label_EndShare_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ends with.
        /// </summary>
        public static string Label_EndsWith {
            get {
                // This key has the same English text as Label_EndShare, but the two are separate
                // entries and can diverge in other cultures.
                return ResourceManager.GetString("Label_EndsWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enroll.
        /// </summary>
        public static string Label_Enroll {
            get {
                return ResourceManager.GetString("Label_Enroll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enroll and login.
        /// </summary>
        public static string Label_EnrollAndLogin {
            get {
                return ResourceManager.GetString("Label_EnrollAndLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enrolled.
        /// </summary>
        public static string Label_Enrolled {
            get {
                return ResourceManager.GetString("Label_Enrolled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enrolling.
        /// </summary>
        public static string Label_Enrolling {
            get {
                return ResourceManager.GetString("Label_Enrolling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enrollment is starting. This may take a while.
        /// </summary>
        public static string Label_EnrollmentStarting {
            get {
                return ResourceManager.GetString("Label_EnrollmentStarting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter PIN.
        /// </summary>
        public static string Label_Enter_PIN {
            get {
                return ResourceManager.GetString("Label_Enter_PIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter code.
        /// </summary>
        public static string Label_EnterCode {
            get {
                return ResourceManager.GetString("Label_EnterCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter condition....
        /// </summary>
        public static string Label_EnterCondition {
            get {
                // The trailing ellipsis is part of the stored text. Callers should not add their
                // own.
                return ResourceManager.GetString("Label_EnterCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.00.
        /// </summary>
        public static string Label_EnterFixedAmount {
            get {
                // The value is the literal text "0.00". Nothing here formats a number with it; it
                // comes back as a plain string.
                return ResourceManager.GetString("Label_EnterFixedAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter line item formula.
        /// </summary>
        public static string Label_EnterLineItemFormula {
            get {
                return ResourceManager.GetString("Label_EnterLineItemFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.0%.
        /// </summary>
        public static string Label_EnterPercentage {
            get {
                // The value is the literal text "0.0%". It is returned as a plain string and is
                // not applied as a numeric format.
                return ResourceManager.GetString("Label_EnterPercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter search terms.
        /// </summary>
        public static string Label_EnterSearchTerms {
            get {
                return ResourceManager.GetString("Label_EnterSearchTerms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter TOTP code.
        /// </summary>
        public static string Label_EnterTotpCode {
            get {
                return ResourceManager.GetString("Label_EnterTotpCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter URL.
        /// </summary>
        public static string Label_EnterURL {
            get {
                return ResourceManager.GetString("Label_EnterURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter verification code.
        /// </summary>
        public static string Label_EnterVerificationCode {
            get {
                return ResourceManager.GetString("Label_EnterVerificationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entity.
        /// </summary>
        public static string Label_Entity {
            get {
                return ResourceManager.GetString("Label_Entity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {ATTRIBUTES}.
        /// </summary>
        public static string Label_EntityAttributeTokens {
            get {
                // The value is a brace-wrapped token in upper case. If a caller passes it through
                // string.Format, the braces must be escaped or the call throws FormatException,
                // because the braces do not hold a numeric index.
                return ResourceManager.GetString("Label_EntityAttributeTokens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entity Def Name.
        /// </summary>
        public static string Label_EntityDefName_Capitalized {
            get {
                return ResourceManager.GetString("Label_EntityDefName_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processed to {0} by {1} on {2}.
        /// </summary>
        public static string Label_EntityFlow_ProcessedToBy {
            get {
                // This is a composite format with three slots. string.Format needs at least three
                // arguments; with fewer it throws FormatException. A translation may reorder {0},
                // {1} and {2}, but must keep all three indices.
                return ResourceManager.GetString("Label_EntityFlow_ProcessedToBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entity Selector.
        /// </summary>
        public static string Label_EntitySelector {
            get {
                return ResourceManager.GetString("Label_EntitySelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Entities.
        /// </summary>
        public static string Label_EntitySelector_AllItems {
            get {
                return ResourceManager.GetString("Label_EntitySelector_AllItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select An Entity Type.
        /// </summary>
        public static string Label_EntitySelector_SelectType {
            get {
                return ResourceManager.GetString("Label_EntitySelector_SelectType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entity Selector.
        /// </summary>
        public static string Label_EntitySelector_WindowTitle {
            get {
                // This key has the same English text as Label_EntitySelector, but it is a separate
                // entry, so the window title can be translated apart from the control label.
                return ResourceManager.GetString("Label_EntitySelector_WindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entity Source.
        /// </summary>
        public static string Label_EntitySource {
            get {
                return ResourceManager.GetString("Label_EntitySource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entity Types.
        /// </summary>
        public static string Label_EntityTypes {
            get {
                return ResourceManager.GetString("Label_EntityTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Label_Error {
            get {
                return ResourceManager.GetString("Label_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error While Attempting to Retrieve Data. Save this report and retry later.
        /// </summary>
        public static string Label_Error_ReportRetrieveData {
            get {
                // The message is two sentences stored as one entry, so it is translated as one
                // unit.
                return ResourceManager.GetString("Label_Error_ReportRetrieveData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code.
        /// </summary>
        public static string Label_Error_WorkBreakdown_Code {
            get {
                // The English text is only "Code", even though the key sits under
                // Label_Error_WorkBreakdown.
                return ResourceManager.GetString("Label_Error_WorkBreakdown_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Printing.
        /// </summary>
        public static string Label_ErrorPrinting {
            get {
                return ResourceManager.GetString("Label_ErrorPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors.
        /// </summary>
        public static string Label_Errors {
            get {
                return ResourceManager.GetString("Label_Errors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event.
        /// </summary>
        public static string Label_Event {
            get {
                return ResourceManager.GetString("Label_Event", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Letter Templates.
        /// </summary>
        public static string Label_EventLetterTemplates {
            get {
                return ResourceManager.GetString("Label_EventLetterTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Every.
        /// </summary>
        public static string Label_Every {
            get {
                return ResourceManager.GetString("Label_Every", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to every 4 hours.
        /// </summary>
        public static string Label_EveryFourHours {
            get {
                return ResourceManager.GetString("Label_EveryFourHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Everyone.
        /// </summary>
        public static string Label_Everyone {
            get {
                return ResourceManager.GetString("Label_Everyone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Command:.
        /// </summary>
        public static string Label_Excel_Command {
            get {
                return ResourceManager.GetString("Label_Excel_Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exceptions.
        /// </summary>
        public static string Label_Exceptions {
            get {
                return ResourceManager.GetString("Label_Exceptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude.
        /// </summary>
        public static string Label_Exclude {
            get {
                return ResourceManager.GetString("Label_Exclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excluded Cost Unit Entry Types.
        /// </summary>
        public static string Label_ExcludedCostUnitEntryTypes {
            get {
                return ResourceManager.GetString("Label_ExcludedCostUnitEntryTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excluded Tax Entry Types.
        /// </summary>
        public static string Label_ExcludedTaxEntryTypes {
            get {
                return ResourceManager.GetString("Label_ExcludedTaxEntryTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude from message recipients.
        /// </summary>
        public static string Label_ExcludeFromMessageRecipients {
            get {
                return ResourceManager.GetString("Label_ExcludeFromMessageRecipients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude new user from domain user group.
        /// </summary>
        public static string Label_ExcludeNewUserFromDomainUserGroup {
            get {
                return ResourceManager.GetString("Label_ExcludeNewUserFromDomainUserGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An existing community contact can be reactivated. Remove the email address supplied or contact the community administrator to enable contact.
        /// </summary>
        public static string Label_ExistingCommunityContact {
            get {
                return ResourceManager.GetString("Label_ExistingCommunityContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An existing contact with email address {1} was found, with {0} match. Please update the email address or contact an administrator for further assistance.
        /// </summary>
        public static string Label_ExistingContact {
            get {
                // The slots appear as {1} first, then {0}. With string.Format, the second argument
                // fills the first place in the sentence. Arguments must be passed by index, not by
                // the order they appear in the text. Both indices must exist in every translation,
                // or the call throws for the missing argument.
                return ResourceManager.GetString("Label_ExistingContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Existing File.
        /// </summary>
        public static string Label_ExistingFile {
            get {
                return ResourceManager.GetString("Label_ExistingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Existing Revision Number.
        /// </summary>
        public static string Label_ExistingRevisionNumber {
            get {
                return ResourceManager.GetString("Label_ExistingRevisionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The email address {0} is already used by another user.  Please use a different email address.
        /// </summary>
        public static string Label_ExistingUserEmail {
            get {
                // There is one slot, {0}. Two spaces follow the first sentence in the stored
                // English text. That spacing is part of the value and is returned as stored.
                return ResourceManager.GetString("Label_ExistingUserEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        public static string Label_Exit {
            get {
                return ResourceManager.GetString("Label_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit Markup Session.
        /// </summary>
        public static string Label_ExitMarkupSession {
            get {
                return ResourceManager.GetString("Label_ExitMarkupSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit viewing mode.
        /// </summary>
        public static string Label_ExitViewingMode {
            get {
                return ResourceManager.GetString("Label_ExitViewingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expand All.
        /// </summary>
        public static string Label_ExpandAll {
            get {
                return ResourceManager.GetString("Label_ExpandAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense Only At Leaf Nodes.
        /// </summary>
        public static string Label_ExpenseOnlyAtLeafNodes {
            get {
                return ResourceManager.GetString("Label_ExpenseOnlyAtLeafNodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense Only Show Budgeted Activity Codes.
        /// </summary>
        public static string Label_ExpenseOnlyShowBudgetedActivityCodes {
            get {
                return ResourceManager.GetString("Label_ExpenseOnlyShowBudgetedActivityCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration.
        /// </summary>
        public static string Label_Expiration {
            get {
                return ResourceManager.GetString("Label_Expiration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration.
        /// </summary>
        public static string Label_Expiration_Caps {
            get {
                return ResourceManager.GetString("Label_Expiration_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired.
        /// </summary>
        public static string Label_Expired {
            get {
                return ResourceManager.GetString("Label_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your password has expired you will be unable to login to Alnevan until you change it. Please change your password to continue using the system. Change Password now?.
        /// </summary>
        public static string Label_ExpiredPasswordPromptMessage {
            get {
                // The full prompt, including the trailing question, is one entry, so the product
                // name and the question are translated together.
                return ResourceManager.GetString("Label_ExpiredPasswordPromptMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired Password.
        /// </summary>
        public static string Label_ExpiredPasswordTitle {
            get {
                return ResourceManager.GetString("Label_ExpiredPasswordTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expires.
        /// </summary>
        public static string Label_Expires {
            get {
                return ResourceManager.GetString("Label_Expires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expires.
        /// </summary>
        public static string Label_Expires_CAPS {
            get {
                return ResourceManager.GetString("Label_Expires_CAPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is a warning message before the session automatically ends. If the user selects Yes before the timeout limit, the session does not end..
        /// </summary>
        public static string Label_ExpireUserSessionMinutesAndLogoffLabel {
            get {
                // This entry and Label_ExpireUserSessionMinutesLabel are both explanatory
                // sentences. The trailing "..", the end of the sentence plus the end of the
                // summary, is only in the doc comment. The stored value is whatever the resx
                // holds.
                return ResourceManager.GetString("Label_ExpireUserSessionMinutesAndLogoffLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Once this time limit is reached, the user session is destroyed by the server. At this point the user will no longer have access to any Alnevan process. The hosting administrator may shorten this session if they prefer..
        /// </summary>
        public static string Label_ExpireUserSessionMinutesLabel {
            get {
                // This is a long explanatory sentence kept as a single entry. Translators see it
                // whole and can restructure it freely, because it has no format slots.
                return ResourceManager.GetString("Label_ExpireUserSessionMinutesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire user session after (in minutes) of inactivity.
        /// </summary>
        public static string Label_ExpireUserSessionsAfterInactivityLabel {
            get {
                // The text names minutes as the unit. A translation must keep that unit, because
                // the text does not convert any value.
                return ResourceManager.GetString("Label_ExpireUserSessionsAfterInactivityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire user session after (in minutes).
        /// </summary>
        public static string Label_ExpireUserSessionsAfterLabel {
            get {
                // The text names minutes as the unit, like
                // Label_ExpireUserSessionsAfterInactivityLabel, but this key is for a separate
                // setting.
                return ResourceManager.GetString("Label_ExpireUserSessionsAfterLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiry Date.
        /// </summary>
        public static string Label_ExpiryDate {
            get {
                return ResourceManager.GetString("Label_ExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiry Date.
        /// </summary>
        public static string Label_ExpiryDate_Capitalized {
            get {
                return ResourceManager.GetString("Label_ExpiryDate_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Explain the difference.
        /// </summary>
        public static string Label_ExplainTheDifference {
            get {
                return ResourceManager.GetString("Label_ExplainTheDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string Label_Export_Capitalized {
            get {
                return ResourceManager.GetString("Label_Export_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column.
        /// </summary>
        public static string Label_Export_Column {
            get {
                return ResourceManager.GetString("Label_Export_Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Companies.
        /// </summary>
        public static string Label_Export_Companies {
            get {
                return ResourceManager.GetString("Label_Export_Companies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company ID.
        /// </summary>
        public static string Label_Export_CompaniesHeadersInstanceId {
            get {
                // This is a column heading for the Companies sheet of the export template. The
                // Row1 entries further down are sample values placed under these headings.
                return ResourceManager.GetString("Label_Export_CompaniesHeadersInstanceId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Label_Export_CompaniesHeadersName {
            get {
                return ResourceManager.GetString("Label_Export_CompaniesHeadersName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offices.
        /// </summary>
        public static string Label_Export_CompaniesHeadersOffices {
            get {
                return ResourceManager.GetString("Label_Export_CompaniesHeadersOffices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference Column.
        /// </summary>
        public static string Label_Export_CompaniesHeadersOfficesReferenceColumn {
            get {
                // This heading and Label_Export_CompaniesHeadersPrimaryOfficeReferenceColumn share
                // the English text "Reference Column" but are separate entries, one for each
                // referencing column.
                return ResourceManager.GetString("Label_Export_CompaniesHeadersOfficesReferenceColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary Office Instance ID.
        /// </summary>
        public static string Label_Export_CompaniesHeadersPrimaryOffice {
            get {
                return ResourceManager.GetString("Label_Export_CompaniesHeadersPrimaryOffice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference Column.
        /// </summary>
        public static string Label_Export_CompaniesHeadersPrimaryOfficeReferenceColumn {
            get {
                return ResourceManager.GetString("Label_Export_CompaniesHeadersPrimaryOfficeReferenceColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Number.
        /// </summary>
        public static string Label_Export_CompaniesHeadersRowNumber {
            get {
                // Row Number is also a heading on the Offices sheet
                // (Label_Export_OfficesHeadersRowNumber). Each sheet has its own key.
                return ResourceManager.GetString("Label_Export_CompaniesHeadersRowNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Website.
        /// </summary>
        public static string Label_Export_CompaniesHeadersWebsite {
            get {
                return ResourceManager.GetString("Label_Export_CompaniesHeadersWebsite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the sample company name.
        /// </summary>
        public static string Label_Export_CompaniesRow1Name {
            get {
                // This holds the sample company name shown in the template example row. It pairs
                // with Label_Export_CompaniesRow1Website in the same row.
                return ResourceManager.GetString("Label_Export_CompaniesRow1Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Springfield|Miami.
        /// </summary>
        public static string Label_Export_CompaniesRow1Offices {
            get {
                // The sample value lists two office cities separated by "|", Springfield and
                // Miami. These match the cities of the two sample rows on the Offices sheet. A
                // translation that changes the city names should change them in both places, or
                // the example becomes inconsistent.
                return ResourceManager.GetString("Label_Export_CompaniesRow1Offices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E.
        /// </summary>
        public static string Label_Export_CompaniesRow1OfficesReferenceColumn {
            get {
                // The sample value is a single column letter, E. It stands for a spreadsheet
                // column, so it should not be translated.
                return ResourceManager.GetString("Label_Export_CompaniesRow1OfficesReferenceColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8a9d2974-91dc-11e5-9a92-bb1e382a966a.
        /// </summary>
        public static string Label_Export_CompaniesRow1PrimaryOffice {
            get {
                // The sample value is an identifier string in the template example. It is copied
                // as is and should not be translated.
                return ResourceManager.GetString("Label_Export_CompaniesRow1PrimaryOffice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to F.
        /// </summary>
        public static string Label_Export_CompaniesRow1PrimaryOfficeReferenceColumn {
            get {
                // The sample value is the column letter F, next to E in
                // Label_Export_CompaniesRow1OfficesReferenceColumn. It should stay a plain column
                // letter in every culture.
                return ResourceManager.GetString("Label_Export_CompaniesRow1PrimaryOfficeReferenceColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2.
        /// </summary>
        public static string Label_Export_CompaniesRow1RowNumber {
            get {
                // The sample row number is 2, which leaves row 1 of the Companies sheet for the
                // headings.
                return ResourceManager.GetString("Label_Export_CompaniesRow1RowNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the sample company website.
        /// </summary>
        public static string Label_Export_CompaniesRow1Website {
            get {
                // This holds the sample website for the example company row. It pairs with
                // Label_Export_CompaniesRow1Name.
                return ResourceManager.GetString("Label_Export_CompaniesRow1Website", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the column that contains a reference to a row in the Offices tab (for offices where Primary is No).
        /// </summary>
        public static string Label_Export_Description {
            get {
                // Despite its general name, this key holds the description for the column that
                // refers to non-primary offices on the Offices tab.
                return ResourceManager.GetString("Label_Export_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Example.
        /// </summary>
        public static string Label_Export_Example {
            get {
                return ResourceManager.GetString("Label_Export_Example", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instructions.
        /// </summary>
        public static string Label_Export_Instructions {
            get {
                return ResourceManager.GetString("Label_Export_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        public static string Label_Export_Notes {
            get {
                return ResourceManager.GetString("Label_Export_Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offices.
        /// </summary>
        public static string Label_Export_Offices {
            get {
                return ResourceManager.GetString("Label_Export_Offices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address 1.
        /// </summary>
        public static string Label_Export_OfficesHeadersAddress1 {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersAddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address 2.
        /// </summary>
        public static string Label_Export_OfficesHeadersAddress2 {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersAddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to City.
        /// </summary>
        public static string Label_Export_OfficesHeadersCity {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersCity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country.
        /// </summary>
        public static string Label_Export_OfficesHeadersCountry {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to County.
        /// </summary>
        public static string Label_Export_OfficesHeadersCounty {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersCounty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Office ID.
        /// </summary>
        public static string Label_Export_OfficesHeadersInstanceId {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersInstanceId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Label_Export_OfficesHeadersName {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Postal Code.
        /// </summary>
        public static string Label_Export_OfficesHeadersPostalCode {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersPostalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Number.
        /// </summary>
        public static string Label_Export_OfficesHeadersRowNumber {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersRowNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State/Province.
        /// </summary>
        public static string Label_Export_OfficesHeadersStateProvince {
            get {
                return ResourceManager.GetString("Label_Export_OfficesHeadersStateProvince", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the first sample office street address.
        /// </summary>
        public static string Label_Export_OfficesRow1Address1 {
            get {
                // This holds the street line for the first sample office (Springfield). It pairs
                // with the other OfficesRow1 entries.
                return ResourceManager.GetString("Label_Export_OfficesRow1Address1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        public static string Label_Export_OfficesRow1Address2 {
            get {
                // The doc comment shows this value as ".". Whatever the resx holds is returned as
                // stored, so callers get that text and not a null.
                return ResourceManager.GetString("Label_Export_OfficesRow1Address2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Springfield.
        /// </summary>
        public static string Label_Export_OfficesRow1City {
            get {
                // Springfield matches the first city in Label_Export_CompaniesRow1Offices.
                return ResourceManager.GetString("Label_Export_OfficesRow1City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to United States.
        /// </summary>
        public static string Label_Export_OfficesRow1Country {
            get {
                return ResourceManager.GetString("Label_Export_OfficesRow1Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hampshire.
        /// </summary>
        public static string Label_Export_OfficesRow1County {
            get {
                // The sample county, state and postal code for row 1 go together as one example
                // address. Changing one without the others makes the sample inconsistent.
                return ResourceManager.GetString("Label_Export_OfficesRow1County", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Springfield Office.
        /// </summary>
        public static string Label_Export_OfficesRow1Name {
            get {
                return ResourceManager.GetString("Label_Export_OfficesRow1Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 01101.
        /// </summary>
        public static string Label_Export_OfficesRow1PostalCode {
            get {
                // The postal code is stored as a string, so its leading zero is kept. It would be
                // lost if the value were parsed as a number.
                return ResourceManager.GetString("Label_Export_OfficesRow1PostalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4.
        /// </summary>
        public static string Label_Export_OfficesRow1RowNumber {
            get {
                // The sample row number is 4, and the second office row uses 5. The two sample
                // offices sit on consecutive rows of the Offices sheet.
                return ResourceManager.GetString("Label_Export_OfficesRow1RowNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Massachusetts.
        /// </summary>
        public static string Label_Export_OfficesRow1StateProvince {
            get {
                return ResourceManager.GetString("Label_Export_OfficesRow1StateProvince", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the second sample office street address.
        /// </summary>
        public static string Label_Export_OfficesRow2Address1 {
            get {
                // This holds the street line for the second sample office (Miami). It pairs with
                // the other OfficesRow2 entries.
                return ResourceManager.GetString("Label_Export_OfficesRow2Address1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        public static string Label_Export_OfficesRow2Address2 {
            get {
                // This second-row address line follows the same rule as
                // Label_Export_OfficesRow1Address2: its value is returned as stored.
                return ResourceManager.GetString("Label_Export_OfficesRow2Address2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miami.
        /// </summary>
        public static string Label_Export_OfficesRow2City {
            get {
                // Miami matches the second city in Label_Export_CompaniesRow1Offices.
                return ResourceManager.GetString("Label_Export_OfficesRow2City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to United States.
        /// </summary>
        public static string Label_Export_OfficesRow2Country {
            get {
                return ResourceManager.GetString("Label_Export_OfficesRow2Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miami-Dade.
        /// </summary>
        public static string Label_Export_OfficesRow2County {
            get {
                return ResourceManager.GetString("Label_Export_OfficesRow2County", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miami Branch.
        /// </summary>
        public static string Label_Export_OfficesRow2Name {
            get {
                return ResourceManager.GetString("Label_Export_OfficesRow2Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 33131.
        /// </summary>
        public static string Label_Export_OfficesRow2PostalCode {
            get {
                return ResourceManager.GetString("Label_Export_OfficesRow2PostalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 5.
        /// </summary>
        public static string Label_Export_OfficesRow2RowNumber {
            get {
                // The sample row number is 5, one more than Label_Export_OfficesRow1RowNumber.
                return ResourceManager.GetString("Label_Export_OfficesRow2RowNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Florida.
        /// </summary>
        public static string Label_Export_OfficesRow2StateProvince {
            get {
                return ResourceManager.GetString("Label_Export_OfficesRow2StateProvince", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the column that contains the company name..
        /// </summary>
        public static string Label_Export_ReferenceColumnDescription {
            get {
                // Despite the key name, the text describes the company-name column. The key and
                // the wording do not line up, so look up keys by name, not by meaning.
                return ResourceManager.GetString("Label_Export_ReferenceColumnDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the column that contains the row number from the Companies tab..
        /// </summary>
        public static string Label_Export_RowNumberDescription {
            get {
                // The text says this column holds a row number from the Companies tab. That is the
                // link that ties an office row to a company row in the template.
                return ResourceManager.GetString("Label_Export_RowNumberDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab.
        /// </summary>
        public static string Label_Export_Tab {
            get {
                return ResourceManager.GetString("Label_Export_Tab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Content.
        /// </summary>
        public static string Label_ExportContentLabel {
            get {
                return ResourceManager.GetString("Label_ExportContentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Project Directory CSV File.
        /// </summary>
        public static string Label_ExportCsv {
            get {
                // The CSV, PDF and XLSX export labels are three separate entries with parallel
                // wording. Translators should keep them parallel.
                return ResourceManager.GetString("Label_ExportCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Only.
        /// </summary>
        public static string Label_ExportDropDownFieldDataOnly {
            get {
                return ResourceManager.GetString("Label_ExportDropDownFieldDataOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Headings and Data.
        /// </summary>
        public static string Label_ExportDropDownFieldHeadingsAndData {
            get {
                return ResourceManager.GetString("Label_ExportDropDownFieldHeadingsAndData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Headings Only.
        /// </summary>
        public static string Label_ExportDropDownFieldHeadingsOnly {
            get {
                return ResourceManager.GetString("Label_ExportDropDownFieldHeadingsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Format.
        /// </summary>
        public static string Label_ExportFormat {
            get {
                return ResourceManager.GetString("Label_ExportFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Project Directory PDF File.
        /// </summary>
        public static string Label_ExportPdf {
            get {
                return ResourceManager.GetString("Label_ExportPdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string Label_ExportWindowTitle {
            get {
                // This key has the same English text as Label_Export_Capitalized but is a separate
                // entry used as a window title.
                return ResourceManager.GetString("Label_ExportWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Project Directory XLSX File.
        /// </summary>
        public static string Label_ExportXlsx {
            get {
                return ResourceManager.GetString("Label_ExportXlsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exposure.
        /// </summary>
        public static string Label_Exposure {
            get {
                return ResourceManager.GetString("Label_Exposure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extended.
        /// </summary>
        public static string Label_Extended_Capitalized {
            get {
                return ResourceManager.GetString("Label_Extended_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extensions.
        /// </summary>
        public static string Label_Extensions_Capitalized {
            get {
                return ResourceManager.GetString("Label_Extensions_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External.
        /// </summary>
        public static string Label_External {
            get {
                return ResourceManager.GetString("Label_External", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link.
        /// </summary>
        public static string Label_ExternalLink {
            get {
                return ResourceManager.GetString("Label_ExternalLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Data.
        /// </summary>
        public static string Label_ExtractData {
            get {
                return ResourceManager.GetString("Label_ExtractData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Report Id.
        /// </summary>
        public static string Label_ExtractReportId {
            get {
                return ResourceManager.GetString("Label_ExtractReportId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Text to Select Template.
        /// </summary>
        public static string Label_ExtractTextSelectTemplateHeader {
            get {
                return ResourceManager.GetString("Label_ExtractTextSelectTemplateHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CSV File (.csv).
        /// </summary>
        public static string Label_ExtractType_CSV {
            get {
                // The stored text includes the file extension in parentheses. The extension should
                // stay unchanged in every culture.
                return ResourceManager.GetString("Label_ExtractType_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Store.
        /// </summary>
        public static string Label_ExtractType_DataStore {
            get {
                return ResourceManager.GetString("Label_ExtractType_DataStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        public static string Label_ExtractType_File {
            get {
                return ResourceManager.GetString("Label_ExtractType_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF (.pdf).
        /// </summary>
        public static string Label_ExtractType_PDF {
            get {
                // The extension in parentheses should stay as is in translations, like
                // Label_ExtractType_CSV.
                return ResourceManager.GetString("Label_ExtractType_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extra Large.
        /// </summary>
        public static string Label_ExtraLarge {
            get {
                return ResourceManager.GetString("Label_ExtraLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extra Thick.
        /// </summary>
        public static string Label_ExtraThick {
            get {
                return ResourceManager.GetString("Label_ExtraThick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed.
        /// </summary>
        public static string Label_Failed {
            get {
                return ResourceManager.GetString("Label_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If a user tries to login using an incorrect username or password at least {0} tries in a {1} minute window, their Alnevan account will be temporarily {2} for {1} minutes. (Note: invalid logins include incorrect number/letter combinations, login attempts while Disabled, or during locked periods.).
        /// </summary>
        public static string Label_FailedLoginLockoutSettingPart1 {
            get {
                // This is a composite format with three slots, and {1} appears twice.
                // string.Format fills both places with the same argument, so the window and the
                // lock duration always show the same number. For example, arguments (5, 15, x)
                // give "at least 5 tries in a 15 minute window … for 15 minutes". At least three
                // arguments must be passed, or the call throws FormatException.
                return ResourceManager.GetString("Label_FailedLoginLockoutSettingPart1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        public static string Label_FailedLoginLockoutSettingPart2 {
            get {
                // This holds a single word, separate from Part1, so it can be translated and
                // styled on its own.
                return ResourceManager.GetString("Label_FailedLoginLockoutSettingPart2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed Login Lockout Setting.
        /// </summary>
        public static string Label_FailedLoginLockoutSettingPart3 {
            get {
                // This is the setting's title text, stored under the Part3 key.
                return ResourceManager.GetString("Label_FailedLoginLockoutSettingPart3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favorites.
        /// </summary>
        public static string Label_Favorites {
            get {
                return ResourceManager.GetString("Label_Favorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to February.
        /// </summary>
        public static string Label_February {
            get {
                return ResourceManager.GetString("Label_February", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field.
        /// </summary>
        public static string Label_Field {
            get {
                return ResourceManager.GetString("Label_Field", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field Groups.
        /// </summary>
        public static string Label_FieldGroups {
            get {
                return ResourceManager.GetString("Label_FieldGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fields.
        /// </summary>
        public static string Label_Fields {
            get {
                return ResourceManager.GetString("Label_Fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field Type.
        /// </summary>
        public static string Label_FieldType {
            get {
                return ResourceManager.GetString("Label_FieldType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field Validation.
        /// </summary>
        public static string Label_FieldValidation {
            get {
                return ResourceManager.GetString("Label_FieldValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FieldWire Settings.
        /// </summary>
        public static string Label_FieldWireSettings {
            get {
                // The third-party product name inside the text should stay unchanged in
                // translations.
                return ResourceManager.GetString("Label_FieldWireSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FieldWire Sync Account.
        /// </summary>
        public static string Label_FieldWireSyncAccount {
            get {
                return ResourceManager.GetString("Label_FieldWireSyncAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        public static string Label_File {
            get {
                return ResourceManager.GetString("Label_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - Expired.
        /// </summary>
        public static string Label_File_Access_Expired {
            get {
                // There is one slot, {0}, followed by fixed suffix text. A translation must keep
                // {0}, because callers fill it through string.Format.
                return ResourceManager.GetString("Label_File_Access_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - Expires On {1}.
        /// </summary>
        public static string Label_File_Access_Expires_On {
            get {
                // There are two slots: {0} for the leading item and {1} for the expiry. Both
                // indices must survive translation, or string.Format throws when the text needs an
                // argument that was not passed.
                return ResourceManager.GetString("Label_File_Access_Expires_On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy &amp; Version.
        /// </summary>
        public static string Label_File_CopyAndVersion {
            get {
                // The "&amp;" shown here is only XML escaping in the doc comment. The stored value
                // holds a plain ampersand.
                return ResourceManager.GetString("Label_File_CopyAndVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new File Version.
        /// </summary>
        public static string Label_File_CreateNewVersion {
            get {
                return ResourceManager.GetString("Label_File_CreateNewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to - File is not available for download.
        /// </summary>
        public static string Label_File_Download_Unavailable {
            get {
                // The text starts with "- ", so it is shaped as a suffix appended after other
                // text, not a standalone label.
                return ResourceManager.GetString("Label_File_Download_Unavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to - Shared From {0}.
        /// </summary>
        public static string Label_File_Shared_From {
            get {
                // This is a suffix with one slot, {0}. Its leading "- " matches the shape of
                // Label_File_Download_Unavailable.
                return ResourceManager.GetString("Label_File_Shared_From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  - File Skip.
        /// </summary>
        public static string Label_File_Skip {
            get {
                // The text starts with a space before the dash, unlike the other "- " suffixes.
                // That leading space is part of the value.
                return ResourceManager.GetString("Label_File_Skip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Conflicts.
        /// </summary>
        public static string Label_FileConflicts {
            get {
                return ResourceManager.GetString("Label_FileConflicts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Deleted.
        /// </summary>
        public static string Label_FileDeleteCaption {
            get {
                return ResourceManager.GetString("Label_FileDeleteCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you would like to delete this file?That file will no longer be available from the file manager after deletion..
        /// </summary>
        public static string Label_FileDeleteDetails {
            get {
                // The stored text has no space between "file?" and "That", so it is returned that
                // way.
                return ResourceManager.GetString("Label_FileDeleteDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for a file that was deleted on the server while it is still open.
        /// </summary>
        public static string Label_FileDeletedFromAlnevanButIsOpen_Message {
            get {
                // This message is about a file that was deleted on the server while it is still
                // open locally. Translators need that context, because the key name alone is long.
                return ResourceManager.GetString("Label_FileDeletedFromAlnevanButIsOpen_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for a file deleted in the file manager from the local sync folder.
        /// </summary>
        public static string Label_FileDeletedInFileManagerFromLocalSyncFolder_Message {
            get {
                // This message is about a file that was deleted through the file manager from the
                // local sync folder. It pairs with Label_FileDeletedFromAlnevanButIsOpen_Message.
                return ResourceManager.GetString("Label_FileDeletedInFileManagerFromLocalSyncFolder_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact your administrator to access to a previous version..
        /// </summary>
        public static string Label_FileDeletePreviousDetails {
            get {
                return ResourceManager.GetString("Label_FileDeletePreviousDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Format.
        /// </summary>
        public static string Label_FileFormat {
            get {
                return ResourceManager.GetString("Label_FileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CSV File.
        /// </summary>
        public static string Label_FileFormatCsv {
            get {
                // Each format has a long form ("CSV File") and a short form ("CSV") under separate
                // keys, so a caller can pick either by space.
                return ResourceManager.GetString("Label_FileFormatCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CSV.
        /// </summary>
        public static string Label_FileFormatCsvShort {
            get {
                return ResourceManager.GetString("Label_FileFormatCsvShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel File.
        /// </summary>
        public static string Label_FileFormatExcel {
            get {
                return ResourceManager.GetString("Label_FileFormatExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel.
        /// </summary>
        public static string Label_FileFormatExcelShort {
            get {
                return ResourceManager.GetString("Label_FileFormatExcelShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF File.
        /// </summary>
        public static string Label_FileFormatPdf {
            get {
                return ResourceManager.GetString("Label_FileFormatPdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF.
        /// </summary>
        public static string Label_FileFormatPdfShort {
            get {
                return ResourceManager.GetString("Label_FileFormatPdfShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the project file format.
        /// </summary>
        public static string Label_FileFormatProject {
            get {
                // This holds the label for the project file format. It sits with the other
                // FileFormat entries.
                return ResourceManager.GetString("Label_FileFormatProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML.
        /// </summary>
        public static string Label_FileFormatXml {
            get {
                return ResourceManager.GetString("Label_FileFormatXml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File {0} is currently in use..
        /// </summary>
        public static string Label_FileIsCurrentlyOpenByUser_Message {
            get {
                // There is one slot, {0}, for the file name. The key ends in _Message, so it is
                // meant as message text.
                return ResourceManager.GetString("Label_FileIsCurrentlyOpenByUser_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Is Not A Valid Image.
        /// </summary>
        public static string Label_FileIsNotAValidImage {
            get {
                return ResourceManager.GetString("Label_FileIsNotAValidImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Current Caption.
        /// </summary>
        public static string Label_FileMakeCurrentCaption {
            get {
                return ResourceManager.GetString("Label_FileMakeCurrentCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is now current version..
        /// </summary>
        public static string Label_FileMakeCurrentDetails {
            get {
                // There is one slot, {0}, for the item that became the current version.
                return ResourceManager.GetString("Label_FileMakeCurrentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes have been made to the pending files. You must save the pending changes prior to changing the current file..
        /// </summary>
        public static string Label_FileMakeCurrentPendingDetails {
            get {
                // This message gives the rule that pending changes must be saved before the
                // current file is changed. The text only states the rule; it does not enforce it.
                return ResourceManager.GetString("Label_FileMakeCurrentPendingDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Manager Folder.
        /// </summary>
        public static string Label_FileManagerFolder {
            get {
                return ResourceManager.GetString("Label_FileManagerFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Moved From.
        /// </summary>
        public static string Label_FileMovedFrom_Message {
            get {
                return ResourceManager.GetString("Label_FileMovedFrom_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filename.
        /// </summary>
        public static string Label_Filename {
            get {
                // The English text "Filename" is one word, while Label_FileName_Cap reads "File
                // Name". The two are separate entries and are not interchangeable.
                return ResourceManager.GetString("Label_Filename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        public static string Label_FileName_Cap {
            get {
                // This key differs from Label_Filename only in casing and wording. Both stay in
                // the resx, and each caller chooses the form it needs.
                return ResourceManager.GetString("Label_FileName_Cap", resourceCulture);
            }
        }
    }
}
