namespace alnevan.localization.Resources {
    public partial class Strings {
        
        public static string EmailLabel {
            get {
                return ResourceManager.GetString("EmailLabel", resourceCulture);
            }
        }
        
        public static string EmailNotValid {
            get {
                return ResourceManager.GetString("EmailNotValid", resourceCulture);
            }
        }
        
        public static string EmailOptional {
            get {
                return ResourceManager.GetString("EmailOptional", resourceCulture);
            }
        }
        
        public static string EmailSales {
            get {
                return ResourceManager.GetString("EmailSales", resourceCulture);
            }
        }
        
        public static string EmailSearch {
            get {
                return ResourceManager.GetString("EmailSearch", resourceCulture);
            }
        }
        
        public static string EmptyEllipsis {
            get {
                return ResourceManager.GetString("EmptyEllipsis", resourceCulture);
            }
        }
        
        public static string EnablingTheConstructionCommunityAllCaps {
            get {
                return ResourceManager.GetString("EnablingTheConstructionCommunityAllCaps", resourceCulture);
            }
        }
        
        public static string EnablingTheDesignCommunityAllCaps {
            get {
                return ResourceManager.GetString("EnablingTheDesignCommunityAllCaps", resourceCulture);
            }
        }
        
        public static string EnablingTheFOCommunityAllCaps {
            get {
                return ResourceManager.GetString("EnablingTheFOCommunityAllCaps", resourceCulture);
            }
        }
        
        public static string EnablingTheManCommunityAllCaps {
            get {
                return ResourceManager.GetString("EnablingTheManCommunityAllCaps", resourceCulture);
            }
        }
        
        public static string EntityHistory_Created {
            get {
                return ResourceManager.GetString("EntityHistory_Created", resourceCulture);
            }
        }
        
        public static string EntityHistory_DelegateTask {
            get {
                return ResourceManager.GetString("EntityHistory_DelegateTask", resourceCulture);
            }
        }
        
        public static string EntityHistory_Deleted {
            get {
                return ResourceManager.GetString("EntityHistory_Deleted", resourceCulture);
            }
        }
        
        public static string EntityHistory_Downloaded {
            get {
                return ResourceManager.GetString("EntityHistory_Downloaded", resourceCulture);
            }
        }
        
        public static string EntityHistory_Edited {
            get {
                return ResourceManager.GetString("EntityHistory_Edited", resourceCulture);
            }
        }
        
        public static string EntityHistory_FileMoved {
            get {
                return ResourceManager.GetString("EntityHistory_FileMoved", resourceCulture);
            }
        }
        
        public static string EntityHistory_HideEdit {
            get {
                return ResourceManager.GetString("EntityHistory_HideEdit", resourceCulture);
            }
        }
        
        public static string EntityHistory_Locked {
            get {
                return ResourceManager.GetString("EntityHistory_Locked", resourceCulture);
            }
        }
        
        public static string EntityHistory_Moved {
            get {
                return ResourceManager.GetString("EntityHistory_Moved", resourceCulture);
            }
        }
        
        public static string EntityHistory_Notification {
            get {
                return ResourceManager.GetString("EntityHistory_Notification", resourceCulture);
            }
        }
        
        public static string EntityHistory_OOOTaskDelegation {
            get {
                return ResourceManager.GetString("EntityHistory_OOOTaskDelegation", resourceCulture);
            }
        }
        
        public static string EntityHistory_OOOTaskInifiniteLoop {
            get {
                return ResourceManager.GetString("EntityHistory_OOOTaskInifiniteLoop", resourceCulture);
            }
        }
        
        public static string EntityHistory_OOOTaskMaxCheckLevel {
            get {
                return ResourceManager.GetString("EntityHistory_OOOTaskMaxCheckLevel", resourceCulture);
            }
        }
        
        public static string EntityHistory_Renamed {
            get {
                return ResourceManager.GetString("EntityHistory_Renamed", resourceCulture);
            }
        }
        
        public static string EntityHistory_Restored {
            get {
                return ResourceManager.GetString("EntityHistory_Restored", resourceCulture);
            }
        }
        
        public static string EntityHistory_Sent {
            get {
                return ResourceManager.GetString("EntityHistory_Sent", resourceCulture);
            }
        }
        
