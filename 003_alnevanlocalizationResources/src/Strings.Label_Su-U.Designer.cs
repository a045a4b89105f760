namespace alnevan.localization.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        /// <summary>
        ///   Looks up a localized string similar to On expiration, notify subscription manager.
        /// </summary>
        public static string Label_SubscriptionPref_NotifySubMgrWhenLicenseExpires {
            get {
                return ResourceManager.GetString("Label_SubscriptionPref_NotifySubMgrWhenLicenseExpires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtotal.
        /// </summary>
        public static string Label_Subtotal {
            get {
                return ResourceManager.GetString("Label_Subtotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Succeeded.
        /// </summary>
        public static string Label_Succeeded {
            get {
                return ResourceManager.GetString("Label_Succeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success.
        /// </summary>
        public static string Label_Success {
            get {
                return ResourceManager.GetString("Label_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successful.
        /// </summary>
        public static string Label_Successful {
            get {
                return ResourceManager.GetString("Label_Successful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successful Saved.
        /// </summary>
        public static string Label_SuccessfulSaved {
            get {
                return ResourceManager.GetString("Label_SuccessfulSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suffix.
        /// </summary>
        public static string Label_Suffix {
            get {
                return ResourceManager.GetString("Label_Suffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value If True.
        /// </summary>
        public static string Label_SuffixConditional {
            get {
                return ResourceManager.GetString("Label_SuffixConditional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sum.
        /// </summary>
        public static string Label_Sum {
            get {
                return ResourceManager.GetString("Label_Sum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        public static string Label_SUMMARY_CAPS {
            get {
                return ResourceManager.GetString("Label_SUMMARY_CAPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary Item.
        /// </summary>
        public static string Label_SummaryItem {
            get {
                return ResourceManager.GetString("Label_SummaryItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        public static string Label_Sunday {
            get {
                return ResourceManager.GetString("Label_Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sun.
        /// </summary>
        public static string Label_SundayShort {
            get {
                return ResourceManager.GetString("Label_SundayShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Superscript.
        /// </summary>
        public static string Label_Superscript {
            get {
                return ResourceManager.GetString("Label_Superscript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Superseded.
        /// </summary>
        public static string Label_Superseded_Capitalized {
            get {
                return ResourceManager.GetString("Label_Superseded_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SUPPLEMENTAL CODES.
        /// </summary>
        public static string Label_SupplementalCodes_Caps {
            get {
                return ResourceManager.GetString("Label_SupplementalCodes_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supported Environments.
        /// </summary>
        public static string Label_SupportedEnvironments {
            get {
                return ResourceManager.GetString("Label_SupportedEnvironments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supported Hosts.
        /// </summary>
        public static string Label_SupportedHosts {
            get {
                return ResourceManager.GetString("Label_SupportedHosts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supported Languages.
        /// </summary>
        public static string Label_SupportedLanguages {
            get {
                return ResourceManager.GetString("Label_SupportedLanguages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supported Media.
        /// </summary>
        public static string Label_SupportedMedia {
            get {
                return ResourceManager.GetString("Label_SupportedMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support URL.
        /// </summary>
        public static string Label_SupportUrl {
            get {
                return ResourceManager.GetString("Label_SupportUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch to Imperial.
        /// </summary>
        public static string Label_SwitchToImperial {
            get {
                return ResourceManager.GetString("Label_SwitchToImperial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch to Metric.
        /// </summary>
        public static string Label_SwitchToMetric {
            get {
                return ResourceManager.GetString("Label_SwitchToMetric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbol.
        /// </summary>
        public static string Label_Symbol {
            get {
                return ResourceManager.GetString("Label_Symbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync.
        /// </summary>
        public static string Label_Sync {
            get {
                return ResourceManager.GetString("Label_Sync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FileSync.
        /// </summary>
        public static string Label_SyncConfiguration_FileSync {
            get {
                return ResourceManager.GetString("Label_SyncConfiguration_FileSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync Folder.
        /// </summary>
        public static string Label_SyncFolder {
            get {
                return ResourceManager.GetString("Label_SyncFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronization.
        /// </summary>
        public static string Label_Synchronization {
            get {
                return ResourceManager.GetString("Label_Synchronization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync Now.
        /// </summary>
        public static string Label_SyncNow {
            get {
                return ResourceManager.GetString("Label_SyncNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronize related entities in Primavera P6.
        /// </summary>
        public static string Label_SyncResponsibleParties {
            get {
                return ResourceManager.GetString("Label_SyncResponsibleParties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync with FieldWire.
        /// </summary>
        public static string Label_SyncWithFieldWire {
            get {
                return ResourceManager.GetString("Label_SyncWithFieldWire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync with PlanGrid.
        /// </summary>
        public static string Label_SyncWithPlanGrid {
            get {
                return ResourceManager.GetString("Label_SyncWithPlanGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System admin.
        /// </summary>
        public static string Label_SystemAdministration {
            get {
                return ResourceManager.GetString("Label_SystemAdministration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to render the document because the md2r render service is not installed..
        /// </summary>
        public static string Label_TabDisabledRenderUnavailable {
            get {
                return ResourceManager.GetString("Label_TabDisabledRenderUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table.
        /// </summary>
        public static string Label_Table {
            get {
                return ResourceManager.GetString("Label_Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Formatting.
        /// </summary>
        public static string Label_TableFormatting {
            get {
                return ResourceManager.GetString("Label_TableFormatting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Style.
        /// </summary>
        public static string Label_TableStyle {
            get {
                return ResourceManager.GetString("Label_TableStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string Label_Tag {
            get {
                return ResourceManager.GetString("Label_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type to add...
        /// </summary>
        public static string Label_TagboxInputBoxPlaceholder {
            get {
                return ResourceManager.GetString("Label_TagboxInputBoxPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags.
        /// </summary>
        public static string Label_Tags {
            get {
                return ResourceManager.GetString("Label_Tags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tahoma.
        /// </summary>
        public static string Label_Tahoma {
            get {
                return ResourceManager.GetString("Label_Tahoma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Action on Documents.
        /// </summary>
        public static string Label_TakeActionOnDocs {
            get {
                return ResourceManager.GetString("Label_TakeActionOnDocs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Video.
        /// </summary>
        public static string Label_TakeVideo {
            get {
                return ResourceManager.GetString("Label_TakeVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target App.
        /// </summary>
        public static string Label_Target_App {
            get {
                return ResourceManager.GetString("Label_Target_App", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Applications.
        /// </summary>
        public static string Label_Target_App_List {
            get {
                return ResourceManager.GetString("Label_Target_App_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Activity Code.
        /// </summary>
        public static string Label_TargetActivityCodeFormula {
            get {
                return ResourceManager.GetString("Label_TargetActivityCodeFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Operation.
        /// </summary>
        public static string Label_TargetOperation {
            get {
                return ResourceManager.GetString("Label_TargetOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Status.
        /// </summary>
        public static string Label_TargetStatus {
            get {
                return ResourceManager.GetString("Label_TargetStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target UnitCost.
        /// </summary>
        public static string Label_TargetUnitCost {
            get {
                return ResourceManager.GetString("Label_TargetUnitCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task.
        /// </summary>
        public static string Label_Task {
            get {
                return ResourceManager.GetString("Label_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Assigned.
        /// </summary>
        public static string Label_TaskAssignedDate {
            get {
                return ResourceManager.GetString("Label_TaskAssignedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delegation Failed!.
        /// </summary>
        public static string Label_TaskDelegationFailed {
            get {
                return ResourceManager.GetString("Label_TaskDelegationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Due.
        /// </summary>
        public static string Label_TaskDueDate {
            get {
                return ResourceManager.GetString("Label_TaskDueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task encountered an error during business rule calculation..
        /// </summary>
        public static string Label_TaskEncounteredKPIException_Message {
            get {
                return ResourceManager.GetString("Label_TaskEncounteredKPIException_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task encountered an error communicating with the server..
        /// </summary>
        public static string Label_TaskEncounteredServiceException_Message {
            get {
                return ResourceManager.GetString("Label_TaskEncounteredServiceException_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task encountered an unknown exception..
        /// </summary>
        public static string Label_TaskEncounteredUnknownError_Message {
            get {
                return ResourceManager.GetString("Label_TaskEncounteredUnknownError_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks.
        /// </summary>
        public static string Label_Tasks {
            get {
                return ResourceManager.GetString("Label_Tasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tax.
        /// </summary>
        public static string Label_Tax {
            get {
                return ResourceManager.GetString("Label_Tax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tax Entry Type.
        /// </summary>
        public static string Label_TaxEntryType {
            get {
                return ResourceManager.GetString("Label_TaxEntryType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Taxes.
        /// </summary>
        public static string Label_Taxes {
            get {
                return ResourceManager.GetString("Label_Taxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tax Settings.
        /// </summary>
        public static string Label_TaxSettings {
            get {
                return ResourceManager.GetString("Label_TaxSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temp C.
        /// </summary>
        public static string Label_TempC {
            get {
                return ResourceManager.GetString("Label_TempC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature.
        /// </summary>
        public static string Label_TemperatureCapitalized {
            get {
                return ResourceManager.GetString("Label_TemperatureCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature C.
        /// </summary>
        public static string Label_TemperatureCCapitalized {
            get {
                return ResourceManager.GetString("Label_TemperatureCCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature F.
        /// </summary>
        public static string Label_TemperatureFCapitalized {
            get {
                return ResourceManager.GetString("Label_TemperatureFCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temp F.
        /// </summary>
        public static string Label_TempF {
            get {
                return ResourceManager.GetString("Label_TempF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Editor.
        /// </summary>
        public static string Label_TemplateEditor {
            get {
                return ResourceManager.GetString("Label_TemplateEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Instructions.
        /// </summary>
        public static string Label_TemplateInstructions {
            get {
                return ResourceManager.GetString("Label_TemplateInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Current.
        /// </summary>
        public static string Label_TemplateIsCurrent_Capitalized {
            get {
                return ResourceManager.GetString("Label_TemplateIsCurrent_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Name.
        /// </summary>
        public static string Label_TemplateName {
            get {
                return ResourceManager.GetString("Label_TemplateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Name.
        /// </summary>
        public static string Label_TemplateName_Capitalized {
            get {
                return ResourceManager.GetString("Label_TemplateName_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Status.
        /// </summary>
        public static string Label_TemplateStatus_Capitalized {
            get {
                return ResourceManager.GetString("Label_TemplateStatus_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Type.
        /// </summary>
        public static string Label_TemplateType {
            get {
                return ResourceManager.GetString("Label_TemplateType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Type.
        /// </summary>
        public static string Label_TemplateType_Capitalized {
            get {
                return ResourceManager.GetString("Label_TemplateType_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms of Service Changed.
        /// </summary>
        public static string Label_TermsOfServiceChanged {
            get {
                return ResourceManager.GetString("Label_TermsOfServiceChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string Label_Text {
            get {
                return ResourceManager.GetString("Label_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Selection.
        /// </summary>
        public static string Label_Text_Selection {
            get {
                return ResourceManager.GetString("Label_Text_Selection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Extraction.
        /// </summary>
        public static string Label_TextExtraction {
            get {
                return ResourceManager.GetString("Label_TextExtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attribute name duplicated.
        /// </summary>
        public static string Label_TextExtraction_AttributeName_Duplicated {
            get {
                return ResourceManager.GetString("Label_TextExtraction_AttributeName_Duplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attribute name is required.
        /// </summary>
        public static string Label_TextExtraction_AttributeName_Empty {
            get {
                return ResourceManager.GetString("Label_TextExtraction_AttributeName_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template name is required.
        /// </summary>
        public static string Label_TextExtraction_TemplateName_Empty {
            get {
                return ResourceManager.GetString("Label_TextExtraction_TemplateName_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Highlight Color.
        /// </summary>
        public static string Label_TextHighlightColor {
            get {
                return ResourceManager.GetString("Label_TextHighlightColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Size.
        /// </summary>
        public static string Label_TextSize {
            get {
                return ResourceManager.GetString("Label_TextSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The.
        /// </summary>
        public static string Label_The {
            get {
                return ResourceManager.GetString("Label_The", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Theme.
        /// </summary>
        public static string Label_Theme {
            get {
                return ResourceManager.GetString("Label_Theme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accent.
        /// </summary>
        public static string Label_Theme_Accent {
            get {
                return ResourceManager.GetString("Label_Theme_Accent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Black.
        /// </summary>
        public static string Label_Theme_Black {
            get {
                return ResourceManager.GetString("Label_Theme_Black", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cosmopolitan.
        /// </summary>
        public static string Label_Theme_Cosmopolitan {
            get {
                return ResourceManager.GetString("Label_Theme_Cosmopolitan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alnevan.
        /// </summary>
        public static string Label_Theme_Alnevan {
            get {
                return ResourceManager.GetString("Label_Theme_Alnevan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows.
        /// </summary>
        public static string Label_Theme_Windows {
            get {
                return ResourceManager.GetString("Label_Theme_Windows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no application services installed..
        /// </summary>
        public static string Label_ThereAreNoAppServicesInstalled {
            get {
                return ResourceManager.GetString("Label_ThereAreNoAppServicesInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected file is currently locked by {0}. Files will automatically be unlocked after 24 hours set by the firms administrator..
        /// </summary>
        public static string Label_TheSelectedFileIsCurrentlyLockedBy {
            get {
                return ResourceManager.GetString("Label_TheSelectedFileIsCurrentlyLockedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thick.
        /// </summary>
        public static string Label_Thick {
            get {
                return ResourceManager.GetString("Label_Thick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thickness.
        /// </summary>
        public static string Label_Thickness {
            get {
                return ResourceManager.GetString("Label_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thin.
        /// </summary>
        public static string Label_Thin {
            get {
                return ResourceManager.GetString("Label_Thin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third.
        /// </summary>
        public static string Label_Third {
            get {
                return ResourceManager.GetString("Label_Third", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Project Only.
        /// </summary>
        public static string Label_ThisProjectOnly {
            get {
                return ResourceManager.GetString("Label_ThisProjectOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Three Point Alignment.
        /// </summary>
        public static string Label_ThreePointAlingment {
            get {
                return ResourceManager.GetString("Label_ThreePointAlingment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Three Points (First Drawing).
        /// </summary>
        public static string Label_ThreePointsFirstDrawing {
            get {
                return ResourceManager.GetString("Label_ThreePointsFirstDrawing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Three Points (Second Drawing).
        /// </summary>
        public static string Label_ThreePointsSecondDrawing {
            get {
                return ResourceManager.GetString("Label_ThreePointsSecondDrawing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thumbnails.
        /// </summary>
        public static string Label_Thumbnails {
            get {
                return ResourceManager.GetString("Label_Thumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        public static string Label_Thursday {
            get {
                return ResourceManager.GetString("Label_Thursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thu.
        /// </summary>
        public static string Label_ThursdayShort {
            get {
                return ResourceManager.GetString("Label_ThursdayShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string Label_Time {
            get {
                return ResourceManager.GetString("Label_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time:.
        /// </summary>
        public static string Label_Time_Colon {
            get {
                return ResourceManager.GetString("Label_Time_Colon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string Label_TimeCapitalized {
            get {
                return ResourceManager.GetString("Label_TimeCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string Label_Title {
            get {
                return ResourceManager.GetString("Label_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TITLE.
        /// </summary>
        public static string Label_Title_Caps {
            get {
                return ResourceManager.GetString("Label_Title_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title Block Template.
        /// </summary>
        public static string Label_TitleBlockTemplate {
            get {
                return ResourceManager.GetString("Label_TitleBlockTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string Label_To {
            get {
                return ResourceManager.GetString("Label_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To accept your invitation, a project will be created for you.  Click the &apos;Approve&apos; button to accept this workspace invitation.
        /// </summary>
        public static string Label_ToAcceptInvitationCreateProject {
            get {
                return ResourceManager.GetString("Label_ToAcceptInvitationCreateProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Token Grant URL.
        /// </summary>
        public static string Label_TokenGrantUrl {
            get {
                return ResourceManager.GetString("Label_TokenGrantUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tokens.
        /// </summary>
        public static string Label_Tokens {
            get {
                return ResourceManager.GetString("Label_Tokens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        public static string Label_Top {
            get {
                return ResourceManager.GetString("Label_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        public static string Label_Total {
            get {
                return ResourceManager.GetString("Label_Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Column Width Available.
        /// </summary>
        public static string Label_Total_Column_Width_Available {
            get {
                return ResourceManager.GetString("Label_Total_Column_Width_Available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        public static string Label_Total_Short {
            get {
                return ResourceManager.GetString("Label_Total_Short", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Items.
        /// </summary>
        public static string Label_TotalItems {
            get {
                return ResourceManager.GetString("Label_TotalItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TOTAL PRICE.
        /// </summary>
        public static string Label_TotalPrice_Caps {
            get {
                return ResourceManager.GetString("Label_TotalPrice_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Totals.
        /// </summary>
        public static string Label_Totals {
            get {
                return ResourceManager.GetString("Label_Totals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Value.
        /// </summary>
        public static string Label_TotalValue {
            get {
                return ResourceManager.GetString("Label_TotalValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total:.
        /// </summary>
        public static string Label_TotalWithColon {
            get {
                return ResourceManager.GetString("Label_TotalWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Town.
        /// </summary>
        public static string Label_Town {
            get {
                return ResourceManager.GetString("Label_Town", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triangle.
        /// </summary>
        public static string Label_Triangle {
            get {
                return ResourceManager.GetString("Label_Triangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string Label_Trigger {
            get {
                return ResourceManager.GetString("Label_Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Notification.
        /// </summary>
        public static string Label_TriggerLicenseWarning {
            get {
                return ResourceManager.GetString("Label_TriggerLicenseWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triggers.
        /// </summary>
        public static string Label_Triggers {
            get {
                return ResourceManager.GetString("Label_Triggers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please try again. If the problem continues, please contact the sender..
        /// </summary>
        public static string Label_Try_Again_Contact_Sender {
            get {
                return ResourceManager.GetString("Label_Try_Again_Contact_Sender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please try again..
        /// </summary>
        public static string Label_TryAgain {
            get {
                return ResourceManager.GetString("Label_TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try connecting again, or try using a different network..
        /// </summary>
        public static string Label_TryConnectingAgain {
            get {
                return ResourceManager.GetString("Label_TryConnectingAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        public static string Label_Tuesday {
            get {
                return ResourceManager.GetString("Label_Tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tue.
        /// </summary>
        public static string Label_TuesdayShort {
            get {
                return ResourceManager.GetString("Label_TuesdayShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two Groups.
        /// </summary>
        public static string Label_TwoGroups {
            get {
                return ResourceManager.GetString("Label_TwoGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string Label_Type {
            get {
                return ResourceManager.GetString("Label_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string Label_Type_Capitalized {
            get {
                return ResourceManager.GetString("Label_Type_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPE.
        /// </summary>
        public static string Label_Type_Caps {
            get {
                return ResourceManager.GetString("Label_Type_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type:.
        /// </summary>
        public static string Label_TypeWithColon {
            get {
                return ResourceManager.GetString("Label_TypeWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unallocated (Others).
        /// </summary>
        public static string Label_Unallocated_Description {
            get {
                return ResourceManager.GetString("Label_Unallocated_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unallocated:.
        /// </summary>
        public static string Label_UnallocatedWithColon {
            get {
                return ResourceManager.GetString("Label_UnallocatedWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Unassigned).
        /// </summary>
        public static string Label_Unassigned {
            get {
                return ResourceManager.GetString("Label_Unassigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unavailable.
        /// </summary>
        public static string Label_Unavailable {
            get {
                return ResourceManager.GetString("Label_Unavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Underline.
        /// </summary>
        public static string Label_Underline {
            get {
                return ResourceManager.GetString("Label_Underline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        public static string Label_Undo {
            get {
                return ResourceManager.GetString("Label_Undo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string Label_UnEnroll {
            get {
                return ResourceManager.GetString("Label_UnEnroll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Device.
        /// </summary>
        public static string Label_UnEnrollCaption {
            get {
                return ResourceManager.GetString("Label_UnEnrollCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove the {0} device from the list?.
        /// </summary>
        public static string Label_UnEnrollDetail {
            get {
                return ResourceManager.GetString("Label_UnEnrollDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit.
        /// </summary>
        public static string Label_Unit {
            get {
                return ResourceManager.GetString("Label_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit Price.
        /// </summary>
        public static string Label_UnitPrice {
            get {
                return ResourceManager.GetString("Label_UnitPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UNIT PRICE.
        /// </summary>
        public static string Label_UnitPrice_Caps {
            get {
                return ResourceManager.GetString("Label_UnitPrice_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Units.
        /// </summary>
        public static string Label_Units {
            get {
                return ResourceManager.GetString("Label_Units", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit Value.
        /// </summary>
        public static string Label_UnitValue {
            get {
                return ResourceManager.GetString("Label_UnitValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string Label_Unknown {
            get {
                return ResourceManager.GetString("Label_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Additional Details.
        /// </summary>
        public static string Label_Unknown_Details {
            get {
                return ResourceManager.GetString("Label_Unknown_Details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is locked.
        /// </summary>
        public static string Label_Unlock {
            get {
                return ResourceManager.GetString("Label_Unlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Profile.
        /// </summary>
        public static string Label_UnpublishProfile {
            get {
                return ResourceManager.GetString("Label_UnpublishProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unresolved.
        /// </summary>
        public static string Label_Unresolved {
            get {
                return ResourceManager.GetString("Label_Unresolved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have unsaved changes. Continue anyway?.
        /// </summary>
        public static string Label_UnsavedChanges {
            get {
                return ResourceManager.GetString("Label_UnsavedChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsynced.
        /// </summary>
        public static string Label_Unsynced {
            get {
                return ResourceManager.GetString("Label_Unsynced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep source file.
        /// </summary>
        public static string Label_UnzipFileKeepSourceFile {
            get {
                return ResourceManager.GetString("Label_UnzipFileKeepSourceFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unzip file option.
        /// </summary>
        public static string Label_UnzipFileOptionLabel {
            get {
                return ResourceManager.GetString("Label_UnzipFileOptionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UOM.
        /// </summary>
        public static string Label_UOM {
            get {
                return ResourceManager.GetString("Label_UOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string Label_Update {
            get {
                return ResourceManager.GetString("Label_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UPDATE ALL.
        /// </summary>
        public static string Label_Update_All_Caps {
            get {
                return ResourceManager.GetString("Label_Update_All_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Approval Document.
        /// </summary>
        public static string Label_Update_Approval_Document {
            get {
                return ResourceManager.GetString("Label_Update_Approval_Document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string Label_Update_Capitalized {
            get {
                return ResourceManager.GetString("Label_Update_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UPDATE.
        /// </summary>
        public static string Label_Update_Caps {
            get {
                return ResourceManager.GetString("Label_Update_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Composite Document.
        /// </summary>
        public static string Label_Update_Composite_Document {
            get {
                return ResourceManager.GetString("Label_Update_Composite_Document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Contact.
        /// </summary>
        public static string Label_Update_Contact {
            get {
                return ResourceManager.GetString("Label_Update_Contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Project Directory.
        /// </summary>
        public static string Label_Update_Project_Directory {
            get {
                return ResourceManager.GetString("Label_Update_Project_Directory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Composite Document Details.
        /// </summary>
        public static string Label_UpdateCompositeDocumentDetails {
            get {
                return ResourceManager.GetString("Label_UpdateCompositeDocumentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update the Composite Document?.
        /// </summary>
        public static string Label_UpdateCompositeDocumentPrompt {
            get {
                return ResourceManager.GetString("Label_UpdateCompositeDocumentPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updated.
        /// </summary>
        public static string Label_Updated {
            get {
                return ResourceManager.GetString("Label_Updated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Updated.
        /// </summary>
        public static string Label_UpdateDocumentCaption {
            get {
                return ResourceManager.GetString("Label_UpdateDocumentCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Document Details.
        /// </summary>
        public static string Label_UpdateDocumentDetails {
            get {
                return ResourceManager.GetString("Label_UpdateDocumentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Exchange Rate.
        /// </summary>
        public static string Label_UpdateExchangeRate {
            get {
                return ResourceManager.GetString("Label_UpdateExchangeRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Reference.
        /// </summary>
        public static string Label_UpdateReferenceHeader {
            get {
                return ResourceManager.GetString("Label_UpdateReferenceHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Queued.
        /// </summary>
        public static string Label_UpdateRequiredCaption {
            get {
                return ResourceManager.GetString("Label_UpdateRequiredCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A newer version of Alnevan Field is now available. Please uninstall and reinstall this app to use the latest version..
        /// </summary>
        public static string Label_UpdateRequiredDetailMobile {
            get {
                return ResourceManager.GetString("Label_UpdateRequiredDetailMobile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A newer version of Alnevan Field is now available. Please clear your browser cache and refresh.  Your cache may reach Google, which is blocked in China, please contact support..
        /// </summary>
        public static string Label_UpdateRequiredDetailWASM {
            get {
                return ResourceManager.GetString("Label_UpdateRequiredDetailWASM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A newer version of Alnevan Field is now available. Please uninstall and reinstall this app to use the latest version..
        /// </summary>
        public static string Label_UpdateRequiredDetailWinUI {
            get {
                return ResourceManager.GetString("Label_UpdateRequiredDetailWinUI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Value.
        /// </summary>
        public static string Label_UpdateSegmentValue {
            get {
                return ResourceManager.GetString("Label_UpdateSegmentValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Template.
        /// </summary>
        public static string Label_UpdateTemplate_Capitalized {
            get {
                return ResourceManager.GetString("Label_UpdateTemplate_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update WBS Code.
        /// </summary>
        public static string Label_UpdateWorkBreakdownItemSegmentValue {
            get {
                return ResourceManager.GetString("Label_UpdateWorkBreakdownItemSegmentValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade.
        /// </summary>
        public static string Label_Upgrade {
            get {
                return ResourceManager.GetString("Label_Upgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Queued.
        /// </summary>
        public static string Label_UpgradeQueuedCaption {
            get {
                return ResourceManager.GetString("Label_UpgradeQueuedCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application upgrade is queued to run after adapter service is restarted.
        ///If this is taking longer than 10 minutes, use the manual upgrade tool (/Utilities/Upgrade.aspx) to upgrade the adapter..
        /// </summary>
        public static string Label_UpgradeQueuedDetails {
            get {
                return ResourceManager.GetString("Label_UpgradeQueuedDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload.
        /// </summary>
        public static string Label_Upload {
            get {
                return ResourceManager.GetString("Label_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload.
        /// </summary>
        public static string Label_Upload_Capitalized {
            get {
                return ResourceManager.GetString("Label_Upload_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UPLOAD FILE.
        /// </summary>
        public static string Label_UPLOAD_FILE {
            get {
                return ResourceManager.GetString("Label_UPLOAD_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The File may be empty..
        /// </summary>
        public static string Label_UploadAppEmptyFileDetails {
            get {
                return ResourceManager.GetString("Label_UploadAppEmptyFileDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not an App File.
        /// </summary>
        public static string Label_UploadAppInvalidFileCaption {
            get {
                return ResourceManager.GetString("Label_UploadAppInvalidFileCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;{0}&apos; is a not an App File. Only *.kwga, *.kwgp, or *.kwgv files can be uploaded..
        /// </summary>
        public static string Label_UploadAppInvalidFileDetails {
            get {
                return ResourceManager.GetString("Label_UploadAppInvalidFileDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Apps.
        /// </summary>
        public static string Label_UploadApps {
            get {
                return ResourceManager.GetString("Label_UploadApps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Attachments.
        /// </summary>
        public static string Label_UploadAttachments {
            get {
                return ResourceManager.GetString("Label_UploadAttachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Comments.
        /// </summary>
        public static string Label_UploadComments {
            get {
                return ResourceManager.GetString("Label_UploadComments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploaded.
        /// </summary>
        public static string Label_Uploaded {
            get {
                return ResourceManager.GetString("Label_Uploaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploaded.
        /// </summary>
        public static string Label_Uploaded_Capitalized {
            get {
                return ResourceManager.GetString("Label_Uploaded_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Files.
        /// </summary>
        public static string Label_UploadFiles {
            get {
                return ResourceManager.GetString("Label_UploadFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploading.
        /// </summary>
        public static string Label_Uploading {
            get {
                return ResourceManager.GetString("Label_Uploading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploading Files.
        /// </summary>
        public static string Label_UploadingFiles {
            get {
                return ResourceManager.GetString("Label_UploadingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notify Recipients.
        /// </summary>
        public static string Label_UploadNotify {
            get {
                return ResourceManager.GetString("Label_UploadNotify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure.
        /// </summary>
        public static string Label_URC_Configure {
            get {
                return ResourceManager.GetString("Label_URC_Configure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feedback.
        /// </summary>
        public static string Label_URC_Feedback {
            get {
                return ResourceManager.GetString("Label_URC_Feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string Label_URC_Help {
            get {
                return ResourceManager.GetString("Label_URC_Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Install.
        /// </summary>
        public static string Label_URC_Install {
            get {
                return ResourceManager.GetString("Label_URC_Install", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Already Installed.
        /// </summary>
        public static string Label_URC_Install_AlreadyInstalledCaption {
            get {
                return ResourceManager.GetString("Label_URC_Install_AlreadyInstalledCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Install is already in progress..
        /// </summary>
        public static string Label_URC_Install_AlreadyInstalledDetails {
            get {
                return ResourceManager.GetString("Label_URC_Install_AlreadyInstalledDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My Profile.
        /// </summary>
        public static string Label_URC_MyProfile {
            get {
                return ResourceManager.GetString("Label_URC_MyProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type a search term.
        /// </summary>
        public static string Label_URC_Search {
            get {
                return ResourceManager.GetString("Label_URC_Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        public static string Label_URC_SearchButton {
            get {
                return ResourceManager.GetString("Label_URC_SearchButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign Out.
        /// </summary>
        public static string Label_URC_SignOut {
            get {
                return ResourceManager.GetString("Label_URC_SignOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid URL.
        /// </summary>
        public static string Label_UrlInvalid {
            get {
                return ResourceManager.GetString("Label_UrlInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Absolute Value for Negative Amounts (Parentheses).
        /// </summary>
        public static string Label_UseAbsoluteValueForNegativeAmounts {
            get {
                return ResourceManager.GetString("Label_UseAbsoluteValueForNegativeAmounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Advanced Report Designer.
        /// </summary>
        public static string Label_UseAdvancedReportDesigner {
            get {
                return ResourceManager.GetString("Label_UseAdvancedReportDesigner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Approval Document.
        /// </summary>
        public static string Label_UseApprovalDocument {
            get {
                return ResourceManager.GetString("Label_UseApprovalDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Biometric Authentication.
        /// </summary>
        public static string Label_UseBiometricAuth {
            get {
                return ResourceManager.GetString("Label_UseBiometricAuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use CostGuard.
        /// </summary>
        public static string Label_UseCostGuard {
            get {
                return ResourceManager.GetString("Label_UseCostGuard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Existing Report.
        /// </summary>
        public static string Label_UseExistingReport {
            get {
                return ResourceManager.GetString("Label_UseExistingReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Parent Entity.
        /// </summary>
        public static string Label_UseParentEntity {
            get {
                return ResourceManager.GetString("Label_UseParentEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineer Up Against Limit.
        /// </summary>
        public static string Label_UseProjectLimits {
            get {
                return ResourceManager.GetString("Label_UseProjectLimits", resourceCulture);
            }
        }
    }
}
