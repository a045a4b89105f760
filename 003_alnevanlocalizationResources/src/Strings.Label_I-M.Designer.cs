namespace alnevan.localization.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        /// <summary>
        ///   Looks up a localized string similar to Installed Version .
        /// </summary>
        public static string Label_InstalledVersionLabel_Capitalized {
            get {
                return ResourceManager.GetString("Label_InstalledVersionLabel_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Installing.
        /// </summary>
        public static string Label_Installing {
            get {
                return ResourceManager.GetString("Label_Installing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instructions.
        /// </summary>
        public static string Label_Instructions {
            get {
                return ResourceManager.GetString("Label_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient Permission.
        /// </summary>
        public static string Label_InsufficientPermission {
            get {
                return ResourceManager.GetString("Label_InsufficientPermission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You do not have create permissions for this project type. Please contact your administrator.
        ///        .
        /// </summary>
        public static string Label_InsufficientPermission_CreateProjectDetails {
            get {
                return ResourceManager.GetString("Label_InsufficientPermission_CreateProjectDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient License Count..
        /// </summary>
        public static string Label_InsuficientLicenses {
            get {
                return ResourceManager.GetString("Label_InsuficientLicenses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Internal Error Occurred.
        /// </summary>
        public static string Label_Internal {
            get {
                return ResourceManager.GetString("Label_Internal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Domain.
        /// </summary>
        public static string Label_InvalidDomain {
            get {
                return ResourceManager.GetString("Label_InvalidDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Link.
        /// </summary>
        public static string Label_InvalidLink {
            get {
                return ResourceManager.GetString("Label_InvalidLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid QR Information.
        /// </summary>
        public static string Label_InvalidQRInfo {
            get {
                return ResourceManager.GetString("Label_InvalidQRInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The information encoded in this QR code is invalid.
        /// </summary>
        public static string Label_InvalidQRMessage {
            get {
                return ResourceManager.GetString("Label_InvalidQRMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Selection.
        /// </summary>
        public static string Label_InvalidSelection {
            get {
                return ResourceManager.GetString("Label_InvalidSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter two positive integer values, the split point followed by the stop point, ex.  &quot;10,20&quot;.
        /// </summary>
        public static string Label_InvalidSplitPageValues {
            get {
                return ResourceManager.GetString("Label_InvalidSplitPageValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid URL Detected.
        /// </summary>
        public static string Label_InvalidUrlDetected {
            get {
                return ResourceManager.GetString("Label_InvalidUrlDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invitation Delete.
        /// </summary>
        public static string Label_InvitationDeleteCaption {
            get {
                return ResourceManager.GetString("Label_InvitationDeleteCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove the invitation?.
        /// </summary>
        public static string Label_InvitationDeleteDetails {
            get {
                return ResourceManager.GetString("Label_InvitationDeleteDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invitation Message.
        /// </summary>
        public static string Label_InvitationMessage {
            get {
                return ResourceManager.GetString("Label_InvitationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Alnevan gives you instant access to your plans, specs, photos, and more through a customized view of key project information, anywhere, anytime.
        /// </summary>
        public static string Label_InvitationMessageDefaultText {
            get {
                return ResourceManager.GetString("Label_InvitationMessageDefaultText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invitation Sent.
        /// </summary>
        public static string Label_InvitationSent {
            get {
                return ResourceManager.GetString("Label_InvitationSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invitation Status.
        /// </summary>
        public static string Label_InvitationStatus {
            get {
                return ResourceManager.GetString("Label_InvitationStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to INVITATION STATUS.
        /// </summary>
        public static string Label_InvitationStatus_Caps {
            get {
                return ResourceManager.GetString("Label_InvitationStatus_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invited.
        /// </summary>
        public static string Label_InvitationStatus_Invited {
            get {
                return ResourceManager.GetString("Label_InvitationStatus_Invited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Invited.
        /// </summary>
        public static string Label_InvitationStatus_Not_Invited {
            get {
                return ResourceManager.GetString("Label_InvitationStatus_Not_Invited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending.
        /// </summary>
        public static string Label_InvitationStatus_Pending {
            get {
                return ResourceManager.GetString("Label_InvitationStatus_Pending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invitation Template.
        /// </summary>
        public static string Label_InvitationTemplate {
            get {
                return ResourceManager.GetString("Label_InvitationTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invitation Templates.
        /// </summary>
        public static string Label_InvitationTemplates {
            get {
                return ResourceManager.GetString("Label_InvitationTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invite.
        /// </summary>
        public static string Label_Invite {
            get {
                return ResourceManager.GetString("Label_Invite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invite Message.
        /// </summary>
        public static string Label_Invite_Message {
            get {
                return ResourceManager.GetString("Label_Invite_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invite Template.
        /// </summary>
        public static string Label_InviteTemplate {
            get {
                return ResourceManager.GetString("Label_InviteTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invite to Alnevan.
        /// </summary>
        public static string Label_InviteToAlnevan {
            get {
                return ResourceManager.GetString("Label_InviteToAlnevan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to INVITE TO ALNEVAN.
        /// </summary>
        public static string Label_InviteToAlnevan_Caps {
            get {
                return ResourceManager.GetString("Label_InviteToAlnevan_Caps", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to To collaborate in Alnevan, you must be invited by a Alnevan user. Please add their email address here, and they will receive an invitation to join.
        /// </summary>
        public static string Label_InviteUserToCollaborate {
            get {
                return ResourceManager.GetString("Label_InviteUserToCollaborate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iOS.
        /// </summary>
        public static string Label_iOS {
            get {
                return ResourceManager.GetString("Label_iOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active.
        /// </summary>
        public static string Label_IsActive {
            get {
                return ResourceManager.GetString("Label_IsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Contained In.
        /// </summary>
        public static string Label_IsContainedIn {
            get {
                return ResourceManager.GetString("Label_IsContainedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Counted.
        /// </summary>
        public static string Label_IsCounted {
            get {
                return ResourceManager.GetString("Label_IsCounted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Current.
        /// </summary>
        public static string Label_IsCurrent {
            get {
                return ResourceManager.GetString("Label_IsCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current.
        /// </summary>
        public static string Label_IsCurrent_Capitalized {
            get {
                return ResourceManager.GetString("Label_IsCurrent_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Default Currency.
        /// </summary>
        public static string Label_IsDefaultCurrency {
            get {
                return ResourceManager.GetString("Label_IsDefaultCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Direct Costs Calculation.
        /// </summary>
        public static string Label_IsDirectCostsCalculation {
            get {
                return ResourceManager.GetString("Label_IsDirectCostsCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Document Summing Disabled.
        /// </summary>
        public static string Label_IsDocumentSummingDisabled {
            get {
                return ResourceManager.GetString("Label_IsDocumentSummingDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Editable.
        /// </summary>
        public static string Label_IsEditable {
            get {
                return ResourceManager.GetString("Label_IsEditable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Empty.
        /// </summary>
        public static string Label_IsEmpty {
            get {
                return ResourceManager.GetString("Label_IsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Enabled.
        /// </summary>
        public static string Label_IsEnabled {
            get {
                return ResourceManager.GetString("Label_IsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Equal To.
        /// </summary>
        public static string Label_IsEqualTo {
            get {
                return ResourceManager.GetString("Label_IsEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Greater Than.
        /// </summary>
        public static string Label_IsGreaterThan {
            get {
                return ResourceManager.GetString("Label_IsGreaterThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Greater Than or Equal To.
        /// </summary>
        public static string Label_IsGreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("Label_IsGreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Less Than.
        /// </summary>
        public static string Label_IsLessThan {
            get {
                return ResourceManager.GetString("Label_IsLessThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Less Than or Equal To.
        /// </summary>
        public static string Label_IsLessThanOrEqualTo {
            get {
                return ResourceManager.GetString("Label_IsLessThanOrEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Not Contained In.
        /// </summary>
        public static string Label_IsNotContainedIn {
            get {
                return ResourceManager.GetString("Label_IsNotContainedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Not Empty.
        /// </summary>
        public static string Label_IsNotEmpty {
            get {
                return ResourceManager.GetString("Label_IsNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Not Equal To.
        /// </summary>
        public static string Label_IsNotEqualTo {
            get {
                return ResourceManager.GetString("Label_IsNotEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Not Null.
        /// </summary>
        public static string Label_IsNotNull {
            get {
                return ResourceManager.GetString("Label_IsNotNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Null.
        /// </summary>
        public static string Label_IsNull {
            get {
                return ResourceManager.GetString("Label_IsNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Isolate Objects.
        /// </summary>
        public static string Label_IsolateObjects {
            get {
                return ResourceManager.GetString("Label_IsolateObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Ratio Chart.
        /// </summary>
        public static string Label_IsRatioChart {
            get {
                return ResourceManager.GetString("Label_IsRatioChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Required.
        /// </summary>
        public static string Label_IsRequired {
            get {
                return ResourceManager.GetString("Label_IsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Issue License.
        /// </summary>
        public static string Label_Issue_License {
            get {
                return ResourceManager.GetString("Label_Issue_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Issue Platform License.
        /// </summary>
        public static string Label_Issue_Platform_License {
            get {
                return ResourceManager.GetString("Label_Issue_Platform_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Issued.
        /// </summary>
        public static string Label_Issued_Caps {
            get {
                return ResourceManager.GetString("Label_Issued_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visible.
        /// </summary>
        public static string Label_IsVisible {
            get {
                return ResourceManager.GetString("Label_IsVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Italic.
        /// </summary>
        public static string Label_Italic {
            get {
                return ResourceManager.GetString("Label_Italic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item.
        /// </summary>
        public static string Label_Item {
            get {
                return ResourceManager.GetString("Label_Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Count.
        /// </summary>
        public static string Label_ItemCount {
            get {
                return ResourceManager.GetString("Label_ItemCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Label.
        /// </summary>
        public static string Label_ItemLabel {
            get {
                return ResourceManager.GetString("Label_ItemLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Name:.
        /// </summary>
        public static string Label_ItemNameWithColon {
            get {
                return ResourceManager.GetString("Label_ItemNameWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Range Completed Count.
        /// </summary>
        public static string Label_ItemRangeCompletedCount {
            get {
                return ResourceManager.GetString("Label_ItemRangeCompletedCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Range Processed Count.
        /// </summary>
        public static string Label_ItemRangeProcessedCount {
            get {
                return ResourceManager.GetString("Label_ItemRangeProcessedCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items.
        /// </summary>
        public static string Label_Items {
            get {
                return ResourceManager.GetString("Label_Items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items ({0}).
        /// </summary>
        public static string Label_ItemsCountFormat {
            get {
                return ResourceManager.GetString("Label_ItemsCountFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items Deleted.
        /// </summary>
        public static string Label_ItemsDeleted {
            get {
                return ResourceManager.GetString("Label_ItemsDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Sort Order.
        /// </summary>
        public static string Label_ItemSortOrder {
            get {
                return ResourceManager.GetString("Label_ItemSortOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items Pending.
        /// </summary>
        public static string Label_ItemsPendingCount {
            get {
                return ResourceManager.GetString("Label_ItemsPendingCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publish Files.
        /// </summary>
        public static string Label_ItemsToPublish {
            get {
                return ResourceManager.GetString("Label_ItemsToPublish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Files.
        /// </summary>
        public static string Label_ItemsToUpload {
            get {
                return ResourceManager.GetString("Label_ItemsToUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items Updated.
        /// </summary>
        public static string Label_ItemsUpdated {
            get {
                return ResourceManager.GetString("Label_ItemsUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Total.
        /// </summary>
        public static string Label_ItemTotal {
            get {
                return ResourceManager.GetString("Label_ItemTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Type.
        /// </summary>
        public static string Label_ItemType {
            get {
                return ResourceManager.GetString("Label_ItemType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Iterative Calculations Settings.
        /// </summary>
        public static string Label_IterativeCalculationsSettings {
            get {
                return ResourceManager.GetString("Label_IterativeCalculationsSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to January.
        /// </summary>
        public static string Label_January {
            get {
                return ResourceManager.GetString("Label_January", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to JOB DETAILS.
        /// </summary>
        public static string Label_JobDetailsCapitalized {
            get {
                return ResourceManager.GetString("Label_JobDetailsCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job Site Calendar.
        /// </summary>
        public static string Label_JobSiteCalendar {
            get {
                return ResourceManager.GetString("Label_JobSiteCalendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job Site Closed.
        /// </summary>
        public static string Label_JobSiteClosed {
            get {
                return ResourceManager.GetString("Label_JobSiteClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job Site Days.
        /// </summary>
        public static string Label_JobSiteDays {
            get {
                return ResourceManager.GetString("Label_JobSiteDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to July.
        /// </summary>
        public static string Label_July {
            get {
                return ResourceManager.GetString("Label_July", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to June.
        /// </summary>
        public static string Label_June {
            get {
                return ResourceManager.GetString("Label_June", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Justify.
        /// </summary>
        public static string Label_Justify {
            get {
                return ResourceManager.GetString("Label_Justify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Just Me.
        /// </summary>
        public static string Label_JustMe {
            get {
                return ResourceManager.GetString("Label_JustMe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alnevan Logo.
        /// </summary>
        public static string Label_AlnevanLogoAltText {
            get {
                return ResourceManager.GetString("Label_AlnevanLogoAltText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alnevan Markup.
        /// </summary>
        public static string Label_AlnevanMarkup {
            get {
                return ResourceManager.GetString("Label_AlnevanMarkup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alnevan Print.
        /// </summary>
        public static string Label_AlnevanPrint {
            get {
                return ResourceManager.GetString("Label_AlnevanPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alnevan Standard License.
        /// </summary>
        public static string Label_AlnevanStandardLicense {
            get {
                return ResourceManager.GetString("Label_AlnevanStandardLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alnevan Tour URL.
        /// </summary>
        public static string Label_AlnevanTourUrl {
            get {
                return ResourceManager.GetString("Label_AlnevanTourUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alnevan Version.
        /// </summary>
        public static string Label_AlnevanVersion {
            get {
                return ResourceManager.GetString("Label_AlnevanVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kAutomate.
        /// </summary>
        public static string Label_kAutomate {
            get {
                return ResourceManager.GetString("Label_kAutomate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kDoc File Delete.
        /// </summary>
        public static string Label_KDocFileDeleteCaption {
            get {
                return ResourceManager.GetString("Label_KDocFileDeleteCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove the File?.
        /// </summary>
        public static string Label_KDocFileDeleteDetails {
            get {
                return ResourceManager.GetString("Label_KDocFileDeleteDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KPH.
        /// </summary>
        public static string Label_KPHCapitalized {
            get {
                return ResourceManager.GetString("Label_KPHCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem downloading the file. Please try again and if the problem persists please contact your Alnevan administrator.
        /// </summary>
        public static string Label_KPIExceptionWhileDownloadingFile_Message {
            get {
                return ResourceManager.GetString("Label_KPIExceptionWhileDownloadingFile_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label.
        /// </summary>
        public static string Label_Label {
            get {
                return ResourceManager.GetString("Label_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label.
        /// </summary>
        public static string Label_Label_Capitalized {
            get {
                return ResourceManager.GetString("Label_Label_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LABEL.
        /// </summary>
        public static string Label_LABEL_CAPS {
            get {
                return ResourceManager.GetString("Label_LABEL_CAPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Landscape.
        /// </summary>
        public static string Label_Landscape {
            get {
                return ResourceManager.GetString("Label_Landscape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Languages.
        /// </summary>
        public static string Label_Languages {
            get {
                return ResourceManager.GetString("Label_Languages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Large.
        /// </summary>
        public static string Label_Large {
            get {
                return ResourceManager.GetString("Label_Large", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last.
        /// </summary>
        public static string Label_Last {
            get {
                return ResourceManager.GetString("Label_Last", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Sign In.
        /// </summary>
        public static string Label_Last_Sign_In {
            get {
                return ResourceManager.GetString("Label_Last_Sign_In", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Modified.
        /// </summary>
        public static string Label_LastModified {
            get {
                return ResourceManager.GetString("Label_LastModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Modified By.
        /// </summary>
        public static string Label_LastModifiedBy {
            get {
                return ResourceManager.GetString("Label_LastModifiedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Name.
        /// </summary>
        public static string Label_LastName {
            get {
                return ResourceManager.GetString("Label_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LAST NAME.
        /// </summary>
        public static string Label_LastName_Caps {
            get {
                return ResourceManager.GetString("Label_LastName_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Number.
        /// </summary>
        public static string Label_LastNumber {
            get {
                return ResourceManager.GetString("Label_LastNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Refreshed.
        /// </summary>
        public static string Label_LastRefreshed {
            get {
                return ResourceManager.GetString("Label_LastRefreshed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Revision Date.
        /// </summary>
        public static string Label_LastRevisionDate {
            get {
                return ResourceManager.GetString("Label_LastRevisionDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Revision Number.
        /// </summary>
        public static string Label_LastRevisionNumber {
            get {
                return ResourceManager.GetString("Label_LastRevisionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Run.
        /// </summary>
        public static string Label_LastRun_Capitalized {
            get {
                return ResourceManager.GetString("Label_LastRun_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Run Status.
        /// </summary>
        public static string Label_LastRunStatus_Capitalized {
            get {
                return ResourceManager.GetString("Label_LastRunStatus_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Sync Date/Time.
        /// </summary>
        public static string Label_LastSyncDateTime {
            get {
                return ResourceManager.GetString("Label_LastSyncDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Updated.
        /// </summary>
        public static string Label_LastUpdated {
            get {
                return ResourceManager.GetString("Label_LastUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Updated.
        /// </summary>
        public static string Label_LastUpdated_Capitalized {
            get {
                return ResourceManager.GetString("Label_LastUpdated_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch In Browser.
        /// </summary>
        public static string Label_LaunchInBrowser {
            get {
                return ResourceManager.GetString("Label_LaunchInBrowser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch Markup Panel.
        /// </summary>
        public static string Label_LaunchMarkupPanel {
            get {
                return ResourceManager.GetString("Label_LaunchMarkupPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string Label_Left {
            get {
                return ResourceManager.GetString("Label_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left to Right.
        /// </summary>
        public static string Label_LeftToRightTextDirection {
            get {
                return ResourceManager.GetString("Label_LeftToRightTextDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less.
        /// </summary>
        public static string Label_Less {
            get {
                return ResourceManager.GetString("Label_Less", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less Details.
        /// </summary>
        public static string Label_LessDetails {
            get {
                return ResourceManager.GetString("Label_LessDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LET&apos;S GET STARTED.
        /// </summary>
        public static string Label_LetsGetStarted_Caps {
            get {
                return ResourceManager.GetString("Label_LetsGetStarted_Caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level.
        /// </summary>
        public static string Label_Level {
            get {
                return ResourceManager.GetString("Label_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leveled.
        /// </summary>
        public static string Label_Leveled {
            get {
                return ResourceManager.GetString("Label_Leveled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License.
        /// </summary>
        public static string Label_License {
            get {
                return ResourceManager.GetString("Label_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All of the following licenses are required for users to see this:.
        /// </summary>
        public static string Label_LicenseRequirements_AllOf {
            get {
                return ResourceManager.GetString("Label_LicenseRequirements_AllOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Any one of the following licenses is required for users to see this:.
        /// </summary>
        public static string Label_LicenseRequirements_AnyOf {
            get {
                return ResourceManager.GetString("Label_LicenseRequirements_AnyOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licenses Purchased For.
        /// </summary>
        public static string Label_LicensesPurchasedFor {
            get {
                return ResourceManager.GetString("Label_LicensesPurchasedFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line.
        /// </summary>
        public static string Label_Line {
            get {
                return ResourceManager.GetString("Label_Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line 1.
        /// </summary>
        public static string Label_Line1 {
            get {
                return ResourceManager.GetString("Label_Line1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line 2.
        /// </summary>
        public static string Label_Line2 {
            get {
                return ResourceManager.GetString("Label_Line2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linear.
        /// </summary>
        public static string Label_Linear {
            get {
                return ResourceManager.GetString("Label_Linear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Item.
        /// </summary>
        public static string Label_LineItem {
            get {
                return ResourceManager.GetString("Label_LineItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Items.
        /// </summary>
        public static string Label_LineItems {
            get {
                return ResourceManager.GetString("Label_LineItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link.
        /// </summary>
        public static string Label_Link {
            get {
                return ResourceManager.GetString("Label_Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List.
        /// </summary>
        public static string Label_List {
            get {
                return ResourceManager.GetString("Label_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Export.
        /// </summary>
        public static string Label_ListExport {
            get {
                return ResourceManager.GetString("Label_ListExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Folder.
        /// </summary>
        public static string Label_ListFolder {
            get {
                return ResourceManager.GetString("Label_ListFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lists.
        /// </summary>
        public static string Label_Lists {
            get {
                return ResourceManager.GetString("Label_Lists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Values.
        /// </summary>
        public static string Label_ListValues {
            get {
                return ResourceManager.GetString("Label_ListValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List View.
        /// </summary>
        public static string Label_ListView {
            get {
                return ResourceManager.GetString("Label_ListView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A view for displaying records in a list format.
        /// </summary>
        public static string Label_ListView_Description {
            get {
                return ResourceManager.GetString("Label_ListView_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading.
        /// </summary>
        public static string Label_Loading {
            get {
                return ResourceManager.GetString("Label_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        public static string Label_LoadingEllipsis {
            get {
                return ResourceManager.GetString("Label_LoadingEllipsis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading Pages.
        /// </summary>
        public static string Label_LoadingPages {
            get {
                return ResourceManager.GetString("Label_LoadingPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Label_LocalDelete {
            get {
                return ResourceManager.GetString("Label_LocalDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local delete has been canceled. Please consider unsyncing from kDrive to avoid deleting files from your kDrive..
        /// </summary>
        public static string Label_LocalDeleteCancel_Message {
            get {
                return ResourceManager.GetString("Label_LocalDeleteCancel_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error occurred while deleting local file. Please consider unsyncing from kDrive to avoid deleting files from your kDrive..
        /// </summary>
        public static string Label_LocalDeleteException_Message {
            get {
                return ResourceManager.GetString("Label_LocalDeleteException_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A local copy of this file exists but is not the version open locally. This may have been done by another user or using a different application..
        /// </summary>
        public static string Label_LocalFileOpenIsOutOfDate_Message {
            get {
                return ResourceManager.GetString("Label_LocalFileOpenIsOutOfDate_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Files.
        /// </summary>
        public static string Label_LocalFiles {
            get {
                return ResourceManager.GetString("Label_LocalFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locality.
        /// </summary>
        public static string Label_Locality {
            get {
                return ResourceManager.GetString("Label_Locality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Localized Value.
        /// </summary>
        public static string Label_LocalizedValue_Capitalized {
            get {
                return ResourceManager.GetString("Label_LocalizedValue_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local File Deleted.
        /// </summary>
        public static string Label_LocallyDeleted_Caption {
            get {
                return ResourceManager.GetString("Label_LocallyDeleted_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find local file.  It has likely been deleted from your computer.
        /// </summary>
        public static string Label_LocallyDeleted_Message {
            get {
                return ResourceManager.GetString("Label_LocallyDeleted_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Path.
        /// </summary>
        public static string Label_LocalPath {
            get {
                return ResourceManager.GetString("Label_LocalPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Storage in Use.
        /// </summary>
        public static string Label_LocalStorageInUseCaption {
            get {
                return ResourceManager.GetString("Label_LocalStorageInUseCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to delete local folder.  This is likely because you have another folder open.  Please close any open folders and try again.
        ///
        ///NOTICE: If you choose &apos;YES&apos; to delete your local files, this will delete all files in this local folder updated in Alnevan..
        /// </summary>
        public static string Label_LocalStorageInUseDetails {
            get {
                return ResourceManager.GetString("Label_LocalStorageInUseDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local kDrive Settings.
        /// </summary>
        public static string Label_LocalSyncSettings {
            get {
                return ResourceManager.GetString("Label_LocalSyncSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string Label_Location {
            get {
                return ResourceManager.GetString("Label_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location Path.
        /// </summary>
        public static string Label_LocationPath {
            get {
                return ResourceManager.GetString("Label_LocationPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locations.
        /// </summary>
        public static string Label_Locations {
            get {
                return ResourceManager.GetString("Label_Locations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        public static string Label_Locked {
            get {
                return ResourceManager.GetString("Label_Locked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked File.
        /// </summary>
        public static string Label_LockedFile {
            get {
                return ResourceManager.GetString("Label_LockedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This file cannot be edited as it is currently locked by another user..
        /// </summary>
        public static string Label_LockedFileMessage {
            get {
                return ResourceManager.GetString("Label_LockedFileMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minutes of inactivity:.
        /// </summary>
        public static string Label_LockMinutesOfInactivityLabel {
            get {
                return ResourceManager.GetString("Label_LockMinutesOfInactivityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Screen.
        /// </summary>
        public static string Label_LockScreen {
            get {
                return ResourceManager.GetString("Label_LockScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locks user session after the designated minutes below of inactivity.
        /// </summary>
        public static string Label_LockUserSessionInfoLabel {
            get {
                return ResourceManager.GetString("Label_LockUserSessionInfoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock User Sessions After:.
        /// </summary>
        public static string Label_LockUserSessionsAfterLabel {
            get {
                return ResourceManager.GetString("Label_LockUserSessionsAfterLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logarithmic.
        /// </summary>
        public static string Label_Logarithmic {
            get {
                return ResourceManager.GetString("Label_Logarithmic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed.
        /// </summary>
        public static string Label_LogEventCompletedCount {
            get {
                return ResourceManager.GetString("Label_LogEventCompletedCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents.
        /// </summary>
        public static string Label_LogEventDocumentCount {
            get {
                return ResourceManager.GetString("Label_LogEventDocumentCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logo Source.
        /// </summary>
        public static string Label_LogoSource {
            get {
                return ResourceManager.GetString("Label_LogoSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOGO SOURCE.
        /// </summary>
        public static string Label_LogoSource_Capitalized {
            get {
                return ResourceManager.GetString("Label_LogoSource_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Look in.
        /// </summary>
        public static string Label_LookIn {
            get {
                return ResourceManager.GetString("Label_LookIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookup List.
        /// </summary>
        public static string Label_LookupList {
            get {
                return ResourceManager.GetString("Label_LookupList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookup List Values.
        /// </summary>
        public static string Label_LookupListValues {
            get {
                return ResourceManager.GetString("Label_LookupListValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookups.
        /// </summary>
        public static string Label_Lookups {
            get {
                return ResourceManager.GetString("Label_Lookups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        public static string Label_Low {
            get {
                return ResourceManager.GetString("Label_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        public static string Label_LowCapitalized {
            get {
                return ResourceManager.GetString("Label_LowCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOW C.
        /// </summary>
        public static string Label_LowCCapitalized {
            get {
                return ResourceManager.GetString("Label_LowCCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOW F.
        /// </summary>
        public static string Label_LowFCapitalized {
            get {
                return ResourceManager.GetString("Label_LowFCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lucida Console.
        /// </summary>
        public static string Label_LucidaConsole {
            get {
                return ResourceManager.GetString("Label_LucidaConsole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LEARN MORE ABOUT THIS UPDATE.
        /// </summary>
        public static string Label_MacDeprecationLink {
            get {
                return ResourceManager.GetString("Label_MacDeprecationLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to As part of Alnevan’s security improve­ments and commitment to reducing vulner­abilities, our applications will be upgraded to macOS 12 (Monterrey). This change enables newer versions of pyOpenSSL, cryptography, and cffi, ensuring continued security for all users.
        ///
        ///Since Apple no longer supports macOS 11 (Big Sur), the Alnevan desktop application will no longer support it. However, the Alnevan web experience will remain fully supported on macOS 11, Windows 10, and Windows 11, along with their compatible mobile (iOS/Android) platforms..
        /// </summary>
        public static string Label_MacDeprecationMessage {
            get {
                return ResourceManager.GetString("Label_MacDeprecationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to macOS (App Store).
        /// </summary>
        public static string Label_macOSAppStore {
            get {
                return ResourceManager.GetString("Label_macOSAppStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to macOS (Direct).
        /// </summary>
        public static string Label_macOSDirect {
            get {
                return ResourceManager.GetString("Label_macOSDirect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance Field.
        /// </summary>
        public static string Label_Maintenance_Field {
            get {
                return ResourceManager.GetString("Label_Maintenance_Field", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make Current Version.
        /// </summary>
        public static string Label_MakeCurrentVersion {
            get {
                return ResourceManager.GetString("Label_MakeCurrentVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make Group Available Across All Projects.
        /// </summary>
        public static string Label_MakeGroupAvailableAcrossAllProjects {
            get {
                return ResourceManager.GetString("Label_MakeGroupAvailableAcrossAllProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make Group Override.
        /// </summary>
        public static string Label_MakeGroupOverride {
            get {
                return ResourceManager.GetString("Label_MakeGroupOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make Private.
        /// </summary>
        public static string Label_MakePrivate {
            get {
                return ResourceManager.GetString("Label_MakePrivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Licenses.
        /// </summary>
        public static string Label_Manage_Licences {
            get {
                return ResourceManager.GetString("Label_Manage_Licences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Authentication Groups.
        /// </summary>
        public static string Label_ManageAuthenticationGroups {
            get {
                return ResourceManager.GetString("Label_ManageAuthenticationGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Chronicles.
        /// </summary>
        public static string Label_ManageChronicles {
            get {
                return ResourceManager.GetString("Label_ManageChronicles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MANAGE CHRONICLES.
        /// </summary>
        public static string Label_ManageChronicles_Capitalized {
            get {
                return ResourceManager.GetString("Label_ManageChronicles_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MANAGE SCHEDULED REPORTS.
        /// </summary>
        public static string Label_ManageScheduledReports_Capitalized {
            get {
                return ResourceManager.GetString("Label_ManageScheduledReports_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Views.
        /// </summary>
        public static string Label_ManageViews {
            get {
                return ResourceManager.GetString("Label_ManageViews", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual.
        /// </summary>
        public static string Label_Manual {
            get {
                return ResourceManager.GetString("Label_Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual Alignment.
        /// </summary>
        public static string Label_ManualAlignment {
            get {
                return ResourceManager.GetString("Label_ManualAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to March.
        /// </summary>
        public static string Label_March {
            get {
                return ResourceManager.GetString("Label_March", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Margins.
        /// </summary>
        public static string Label_Margins {
            get {
                return ResourceManager.GetString("Label_Margins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark All.
        /// </summary>
        public static string Label_Mark_All {
            get {
                return ResourceManager.GetString("Label_Mark_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MARKUP.
        /// </summary>
        public static string Label_Markup_Capitalized {
            get {
                return ResourceManager.GetString("Label_Markup_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Markup Details.
        /// </summary>
        public static string Label_MarkupDetails {
            get {
                return ResourceManager.GetString("Label_MarkupDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MARKUP EXTRACT.
        /// </summary>
        public static string Label_MarkupExtract_Capitalized {
            get {
                return ResourceManager.GetString("Label_MarkupExtract_Capitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Markup Formula.
        /// </summary>
        public static string Label_MarkupFormula {
            get {
                return ResourceManager.GetString("Label_MarkupFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Markup Formula Type.
        /// </summary>
        public static string Label_MarkupFormulaType {
            get {
                return ResourceManager.GetString("Label_MarkupFormulaType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RFI.
        /// </summary>
        public static string Label_MarkupItem {
            get {
                return ResourceManager.GetString("Label_MarkupItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Label_MarkupName {
            get {
                return ResourceManager.GetString("Label_MarkupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Question.
        /// </summary>
        public static string Label_MarkupQuestion {
            get {
                return ResourceManager.GetString("Label_MarkupQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Markups.
        /// </summary>
        public static string Label_Markups {
            get {
                return ResourceManager.GetString("Label_Markups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this markup?.
        /// </summary>
        public static string Label_Markups_ConfirmDeleteMarkupDetails {
            get {
                return ResourceManager.GetString("Label_Markups_ConfirmDeleteMarkupDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save.
        /// </summary>
        public static string Label_Markups_FailedToSave {
            get {
                return ResourceManager.GetString("Label_Markups_FailedToSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Markups.
        /// </summary>
        public static string Label_MarkupsCaption {
            get {
                return ResourceManager.GetString("Label_MarkupsCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Markup Title.
        /// </summary>
        public static string Label_MarkupTitle {
            get {
                return ResourceManager.GetString("Label_MarkupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matches Found.
        /// </summary>
        public static string Label_MatchesFound {
            get {
                return ResourceManager.GetString("Label_MatchesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching File.
        /// </summary>
        public static string Label_MatchingFile {
            get {
                return ResourceManager.GetString("Label_MatchingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max.
        /// </summary>
        public static string Label_Max {
            get {
                return ResourceManager.GetString("Label_Max", resourceCulture);
            }
        }
    }
}