        public static string EntityHistory_SentForSignature {
            get {
                return ResourceManager.GetString("EntityHistory_SentForSignature", resourceCulture);
            }
        }
        
        public static string EntityHistory_ShowComplete {
            get {
                return ResourceManager.GetString("EntityHistory_ShowComplete", resourceCulture);
            }
        }
        
        public static string EntityHistory_Unlocked {
            get {
                return ResourceManager.GetString("EntityHistory_Unlocked", resourceCulture);
            }
        }
        
        public static string EntityHistory_Viewed {
            get {
                return ResourceManager.GetString("EntityHistory_Viewed", resourceCulture);
            }
        }
        
        public static string EntityHistory_ViewEdit {
            get {
                return ResourceManager.GetString("EntityHistory_ViewEdit", resourceCulture);
            }
        }
        
        public static string EntityHistory_ViewRelatedRecords {
            get {
                return ResourceManager.GetString("EntityHistory_ViewRelatedRecords", resourceCulture);
            }
        }
        
        public static string EntityHistory_Workflow {
            get {
                return ResourceManager.GetString("EntityHistory_Workflow", resourceCulture);
            }
        }
        
        public static string EntityHistoryRemovedBy {
            get {
                return ResourceManager.GetString("EntityHistoryRemovedBy", resourceCulture);
            }
        }
        
        public static string EPCM {
            get {
                return ResourceManager.GetString("EPCM", resourceCulture);
            }
        }
        
        public static string EPCMexpanded {
            get {
                return ResourceManager.GetString("EPCMexpanded", resourceCulture);
            }
        }
        
        public static string EPCMLink1 {
            get {
                return ResourceManager.GetString("EPCMLink1", resourceCulture);
            }
        }
        
        public static string EPCMPart1 {
            get {
                return ResourceManager.GetString("EPCMPart1", resourceCulture);
            }
        }
        
        public static string EPCMTitle {
            get {
                return ResourceManager.GetString("EPCMTitle", resourceCulture);
            }
        }
        
        public static string Err_GetStorageFileStream {
            get {
                return ResourceManager.GetString("Err_GetStorageFileStream", resourceCulture);
            }
        }
        
        public static string Error_ActivateInvite_Caption {
            get {
                return ResourceManager.GetString("Error_ActivateInvite_Caption", resourceCulture);
            }
        }
        
        public static string Error_ActivateInvite_MissingEmail_Body {
            get {
                return ResourceManager.GetString("Error_ActivateInvite_MissingEmail_Body", resourceCulture);
            }
        }
        
        public static string Error_App_NotInstalledOrInvalid {
            get {
                return ResourceManager.GetString("Error_App_NotInstalledOrInvalid", resourceCulture);
            }
        }
        
        public static string Error_App_PartitionContainsData_Caption {
            get {
                return ResourceManager.GetString("Error_App_PartitionContainsData_Caption", resourceCulture);
            }
        }
        
        public static string Error_App_PartitionContainsData_Confirmation {
            get {
                return ResourceManager.GetString("Error_App_PartitionContainsData_Confirmation", resourceCulture);
            }
        }
        
        public static string Error_App_PartitionContainsData_Details {
            get {
                return ResourceManager.GetString("Error_App_PartitionContainsData_Details", resourceCulture);
            }
        }
        
        public static string Error_AppData_EmptyOrMissing {
            get {
                return ResourceManager.GetString("Error_AppData_EmptyOrMissing", resourceCulture);
            }
        }
        
        public static string Error_AppDomain_Invalid {
            get {
                return ResourceManager.GetString("Error_AppDomain_Invalid", resourceCulture);
            }
        }
        
        public static string Error_AppGroup_NameParameterMissingOrEmpty {
            get {
                return ResourceManager.GetString("Error_AppGroup_NameParameterMissingOrEmpty", resourceCulture);
            }
        }
        
        public static string Error_AppName_Invalid {
            get {
                return ResourceManager.GetString("Error_AppName_Invalid", resourceCulture);
            }
        }
        
        public static string Error_ApprovalCaption {
            get {
                return ResourceManager.GetString("Error_ApprovalCaption", resourceCulture);
            }
        }
        
        public static string Error_ApprovalCommentRequired {
            get {
                return ResourceManager.GetString("Error_ApprovalCommentRequired", resourceCulture);
            }
        }
        
