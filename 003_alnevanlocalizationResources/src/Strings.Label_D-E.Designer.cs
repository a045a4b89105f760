namespace alnevan.localization.Resources {
    public partial class Strings {
        
        public static string Label_DatabaseUsername {
            get {
                return ResourceManager.GetString("Label_DatabaseUsername", resourceCulture);
            }
        }
        
        public static string Label_DataFilters {
            get {
                return ResourceManager.GetString("Label_DataFilters", resourceCulture);
            }
        }
        
        public static string Label_DataGridItemsCount {
            get {
                return ResourceManager.GetString("Label_DataGridItemsCount", resourceCulture);
            }
        }
        
        public static string Label_DataSourceLoadFailed {
            get {
                return ResourceManager.GetString("Label_DataSourceLoadFailed", resourceCulture);
            }
        }
        
        public static string Label_DataStoreTableRebuildCaption {
            get {
                return ResourceManager.GetString("Label_DataStoreTableRebuildCaption", resourceCulture);
            }
        }
        
        public static string Label_DataStoreTableRebuildDetail {
            get {
                return ResourceManager.GetString("Label_DataStoreTableRebuildDetail", resourceCulture);
            }
        }
        
        public static string Label_DataType {
            get {
                return ResourceManager.GetString("Label_DataType", resourceCulture);
            }
        }
        
        public static string Label_DataType_Capitalized {
            get {
                return ResourceManager.GetString("Label_DataType_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_DataViewApplyFilter {
            get {
                return ResourceManager.GetString("Label_DataViewApplyFilter", resourceCulture);
            }
        }
        
        public static string Label_DataViewEdit {
            get {
                return ResourceManager.GetString("Label_DataViewEdit", resourceCulture);
            }
        }
        
        public static string Label_DataViewFilterCriteria {
            get {
                return ResourceManager.GetString("Label_DataViewFilterCriteria", resourceCulture);
            }
        }
        
        public static string Label_DataViewName {
            get {
                return ResourceManager.GetString("Label_DataViewName", resourceCulture);
            }
        }
        
        public static string Label_DataViewNew {
            get {
                return ResourceManager.GetString("Label_DataViewNew", resourceCulture);
            }
        }
        
        public static string Label_DataViewResultDetail {
            get {
                return ResourceManager.GetString("Label_DataViewResultDetail", resourceCulture);
            }
        }
        
        public static string Label_DataViewResultLayout {
            get {
                return ResourceManager.GetString("Label_DataViewResultLayout", resourceCulture);
            }
        }
        
        public static string Label_DataViewResultLayoutTip1 {
            get {
                return ResourceManager.GetString("Label_DataViewResultLayoutTip1", resourceCulture);
            }
        }
        
        public static string Label_DataViewResultLayoutTip2 {
            get {
                return ResourceManager.GetString("Label_DataViewResultLayoutTip2", resourceCulture);
            }
        }
        
        public static string Label_DataViewResultLayoutTip3 {
            get {
                return ResourceManager.GetString("Label_DataViewResultLayoutTip3", resourceCulture);
            }
        }
        
        public static string Label_DataViewResultSummary {
            get {
                return ResourceManager.GetString("Label_DataViewResultSummary", resourceCulture);
            }
        }
        
        public static string Label_Date {
            get {
                return ResourceManager.GetString("Label_Date", resourceCulture);
            }
        }
        
        public static string Label_Date_Capitalized {
            get {
                return ResourceManager.GetString("Label_Date_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Date_Colon {
            get {
                return ResourceManager.GetString("Label_Date_Colon", resourceCulture);
            }
        }
        
        public static string Label_DateCompleted {
            get {
                return ResourceManager.GetString("Label_DateCompleted", resourceCulture);
            }
        }
        
        public static string Label_DateDayOfMonthRecurringSuffixNd {
            get {
                return ResourceManager.GetString("Label_DateDayOfMonthRecurringSuffixNd", resourceCulture);
            }
        }
        
        public static string Label_DateDayOfMonthRecurringSuffixRd {
            get {
                return ResourceManager.GetString("Label_DateDayOfMonthRecurringSuffixRd", resourceCulture);
            }
        }
        
        public static string Label_DateDayOfMonthRecurringSuffixSt {
            get {
                return ResourceManager.GetString("Label_DateDayOfMonthRecurringSuffixSt", resourceCulture);
            }
        }
        
        public static string Label_DateDayOfMonthRecurringSuffixTh {
            get {
                return ResourceManager.GetString("Label_DateDayOfMonthRecurringSuffixTh", resourceCulture);
            }
        }
        
        public static string Label_DateStarted {
            get {
                return ResourceManager.GetString("Label_DateStarted", resourceCulture);
            }
        }
        
        public static string Label_DateTerminated {
            get {
                return ResourceManager.GetString("Label_DateTerminated", resourceCulture);
            }
        }
        
        public static string Label_DateType {
            get {
                return ResourceManager.GetString("Label_DateType", resourceCulture);
            }
        }
        
        public static string Label_Day {
            get {
                return ResourceManager.GetString("Label_Day", resourceCulture);
            }
        }
        
        public static string Label_DayOrDays {
            get {
                return ResourceManager.GetString("Label_DayOrDays", resourceCulture);
            }
        }
        
        public static string Label_Days {
            get {
                return ResourceManager.GetString("Label_Days", resourceCulture);
            }
        }
        
        public static string Label_December {
            get {
                return ResourceManager.GetString("Label_December", resourceCulture);
            }
        }
        
        public static string Label_Decline {
            get {
                return ResourceManager.GetString("Label_Decline", resourceCulture);
            }
        }
        
        public static string Label_DecreaseIndent {
            get {
                return ResourceManager.GetString("Label_DecreaseIndent", resourceCulture);
            }
        }
        
        public static string Label_Default {
            get {
                return ResourceManager.GetString("Label_Default", resourceCulture);
            }
        }
        
        public static string Label_Default_Capitalized {
            get {
                return ResourceManager.GetString("Label_Default_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_DefaultAppSettings {
            get {
                return ResourceManager.GetString("Label_DefaultAppSettings", resourceCulture);
            }
        }
        
        public static string Label_DefaultAuthentication {
            get {
                return ResourceManager.GetString("Label_DefaultAuthentication", resourceCulture);
            }
        }
        
        public static string Label_DefaultAuthenticationGroup {
            get {
                return ResourceManager.GetString("Label_DefaultAuthenticationGroup", resourceCulture);
            }
        }
        
        public static string Label_DefaultBooleanValue {
            get {
                return ResourceManager.GetString("Label_DefaultBooleanValue", resourceCulture);
            }
        }
        
        public static string Label_DefaultCompany {
            get {
                return ResourceManager.GetString("Label_DefaultCompany", resourceCulture);
            }
        }
        
        public static string Label_DefaultCompanyChildWindow {
            get {
                return ResourceManager.GetString("Label_DefaultCompanyChildWindow", resourceCulture);
            }
        }
        
        public static string Label_DefaultContact {
            get {
                return ResourceManager.GetString("Label_DefaultContact", resourceCulture);
            }
        }
        
        public static string Label_DefaultContactChildWindow {
            get {
                return ResourceManager.GetString("Label_DefaultContactChildWindow", resourceCulture);
            }
        }
        
        public static string Label_DefaultCostUnitEntryType {
            get {
                return ResourceManager.GetString("Label_DefaultCostUnitEntryType", resourceCulture);
            }
        }
        
        public static string Label_DefaultCurrency {
            get {
                return ResourceManager.GetString("Label_DefaultCurrency", resourceCulture);
            }
        }
        
        public static string Label_DefaultCurrencyRateType {
            get {
                return ResourceManager.GetString("Label_DefaultCurrencyRateType", resourceCulture);
            }
        }
        
        public static string Label_DefaultDate {
            get {
                return ResourceManager.GetString("Label_DefaultDate", resourceCulture);
            }
        }
        
        public static string Label_DefaultDateChildWindow {
            get {
                return ResourceManager.GetString("Label_DefaultDateChildWindow", resourceCulture);
            }
        }
        
        public static string Label_DefaultErrorCaption {
            get {
                return ResourceManager.GetString("Label_DefaultErrorCaption", resourceCulture);
            }
        }
        
        public static string Label_DefaultHostChildWindow {
            get {
                return ResourceManager.GetString("Label_DefaultHostChildWindow", resourceCulture);
            }
        }
        
        public static string Label_DefaultInteger {
            get {
                return ResourceManager.GetString("Label_DefaultInteger", resourceCulture);
            }
        }
        
        public static string Label_DefaultLookupChildWindow {
            get {
                return ResourceManager.GetString("Label_DefaultLookupChildWindow", resourceCulture);
            }
        }
        
        public static string Label_DefaultNumber {
            get {
                return ResourceManager.GetString("Label_DefaultNumber", resourceCulture);
            }
        }
        
        public static string Label_DefaultReport {
            get {
                return ResourceManager.GetString("Label_DefaultReport", resourceCulture);
            }
        }
        
        public static string Label_Defaults {
            get {
                return ResourceManager.GetString("Label_Defaults", resourceCulture);
            }
        }
        
        public static string Label_DefaultScanTypeTitle {
            get {
                return ResourceManager.GetString("Label_DefaultScanTypeTitle", resourceCulture);
            }
        }
        
        public static string Label_DefaultShareDestinationHeader {
            get {
                return ResourceManager.GetString("Label_DefaultShareDestinationHeader", resourceCulture);
            }
        }
        
        public static string Label_DefaultShareName {
            get {
                return ResourceManager.GetString("Label_DefaultShareName", resourceCulture);
            }
        }
        
        public static string Label_DefaultTaxEntryType {
            get {
                return ResourceManager.GetString("Label_DefaultTaxEntryType", resourceCulture);
            }
        }
        
        public static string Label_DefaultTemplate {
            get {
                return ResourceManager.GetString("Label_DefaultTemplate", resourceCulture);
            }
        }
        
        public static string Label_DefaultTemplate_Capitalized {
            get {
                return ResourceManager.GetString("Label_DefaultTemplate_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_DefaultText {
            get {
                return ResourceManager.GetString("Label_DefaultText", resourceCulture);
            }
        }
        
        public static string Label_DefaultTextChildWindow {
            get {
                return ResourceManager.GetString("Label_DefaultTextChildWindow", resourceCulture);
            }
        }
        
        public static string Label_DefaultValue {
            get {
                return ResourceManager.GetString("Label_DefaultValue", resourceCulture);
            }
        }
        
        public static string Label_Delegate_Caps {
            get {
                return ResourceManager.GetString("Label_Delegate_Caps", resourceCulture);
            }
        }
        
        public static string Label_DelegatedApprover {
            get {
                return ResourceManager.GetString("Label_DelegatedApprover", resourceCulture);
            }
        }
        
        public static string Label_DelegatedApprover_Capitalized {
            get {
                return ResourceManager.GetString("Label_DelegatedApprover_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_DelegatedBy {
            get {
                return ResourceManager.GetString("Label_DelegatedBy", resourceCulture);
            }
        }
        
        public static string Label_DelegatedTo {
            get {
                return ResourceManager.GetString("Label_DelegatedTo", resourceCulture);
            }
        }
        
        public static string Label_DelegateTask {
            get {
                return ResourceManager.GetString("Label_DelegateTask", resourceCulture);
            }
        }
        
        public static string Label_DelegateTo {
            get {
                return ResourceManager.GetString("Label_DelegateTo", resourceCulture);
            }
        }
        
        public static string Label_Delete {
            get {
                return ResourceManager.GetString("Label_Delete", resourceCulture);
            }
        }
        
        public static string Label_Delete_Capitalized {
            get {
                return ResourceManager.GetString("Label_Delete_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Delete_Lower {
            get {
                return ResourceManager.GetString("Label_Delete_Lower", resourceCulture);
            }
        }
        
        public static string Label_DeleteAllPrevious {
            get {
                return ResourceManager.GetString("Label_DeleteAllPrevious", resourceCulture);
            }
        }
        
        public static string Label_DeleteColumn {
            get {
                return ResourceManager.GetString("Label_DeleteColumn", resourceCulture);
            }
        }
        
        public static string Label_DeleteItemsNotDeletedDetails {
            get {
                return ResourceManager.GetString("Label_DeleteItemsNotDeletedDetails", resourceCulture);
            }
        }
        
        public static string Label_DeleteNotification {
            get {
                return ResourceManager.GetString("Label_DeleteNotification", resourceCulture);
            }
        }
        
        public static string Label_DeleteRow {
            get {
                return ResourceManager.GetString("Label_DeleteRow", resourceCulture);
            }
        }
        
        public static string Label_DeletingWithEllipsis {
            get {
                return ResourceManager.GetString("Label_DeletingWithEllipsis", resourceCulture);
            }
        }
        
        public static string Label_DeliveryFormat {
            get {
                return ResourceManager.GetString("Label_DeliveryFormat", resourceCulture);
            }
        }
        
        public static string Label_DeliveryMethod {
            get {
                return ResourceManager.GetString("Label_DeliveryMethod", resourceCulture);
            }
        }
        
        public static string Label_Descending {
            get {
                return ResourceManager.GetString("Label_Descending", resourceCulture);
            }
        }
        
        public static string Label_Description {
            get {
                return ResourceManager.GetString("Label_Description", resourceCulture);
            }
        }
        
        public static string Label_Description_Capitalized {
            get {
                return ResourceManager.GetString("Label_Description_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Description_Caps {
            get {
                return ResourceManager.GetString("Label_Description_Caps", resourceCulture);
            }
        }
        
        public static string Label_DeselectAll {
            get {
                return ResourceManager.GetString("Label_DeselectAll", resourceCulture);
            }
        }
        
        public static string Label_DesignReviewFiles {
            get {
                return ResourceManager.GetString("Label_DesignReviewFiles", resourceCulture);
            }
        }
        
        public static string Label_Destination {
            get {
                return ResourceManager.GetString("Label_Destination", resourceCulture);
            }
        }
        
        public static string Label_DestinationPartition {
            get {
                return ResourceManager.GetString("Label_DestinationPartition", resourceCulture);
            }
        }
        
        public static string Label_Details {
            get {
                return ResourceManager.GetString("Label_Details", resourceCulture);
            }
        }
        
        public static string Label_Details_Caps {
            get {
                return ResourceManager.GetString("Label_Details_Caps", resourceCulture);
            }
        }
        
        public static string Label_DevelopmentGroup {
            get {
                return ResourceManager.GetString("Label_DevelopmentGroup", resourceCulture);
            }
        }
        
        public static string Label_DifferentDocument {
            get {
                return ResourceManager.GetString("Label_DifferentDocument", resourceCulture);
            }
        }
        
        public static string Label_DifferentRevision {
            get {
                return ResourceManager.GetString("Label_DifferentRevision", resourceCulture);
            }
        }
        
        public static string Label_DifferentVersion {
            get {
                return ResourceManager.GetString("Label_DifferentVersion", resourceCulture);
            }
        }
        
        public static string Label_Direct {
            get {
                return ResourceManager.GetString("Label_Direct", resourceCulture);
            }
        }
        
        public static string Label_Disable {
            get {
                return ResourceManager.GetString("Label_Disable", resourceCulture);
            }
        }
        
        public static string Label_Disable_All_Apps {
            get {
                return ResourceManager.GetString("Label_Disable_All_Apps", resourceCulture);
            }
        }
        
        public static string Label_Disabled_Capitalized {
            get {
                return ResourceManager.GetString("Label_Disabled_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_DiscardShape {
            get {
                return ResourceManager.GetString("Label_DiscardShape", resourceCulture);
            }
        }
        
        public static string Label_Discipline {
            get {
                return ResourceManager.GetString("Label_Discipline", resourceCulture);
            }
        }
        
        public static string Label_Display {
            get {
                return ResourceManager.GetString("Label_Display", resourceCulture);
            }
        }
        
        public static string Label_DisplayCurrency {
            get {
                return ResourceManager.GetString("Label_DisplayCurrency", resourceCulture);
            }
        }
        
        public static string Label_DisplayedRows {
            get {
                return ResourceManager.GetString("Label_DisplayedRows", resourceCulture);
            }
        }
        
        public static string Label_DisplayInCode {
            get {
                return ResourceManager.GetString("Label_DisplayInCode", resourceCulture);
            }
        }
        
        public static string Label_DisplayQuantity {
            get {
                return ResourceManager.GetString("Label_DisplayQuantity", resourceCulture);
            }
        }
        
        public static string Label_DisplayTotalValue {
            get {
                return ResourceManager.GetString("Label_DisplayTotalValue", resourceCulture);
            }
        }
        
        public static string Label_DisplayUnitOfMeasurement {
            get {
                return ResourceManager.GetString("Label_DisplayUnitOfMeasurement", resourceCulture);
            }
        }
        
        public static string Label_DisplayUnitValue {
            get {
                return ResourceManager.GetString("Label_DisplayUnitValue", resourceCulture);
            }
        }
        
        public static string Label_Distribute {
            get {
                return ResourceManager.GetString("Label_Distribute", resourceCulture);
            }
        }
        
        public static string Label_Do_Not_Issue_License {
            get {
                return ResourceManager.GetString("Label_Do_Not_Issue_License", resourceCulture);
            }
        }
        
        public static string Label_Document {
            get {
                return ResourceManager.GetString("Label_Document", resourceCulture);
            }
        }
        
        public static string Label_Document_Capitalized {
            get {
                return ResourceManager.GetString("Label_Document_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Document_ClickHere {
            get {
                return ResourceManager.GetString("Label_Document_ClickHere", resourceCulture);
            }
        }
        
        public static string Label_Document_Created {
            get {
                return ResourceManager.GetString("Label_Document_Created", resourceCulture);
            }
        }
        
        public static string Label_Document_DownloadingFile {
            get {
                return ResourceManager.GetString("Label_Document_DownloadingFile", resourceCulture);
            }
        }
        
        public static string Label_Document_Item {
            get {
                return ResourceManager.GetString("Label_Document_Item", resourceCulture);
            }
        }
        
        public static string Label_Document_Name {
            get {
                return ResourceManager.GetString("Label_Document_Name", resourceCulture);
            }
        }
        
        public static string Label_Document_OpenFileInDefault {
            get {
                return ResourceManager.GetString("Label_Document_OpenFileInDefault", resourceCulture);
            }
        }
        
        public static string Label_Document_RenderingPages {
            get {
                return ResourceManager.GetString("Label_Document_RenderingPages", resourceCulture);
            }
        }
        
        public static string Label_Document_UnableToOpenFile {
            get {
                return ResourceManager.GetString("Label_Document_UnableToOpenFile", resourceCulture);
            }
        }
        
        public static string Label_DocumentCurrentlyBusyCaption {
            get {
                return ResourceManager.GetString("Label_DocumentCurrentlyBusyCaption", resourceCulture);
            }
        }
        
        public static string Label_DocumentCurrentlyBusyDetails {
            get {
                return ResourceManager.GetString("Label_DocumentCurrentlyBusyDetails", resourceCulture);
            }
        }
        
        public static string Label_DocumentNumber {
            get {
                return ResourceManager.GetString("Label_DocumentNumber", resourceCulture);
            }
        }
        
        public static string Label_DocumentPreview {
            get {
                return ResourceManager.GetString("Label_DocumentPreview", resourceCulture);
            }
        }
        
        public static string Label_Documents {
            get {
                return ResourceManager.GetString("Label_Documents", resourceCulture);
            }
        }
        
        public static string Label_DocumentStyles {
            get {
                return ResourceManager.GetString("Label_DocumentStyles", resourceCulture);
            }
        }
        
        public static string Label_DocumentTitle {
            get {
                return ResourceManager.GetString("Label_DocumentTitle", resourceCulture);
            }
        }
        
        public static string Label_DocumentWorkflow {
            get {
                return ResourceManager.GetString("Label_DocumentWorkflow", resourceCulture);
            }
        }
        
        public static string Label_DocumentWorkflow_Detail {
            get {
                return ResourceManager.GetString("Label_DocumentWorkflow_Detail", resourceCulture);
            }
        }
        
        public static string Label_DocusignLimitExceeded {
            get {
                return ResourceManager.GetString("Label_DocusignLimitExceeded", resourceCulture);
            }
        }
        
        public static string Label_DoesNotContain {
            get {
                return ResourceManager.GetString("Label_DoesNotContain", resourceCulture);
            }
        }
        
        public static string Label_Domain {
            get {
                return ResourceManager.GetString("Label_Domain", resourceCulture);
            }
        }
        
        public static string Label_DomainAdmin {
            get {
                return ResourceManager.GetString("Label_DomainAdmin", resourceCulture);
            }
        }
        
        public static string Label_DomainAdmin_Removal {
            get {
                return ResourceManager.GetString("Label_DomainAdmin_Removal", resourceCulture);
            }
        }
        
        public static string Label_DomainAppScope {
            get {
                return ResourceManager.GetString("Label_DomainAppScope", resourceCulture);
            }
        }
        
        public static string Label_DomainCompaniesAddCompanyToLocal {
            get {
                return ResourceManager.GetString("Label_DomainCompaniesAddCompanyToLocal", resourceCulture);
            }
        }
        
        public static string Label_DomainCompaniesCompanyNotFound {
            get {
                return ResourceManager.GetString("Label_DomainCompaniesCompanyNotFound", resourceCulture);
            }
        }
        
        public static string Label_DomainCompaniesOnDomain {
            get {
                return ResourceManager.GetString("Label_DomainCompaniesOnDomain", resourceCulture);
            }
        }
        
        public static string Label_DomainCompaniesSelectCompanyInstruction {
            get {
                return ResourceManager.GetString("Label_DomainCompaniesSelectCompanyInstruction", resourceCulture);
            }
        }
        
        public static string Label_DomainCurrency {
            get {
                return ResourceManager.GetString("Label_DomainCurrency", resourceCulture);
            }
        }
        
        public static string Label_DomainLicenseCannotBeAssigned {
            get {
                return ResourceManager.GetString("Label_DomainLicenseCannotBeAssigned", resourceCulture);
            }
        }
        
        public static string Label_DomainName {
            get {
                return ResourceManager.GetString("Label_DomainName", resourceCulture);
            }
        }
        
        public static string Label_DomainRequests {
            get {
                return ResourceManager.GetString("Label_DomainRequests", resourceCulture);
            }
        }
        
        public static string Label_Done {
            get {
                return ResourceManager.GetString("Label_Done", resourceCulture);
            }
        }
        
        public static string Label_Done_Caps {
            get {
                return ResourceManager.GetString("Label_Done_Caps", resourceCulture);
            }
        }
        
        public static string Label_Doughnut {
            get {
                return ResourceManager.GetString("Label_Doughnut", resourceCulture);
            }
        }
        
        public static string Label_Download {
            get {
                return ResourceManager.GetString("Label_Download", resourceCulture);
            }
        }
        
        public static string Label_Download_All {
            get {
                return ResourceManager.GetString("Label_Download_All", resourceCulture);
            }
        }
        
        public static string Label_Download_Capitalized {
            get {
                return ResourceManager.GetString("Label_Download_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Download_Selected {
            get {
                return ResourceManager.GetString("Label_Download_Selected", resourceCulture);
            }
        }
        
        public static string Label_DownloadAndroid {
            get {
                return ResourceManager.GetString("Label_DownloadAndroid", resourceCulture);
            }
        }
        
        public static string Label_DownloadCSV {
            get {
                return ResourceManager.GetString("Label_DownloadCSV", resourceCulture);
            }
        }
        
        public static string Label_DownloadData {
            get {
                return ResourceManager.GetString("Label_DownloadData", resourceCulture);
            }
        }
        
        public static string Label_DownloadDataCSV {
            get {
                return ResourceManager.GetString("Label_DownloadDataCSV", resourceCulture);
            }
        }
        
        public static string Label_DownloadDataJSON {
            get {
                return ResourceManager.GetString("Label_DownloadDataJSON", resourceCulture);
            }
        }
        
        public static string Label_DownloadDirectly {
            get {
                return ResourceManager.GetString("Label_DownloadDirectly", resourceCulture);
            }
        }
        
        public static string Label_DownloadFilesCapitalized {
            get {
                return ResourceManager.GetString("Label_DownloadFilesCapitalized", resourceCulture);
            }
        }
        
        public static string Label_DownloadFromAlnevan {
            get {
                return ResourceManager.GetString("Label_DownloadFromAlnevan", resourceCulture);
            }
        }
        
        public static string Label_Downloading {
            get {
                return ResourceManager.GetString("Label_Downloading", resourceCulture);
            }
        }
        
        public static string Label_DownloadInstructions {
            get {
                return ResourceManager.GetString("Label_DownloadInstructions", resourceCulture);
            }
        }
        
        public static string Label_DownloadiOS {
            get {
                return ResourceManager.GetString("Label_DownloadiOS", resourceCulture);
            }
        }
        
        public static string Label_DownloadMacOSAppStore {
            get {
                return ResourceManager.GetString("Label_DownloadMacOSAppStore", resourceCulture);
            }
        }
        
        public static string Label_DownloadMarkupsDetails {
            get {
                return ResourceManager.GetString("Label_DownloadMarkupsDetails", resourceCulture);
            }
        }
        
        public static string Label_DownloadMergedChanges {
            get {
                return ResourceManager.GetString("Label_DownloadMergedChanges", resourceCulture);
            }
        }
        
        public static string Label_DownloadPDF {
            get {
                return ResourceManager.GetString("Label_DownloadPDF", resourceCulture);
            }
        }
        
        public static string Label_DownloadReferencesCapitalized {
            get {
                return ResourceManager.GetString("Label_DownloadReferencesCapitalized", resourceCulture);
            }
        }
        
        public static string Label_DownloadTemplate {
            get {
                return ResourceManager.GetString("Label_DownloadTemplate", resourceCulture);
            }
        }
        
        public static string Label_DownloadTXT {
            get {
                return ResourceManager.GetString("Label_DownloadTXT", resourceCulture);
            }
        }
        
        public static string Label_DownloadUpdatedFile {
            get {
                return ResourceManager.GetString("Label_DownloadUpdatedFile", resourceCulture);
            }
        }
        
        public static string Label_DownloadWindows {
            get {
                return ResourceManager.GetString("Label_DownloadWindows", resourceCulture);
            }
        }
        
        public static string Label_DownloadXLSX {
            get {
                return ResourceManager.GetString("Label_DownloadXLSX", resourceCulture);
            }
        }
        
        public static string Label_DueDate {
            get {
                return ResourceManager.GetString("Label_DueDate", resourceCulture);
            }
        }
        
        public static string Label_DuplicatedEmail {
            get {
                return ResourceManager.GetString("Label_DuplicatedEmail", resourceCulture);
            }
        }
        
        public static string Label_DurationCapitalized {
            get {
                return ResourceManager.GetString("Label_DurationCapitalized", resourceCulture);
            }
        }
        
        public static string Label_E_mail {
            get {
                return ResourceManager.GetString("Label_E-mail", resourceCulture);
            }
        }
        
        public static string Label_Edit {
            get {
                return ResourceManager.GetString("Label_Edit", resourceCulture);
            }
        }
        
        public static string Label_Edit_Approval_Document {
            get {
                return ResourceManager.GetString("Label_Edit_Approval_Document", resourceCulture);
            }
        }
        
        public static string Label_Edit_Capitalized {
            get {
                return ResourceManager.GetString("Label_Edit_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Edit_Capitlized {
            get {
                return ResourceManager.GetString("Label_Edit_Capitlized", resourceCulture);
            }
        }
        
        public static string Label_Edit_Composite_Document {
            get {
                return ResourceManager.GetString("Label_Edit_Composite_Document", resourceCulture);
            }
        }
        
        public static string Label_Edit_Document {
            get {
                return ResourceManager.GetString("Label_Edit_Document", resourceCulture);
            }
        }
        
        public static string Label_Edit_Lower {
            get {
                return ResourceManager.GetString("Label_Edit_Lower", resourceCulture);
            }
        }
        
        public static string Label_Edit_PortableViewTemplate {
            get {
                return ResourceManager.GetString("Label_Edit_PortableViewTemplate", resourceCulture);
            }
        }
        
        public static string Label_Edit_Reference {
            get {
                return ResourceManager.GetString("Label_Edit_Reference", resourceCulture);
            }
        }
        
        public static string Label_Edit_Share {
            get {
                return ResourceManager.GetString("Label_Edit_Share", resourceCulture);
            }
        }
        
        public static string Label_Edited {
            get {
                return ResourceManager.GetString("Label_Edited", resourceCulture);
            }
        }
        
        public static string Label_EditedFileMoved {
            get {
                return ResourceManager.GetString("Label_EditedFileMoved", resourceCulture);
            }
        }
        
        public static string Label_EditedFileMovedMessage {
            get {
                return ResourceManager.GetString("Label_EditedFileMovedMessage", resourceCulture);
            }
        }
        
        public static string Label_EditGlobalPermissions {
            get {
                return ResourceManager.GetString("Label_EditGlobalPermissions", resourceCulture);
            }
        }
        
        public static string Label_EditInDesigner {
            get {
                return ResourceManager.GetString("Label_EditInDesigner", resourceCulture);
            }
        }
        
        public static string Label_EditingAndProofing {
            get {
                return ResourceManager.GetString("Label_EditingAndProofing", resourceCulture);
            }
        }
        
        public static string Label_EditItem {
            get {
                return ResourceManager.GetString("Label_EditItem", resourceCulture);
            }
        }
        
        public static string Label_EditLink {
            get {
                return ResourceManager.GetString("Label_EditLink", resourceCulture);
            }
        }
        
        public static string Label_EditReport {
            get {
                return ResourceManager.GetString("Label_EditReport", resourceCulture);
            }
        }
        
        public static string Label_EditTable {
            get {
                return ResourceManager.GetString("Label_EditTable", resourceCulture);
            }
        }
        
        public static string Label_EditTemplate {
            get {
                return ResourceManager.GetString("Label_EditTemplate", resourceCulture);
            }
        }
        
        public static string Label_EditText {
            get {
                return ResourceManager.GetString("Label_EditText", resourceCulture);
            }
        }
        
        public static string Label_EditWidget {
            get {
                return ResourceManager.GetString("Label_EditWidget", resourceCulture);
            }
        }
        
        public static string Label_Ellipse {
            get {
                return ResourceManager.GetString("Label_Ellipse", resourceCulture);
            }
        }
        
        public static string Label_Email {
            get {
                return ResourceManager.GetString("Label_Email", resourceCulture);
            }
        }
        
        public static string Label_EmailAddress {
            get {
                return ResourceManager.GetString("Label_EmailAddress", resourceCulture);
            }
        }
        
        public static string Label_EmailRecipients {
            get {
                return ResourceManager.GetString("Label_EmailRecipients", resourceCulture);
            }
        }
        
        public static string Label_EmbeddedWorksheetTemplates {
            get {
                return ResourceManager.GetString("Label_EmbeddedWorksheetTemplates", resourceCulture);
            }
        }
        
        public static string Label_Employee {
            get {
                return ResourceManager.GetString("Label_Employee", resourceCulture);
            }
        }
        
        public static string Label_Empty_Widget {
            get {
                return ResourceManager.GetString("Label_Empty_Widget", resourceCulture);
            }
        }
        
        public static string Label_Empty_WithParenthesis {
            get {
                return ResourceManager.GetString("Label_Empty_WithParenthesis", resourceCulture);
            }
        }
        
        public static string Label_EmptySelection {
            get {
                return ResourceManager.GetString("Label_EmptySelection", resourceCulture);
            }
        }
        
        public static string Label_Enable {
            get {
                return ResourceManager.GetString("Label_Enable", resourceCulture);
            }
        }
        
        public static string Label_Enable_All_Apps {
            get {
                return ResourceManager.GetString("Label_Enable_All_Apps", resourceCulture);
            }
        }
        
        public static string Label_Enable_Capitalized {
            get {
                return ResourceManager.GetString("Label_Enable_Capitalized", resourceCulture);
            }
        }
        
        public static string Label_Enable_MobileMarkups {
            get {
                return ResourceManager.GetString("Label_Enable_MobileMarkups", resourceCulture);
            }
        }
        
        public static string Label_Enable_Pinning {
            get {
                return ResourceManager.GetString("Label_Enable_Pinning", resourceCulture);
            }
        }
        
        public static string Label_EnableApplications {
            get {
                return ResourceManager.GetString("Label_EnableApplications", resourceCulture);
            }
        }
        
        public static string Label_EnableApproval {
            get {
                return ResourceManager.GetString("Label_EnableApproval", resourceCulture);
            }
        }
    }
}