        public static string Error_ApprovalForProjectLimitInUse {
            get {
                return ResourceManager.GetString("Error_ApprovalForProjectLimitInUse", resourceCulture);
            }
        }
        
        public static string Error_ApprovalForProjectLimitIsDuplicated {
            get {
                return ResourceManager.GetString("Error_ApprovalForProjectLimitIsDuplicated", resourceCulture);
            }
        }
        
        public static string Error_ApprovalForProjectLimitIsEmpty {
            get {
                return ResourceManager.GetString("Error_ApprovalForProjectLimitIsEmpty", resourceCulture);
            }
        }
        
        public static string Error_ApprovalForProjectLimitIsRequired {
            get {
                return ResourceManager.GetString("Error_ApprovalForProjectLimitIsRequired", resourceCulture);
            }
        }
        
        public static string Error_ApprovalMinimumSteps {
            get {
                return ResourceManager.GetString("Error_ApprovalMinimumSteps", resourceCulture);
            }
        }
        
        public static string Error_ApprovalPersonForRoleIsRequired {
            get {
                return ResourceManager.GetString("Error_ApprovalPersonForRoleIsRequired", resourceCulture);
            }
        }
        
        public static string Error_ApprovalProjectLimitCaption {
            get {
                return ResourceManager.GetString("Error_ApprovalProjectLimitCaption", resourceCulture);
            }
        }
        
        public static string Error_ApprovalRecipientisRequired {
            get {
                return ResourceManager.GetString("Error_ApprovalRecipientisRequired", resourceCulture);
            }
        }
        
        public static string Error_ApprovalReferenceRequired {
            get {
                return ResourceManager.GetString("Error_ApprovalReferenceRequired", resourceCulture);
            }
        }
        
        public static string Error_ApprovalRequiredCannotExceedResolvedRecipients {
            get {
                return ResourceManager.GetString("Error_ApprovalRequiredCannotExceedResolvedRecipients", resourceCulture);
            }
        }
        
        public static string Error_ApprovalRoleAlreadyExist {
            get {
                return ResourceManager.GetString("Error_ApprovalRoleAlreadyExist", resourceCulture);
            }
        }
        
        public static string Error_ApprovalRoleInUse {
            get {
                return ResourceManager.GetString("Error_ApprovalRoleInUse", resourceCulture);
            }
        }
        
        public static string Error_ApprovalRoleisRequired {
            get {
                return ResourceManager.GetString("Error_ApprovalRoleisRequired", resourceCulture);
            }
        }
        
        public static string Error_ApprovalRoleStepCanNotBeZeroOrNegative {
            get {
                return ResourceManager.GetString("Error_ApprovalRoleStepCanNotBeZeroOrNegative", resourceCulture);
            }
        }
        
        public static string Error_ApprovalStepNumber {
            get {
                return ResourceManager.GetString("Error_ApprovalStepNumber", resourceCulture);
            }
        }
        
        public static string Error_ApprovalThresholdValue {
            get {
                return ResourceManager.GetString("Error_ApprovalThresholdValue", resourceCulture);
            }
        }
        
        public static string Error_AppXml_ParameterRequired {
            get {
                return ResourceManager.GetString("Error_AppXml_ParameterRequired", resourceCulture);
            }
        }
        
        public static string Error_AppXml_PublishingErrorCaption {
            get {
                return ResourceManager.GetString("Error_AppXml_PublishingErrorCaption", resourceCulture);
            }
        }
        
        public static string Error_AppXml_PublishingErrorDetail {
            get {
                return ResourceManager.GetString("Error_AppXml_PublishingErrorDetail", resourceCulture);
            }
        }
        
        public static string Error_AppXml_ReferenceMissing {
            get {
                return ResourceManager.GetString("Error_AppXml_ReferenceMissing", resourceCulture);
            }
        }
        
        public static string Error_AssetAttribute_Add {
            get {
                return ResourceManager.GetString("Error_AssetAttribute_Add", resourceCulture);
            }
        }
        
        public static string Error_AssetAttribute_DataType_Change {
            get {
                return ResourceManager.GetString("Error_AssetAttribute_DataType_Change", resourceCulture);
            }
        }
        
        public static string Error_AssetAttribute_InvalidName {
            get {
                return ResourceManager.GetString("Error_AssetAttribute_InvalidName", resourceCulture);
            }
        }
        
        public static string Error_AssetAttribute_IsSystemName {
            get {
                return ResourceManager.GetString("Error_AssetAttribute_IsSystemName", resourceCulture);
            }
        }
        
        public static string Error_AssetAttribute_NameAndTypeAlreadyExists {
            get {
                return ResourceManager.GetString("Error_AssetAttribute_NameAndTypeAlreadyExists", resourceCulture);
            }
        }
        
        public static string Error_AssetAttribute_NotFound {
            get {
                return ResourceManager.GetString("Error_AssetAttribute_NotFound", resourceCulture);
            }
        }
        
        public static string Error_AssetClass_EntityDef_DoesntExist {
            get {
                return ResourceManager.GetString("Error_AssetClass_EntityDef_DoesntExist", resourceCulture);
            }
        }
        
        public static string Error_AssetClass_InvalidName {
            get {
                return ResourceManager.GetString("Error_AssetClass_InvalidName", resourceCulture);
            }
        }
        
        public static string Error_AssetClass_RemoveAttribute_IsInUse {
            get {
                return ResourceManager.GetString("Error_AssetClass_RemoveAttribute_IsInUse", resourceCulture);
            }
        }
        
        public static string Error_AssetClass_RemoveAttributes_IsInUse {
            get {
                return ResourceManager.GetString("Error_AssetClass_RemoveAttributes_IsInUse", resourceCulture);
            }
        }
        
        public static string Error_AssetClass_Type_AlreadyExists {
            get {
                return ResourceManager.GetString("Error_AssetClass_Type_AlreadyExists", resourceCulture);
            }
        }
        
        public static string Error_AssetClassesImport_AttributeIdsNotFound {
            get {
                return ResourceManager.GetString("Error_AssetClassesImport_AttributeIdsNotFound", resourceCulture);
            }
        }
        
        public static string Error_Attribute_CouldNotFindAttribute {
            get {
                return ResourceManager.GetString("Error_Attribute_CouldNotFindAttribute", resourceCulture);
            }
        }
        
        public static string Error_Attribute_CouldNotFindAttributeValue {
            get {
                return ResourceManager.GetString("Error_Attribute_CouldNotFindAttributeValue", resourceCulture);
            }
        }
        
        public static string Error_Attribute_CouldNotFindNameAttribute {
            get {
                return ResourceManager.GetString("Error_Attribute_CouldNotFindNameAttribute", resourceCulture);
            }
        }
        
        public static string Error_BadLogin {
            get {
                return ResourceManager.GetString("Error_BadLogin", resourceCulture);
            }
        }
        
        public static string Error_CalculationTemplateIterativeSources {
            get {
                return ResourceManager.GetString("Error_CalculationTemplateIterativeSources", resourceCulture);
            }
        }
        
        public static string Error_CalculationTemplateMaximumIterations {
            get {
                return ResourceManager.GetString("Error_CalculationTemplateMaximumIterations", resourceCulture);
            }
        }
        
        public static string Error_CalculationTemplateMinimumChange {
            get {
                return ResourceManager.GetString("Error_CalculationTemplateMinimumChange", resourceCulture);
            }
        }
        
        public static string Error_CalculationTemplateMultipleDirectCosts {
            get {
                return ResourceManager.GetString("Error_CalculationTemplateMultipleDirectCosts", resourceCulture);
            }
        }
        
        public static string Error_CalculationTemplateNoDirectCosts {
            get {
                return ResourceManager.GetString("Error_CalculationTemplateNoDirectCosts", resourceCulture);
            }
        }
        
        public static string Error_CalculationTemplateNotFound {
            get {
                return ResourceManager.GetString("Error_CalculationTemplateNotFound", resourceCulture);
            }
        }
        
        public static string Error_CalculationTemplatePrefix {
            get {
                return ResourceManager.GetString("Error_CalculationTemplatePrefix", resourceCulture);
            }
        }
        
        public static string Error_CannotCopyToSameFolder_Caption {
            get {
                return ResourceManager.GetString("Error_CannotCopyToSameFolder_Caption", resourceCulture);
            }
        }
        
        public static string Error_CannotCopyToSameFolder_Detail {
            get {
                return ResourceManager.GetString("Error_CannotCopyToSameFolder_Detail", resourceCulture);
            }
        }
        
        public static string Error_CannotDetermineSelectedFolder_Caption {
            get {
                return ResourceManager.GetString("Error_CannotDetermineSelectedFolder_Caption", resourceCulture);
            }
        }
        
        public static string Error_CannotDetermineSelectedFolder_Detail {
            get {
                return ResourceManager.GetString("Error_CannotDetermineSelectedFolder_Detail", resourceCulture);
            }
        }
        
        public static string Error_CannotDetermineSelectedItem_Caption {
            get {
                return ResourceManager.GetString("Error_CannotDetermineSelectedItem_Caption", resourceCulture);
            }
        }
        
        public static string Error_CannotDetermineSelectedItem_Detail {
            get {
                return ResourceManager.GetString("Error_CannotDetermineSelectedItem_Detail", resourceCulture);
            }
        }
        
        public static string Error_CannotMoveToSameFolder_Caption {
            get {
                return ResourceManager.GetString("Error_CannotMoveToSameFolder_Caption", resourceCulture);
            }
        }
        
        public static string Error_CannotMoveToSameFolder_Detail {
            get {
                return ResourceManager.GetString("Error_CannotMoveToSameFolder_Detail", resourceCulture);
            }
        }
        
        public static string Error_ClientAlreadyExists {
            get {
                return ResourceManager.GetString("Error_ClientAlreadyExists", resourceCulture);
            }
        }
        
        public static string Error_Command_NotImplemented {
            get {
                return ResourceManager.GetString("Error_Command_NotImplemented", resourceCulture);
            }
        }
        
        public static string Error_Composite_Generation {
            get {
                return ResourceManager.GetString("Error_Composite_Generation", resourceCulture);
            }
        }
        
        public static string Error_CompositeDocumentSelectReferences {
            get {
                return ResourceManager.GetString("Error_CompositeDocumentSelectReferences", resourceCulture);
            }
        }
        
        public static string Error_ConditionalApprovalCondition {
            get {
                return ResourceManager.GetString("Error_ConditionalApprovalCondition", resourceCulture);
            }
        }
        
        public static string Error_ConditionalApprovalStep {
            get {
                return ResourceManager.GetString("Error_ConditionalApprovalStep", resourceCulture);
            }
        }
        
        public static string Error_Contact_DuplicateNonCommunityContact {
            get {
                return ResourceManager.GetString("Error_Contact_DuplicateNonCommunityContact", resourceCulture);
            }
        }
        
        public static string Error_ContactForProjectLimitIsRequired {
            get {
                return ResourceManager.GetString("Error_ContactForProjectLimitIsRequired", resourceCulture);
            }
        }
        
        public static string Error_Copy_CannotCopyError {
            get {
                return ResourceManager.GetString("Error_Copy_CannotCopyError", resourceCulture);
            }
        }
        
        public static string Error_Copy_CannotCopyProjectFolder {
            get {
                return ResourceManager.GetString("Error_Copy_CannotCopyProjectFolder", resourceCulture);
            }
        }
        
        public static string Error_CouldNotLocateTask {
            get {
                return ResourceManager.GetString("Error_CouldNotLocateTask", resourceCulture);
            }
        }
        
        public static string Error_CurrencyDoesNotExistInDestinationProject {
            get {
                return ResourceManager.GetString("Error_CurrencyDoesNotExistInDestinationProject", resourceCulture);
            }
        }
        
        public static string Error_CurrencyNotValidForPartition {
            get {
                return ResourceManager.GetString("Error_CurrencyNotValidForPartition", resourceCulture);
            }
        }
        
        public static string Error_CurrencyOverflow_Details {
            get {
                return ResourceManager.GetString("Error_CurrencyOverflow_Details", resourceCulture);
            }
        }
        
        public static string Error_Data_Store_Missing_Table {
            get {
                return ResourceManager.GetString("Error_Data_Store_Missing_Table", resourceCulture);
            }
        }
        
        public static string Error_Data_Store_Rebuilding_Table {
            get {
                return ResourceManager.GetString("Error_Data_Store_Rebuilding_Table", resourceCulture);
            }
        }
        
        public static string Error_DataInvalidatedByUser {
            get {
                return ResourceManager.GetString("Error_DataInvalidatedByUser", resourceCulture);
            }
        }
        
        public static string Error_DataRequest_SaveFailure {
            get {
                return ResourceManager.GetString("Error_DataRequest_SaveFailure", resourceCulture);
            }
        }
        
        public static string Error_DataScope_UsedEntities_Update {
            get {
                return ResourceManager.GetString("Error_DataScope_UsedEntities_Update", resourceCulture);
            }
        }
        
        public static string Error_DataSource_ExecutingTrigger {
            get {
                return ResourceManager.GetString("Error_DataSource_ExecutingTrigger", resourceCulture);
            }
        }
        
        public static string Error_DataSource_InvalidFeature {
            get {
                return ResourceManager.GetString("Error_DataSource_InvalidFeature", resourceCulture);
            }
        }
        
        public static string Error_DataSource_RequiresFromObject {
            get {
                return ResourceManager.GetString("Error_DataSource_RequiresFromObject", resourceCulture);
            }
        }
        
        public static string Error_DataStore_Missing_Columns {
            get {
                return ResourceManager.GetString("Error_DataStore_Missing_Columns", resourceCulture);
            }
        }
        
        public static string Error_DataStoreNotConfigured {
            get {
                return ResourceManager.GetString("Error_DataStoreNotConfigured", resourceCulture);
            }
        }
        
        public static string Error_DateNotInRange {
            get {
                return ResourceManager.GetString("Error_DateNotInRange", resourceCulture);
            }
        }
        
        public static string Error_DocumentLockedForUpdates {
            get {
                return ResourceManager.GetString("Error_DocumentLockedForUpdates", resourceCulture);
            }
        }
        
        public static string Error_Domain_CouldNotFindDomain {
            get {
                return ResourceManager.GetString("Error_Domain_CouldNotFindDomain", resourceCulture);
            }
        }
        
        public static string Error_DomainAdmin_Removal {
            get {
                return ResourceManager.GetString("Error_DomainAdmin_Removal", resourceCulture);
            }
        }
        
        public static string Error_DynamicLookupList_ImportEmptyLookupListValues {
            get {
                return ResourceManager.GetString("Error_DynamicLookupList_ImportEmptyLookupListValues", resourceCulture);
            }
        }
        
        public static string Error_DynamicLookupList_ImportMoreThanLimit {
            get {
                return ResourceManager.GetString("Error_DynamicLookupList_ImportMoreThanLimit", resourceCulture);
            }
        }
        
        public static string Error_DynamicLookupList_InvalidName {
            get {
                return ResourceManager.GetString("Error_DynamicLookupList_InvalidName", resourceCulture);
            }
        }
        
        public static string Error_DynamicLookupList_LookupListNotDefined {
            get {
                return ResourceManager.GetString("Error_DynamicLookupList_LookupListNotDefined", resourceCulture);
            }
        }
        
        public static string Error_DynamicLookupList_LookupListValuesNotDefined {
            get {
                return ResourceManager.GetString("Error_DynamicLookupList_LookupListValuesNotDefined", resourceCulture);
            }
        }
        
        public static string Error_DynamicLookupList_NameAlreadyExists {
            get {
                return ResourceManager.GetString("Error_DynamicLookupList_NameAlreadyExists", resourceCulture);
            }
        }
        
        public static string Error_DynamicLookupList_NotFound {
            get {
                return ResourceManager.GetString("Error_DynamicLookupList_NotFound", resourceCulture);
            }
        }
        
        public static string Error_EmbeddedWorksheetIsDefault {
            get {
                return ResourceManager.GetString("Error_EmbeddedWorksheetIsDefault", resourceCulture);
            }
        }
        
        public static string Error_EmbeddedWorksheetUniqueFile {
            get {
                return ResourceManager.GetString("Error_EmbeddedWorksheetUniqueFile", resourceCulture);
            }
        }
        
        public static string Error_EnrollmentFailed {
            get {
                return ResourceManager.GetString("Error_EnrollmentFailed", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMove_ColumnNotFound {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMove_ColumnNotFound", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMove_NameMissing {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMove_NameMissing", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMove_NameUsedMoreThanOnce {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMove_NameUsedMoreThanOnce", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMove_NoSource {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMove_NoSource", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMove_OpenTasks {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMove_OpenTasks", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMove_ParentNotFound {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMove_ParentNotFound", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMove_SheetNotFound {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMove_SheetNotFound", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMove_TemplateNotFound {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMove_TemplateNotFound", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMoveError {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMoveError", resourceCulture);
            }
        }
        
        public static string Error_Entity_CopyMoveErrorTitle {
            get {
                return ResourceManager.GetString("Error_Entity_CopyMoveErrorTitle", resourceCulture);
            }
        }
        
        public static string Error_Entity_CouldNotGetCurrentEntity {
            get {
                return ResourceManager.GetString("Error_Entity_CouldNotGetCurrentEntity", resourceCulture);
            }
        }
        
        public static string Error_Entity_DeleteErrorCaption {
            get {
                return ResourceManager.GetString("Error_Entity_DeleteErrorCaption", resourceCulture);
            }
        }
        
        public static string Error_Entity_DeleteNoPermissionDetail {
            get {
                return ResourceManager.GetString("Error_Entity_DeleteNoPermissionDetail", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityError {
            get {
                return ResourceManager.GetString("Error_Entity_EntityError", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityIsAlreadyLockedCaption {
            get {
                return ResourceManager.GetString("Error_Entity_EntityIsAlreadyLockedCaption", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityIsLocked {
            get {
                return ResourceManager.GetString("Error_Entity_EntityIsLocked", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityLinkCaption {
            get {
                return ResourceManager.GetString("Error_Entity_EntityLinkCaption", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityLinkDetail {
            get {
                return ResourceManager.GetString("Error_Entity_EntityLinkDetail", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityLockDoesNotExistCaption {
            get {
                return ResourceManager.GetString("Error_Entity_EntityLockDoesNotExistCaption", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityLockedByAnotherUserDetail {
            get {
                return ResourceManager.GetString("Error_Entity_EntityLockedByAnotherUserDetail", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityLockViolationCaption {
            get {
                return ResourceManager.GetString("Error_Entity_EntityLockViolationCaption", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityLockViolationDetail {
            get {
                return ResourceManager.GetString("Error_Entity_EntityLockViolationDetail", resourceCulture);
            }
        }
        
        public static string Error_Entity_EntityStillReferencedDetail {
            get {
                return ResourceManager.GetString("Error_Entity_EntityStillReferencedDetail", resourceCulture);
            }
        }
        
        public static string Error_Entity_ErrorEntityDeleteNotFoundDetail {
            get {
                return ResourceManager.GetString("Error_Entity_ErrorEntityDeleteNotFoundDetail", resourceCulture);
            }
        }
        
        public static string Error_Entity_LockKeyDoesNotMatchCaption {
            get {
                return ResourceManager.GetString("Error_Entity_LockKeyDoesNotMatchCaption", resourceCulture);
            }
        }
        
        public static string Error_Entity_RestoreCaption {
            get {
                return ResourceManager.GetString("Error_Entity_RestoreCaption", resourceCulture);
            }
        }
        
        public static string Error_Entity_RestoreChildEntityDetail {
            get {
                return ResourceManager.GetString("Error_Entity_RestoreChildEntityDetail", resourceCulture);
            }
        }
        
        public static string Error_Entity_RestoreDeletedLocationDetail {
            get {
                return ResourceManager.GetString("Error_Entity_RestoreDeletedLocationDetail", resourceCulture);
            }
        }
        
        public static string Error_Entity_RestoreErrorWorkflowDetail {
            get {
                return ResourceManager.GetString("Error_Entity_RestoreErrorWorkflowDetail", resourceCulture);
            }
        }
        
        public static string Error_EntityDef_CouldNotGetEntityDef {
            get {
                return ResourceManager.GetString("Error_EntityDef_CouldNotGetEntityDef", resourceCulture);
            }
        }
        
        public static string Error_EntityDef_NotFullyQualified {
            get {
                return ResourceManager.GetString("Error_EntityDef_NotFullyQualified", resourceCulture);
            }
        }
        
        public static string Error_EntityDef_NotImplemented {
            get {
                return ResourceManager.GetString("Error_EntityDef_NotImplemented", resourceCulture);
            }
        }
        
        public static string Error_EntityNotFound {
            get {
                return ResourceManager.GetString("Error_EntityNotFound", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code10010 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code10010", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code10040 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code10040", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code10100 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code10100", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code1110 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code1110", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code14010 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code14010", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code14020 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code14020", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code14030 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code14030", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code2010 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code2010", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code2020 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code2020", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code2021 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code2021", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code2211 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code2211", resourceCulture);
            }
        }
    }
}
