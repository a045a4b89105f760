namespace alnevan.localization.Resources {
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string Error_ErrorPermissionDetails_Code2212 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code2212", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code2213 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code2213", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code6001 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code6001", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code6002 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code6002", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code6003 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code6003", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code7010 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code7010", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code7020 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code7020", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code7030 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code7030", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code8001 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code8001", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code8002 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code8002", resourceCulture);
            }
        }
        
        public static string Error_ErrorPermissionDetails_Code8003 {
            get {
                return ResourceManager.GetString("Error_ErrorPermissionDetails_Code8003", resourceCulture);
            }
        }
        
        public static string Error_File_CannotDelete {
            get {
                return ResourceManager.GetString("Error_File_CannotDelete", resourceCulture);
            }
        }
        
        public static string Error_File_CannotMove {
            get {
                return ResourceManager.GetString("Error_File_CannotMove", resourceCulture);
            }
        }
        
        public static string Error_File_CannotRenameFile {
            get {
                return ResourceManager.GetString("Error_File_CannotRenameFile", resourceCulture);
            }
        }
        
        public static string Error_File_CouldNotCopy {
            get {
                return ResourceManager.GetString("Error_File_CouldNotCopy", resourceCulture);
            }
        }
        
        public static string Error_File_CouldNotFindFile {
            get {
                return ResourceManager.GetString("Error_File_CouldNotFindFile", resourceCulture);
            }
        }
        
        public static string Error_File_CouldNotFindSourceFile {
            get {
                return ResourceManager.GetString("Error_File_CouldNotFindSourceFile", resourceCulture);
            }
        }
        
        public static string Error_File_DuplicateRestoreCaption {
            get {
                return ResourceManager.GetString("Error_File_DuplicateRestoreCaption", resourceCulture);
            }
        }
        
        public static string Error_File_DuplicateRestoreDetail {
            get {
                return ResourceManager.GetString("Error_File_DuplicateRestoreDetail", resourceCulture);
            }
        }
        
        public static string Error_File_FileAlreadyExistsCaption {
            get {
                return ResourceManager.GetString("Error_File_FileAlreadyExistsCaption", resourceCulture);
            }
        }
        
        public static string Error_File_FileAlreadyExistsDetail {
            get {
                return ResourceManager.GetString("Error_File_FileAlreadyExistsDetail", resourceCulture);
            }
        }
        
        public static string Error_File_FileNameInvalid {
            get {
                return ResourceManager.GetString("Error_File_FileNameInvalid", resourceCulture);
            }
        }
        
        public static string Error_File_LockViolationCaption {
            get {
                return ResourceManager.GetString("Error_File_LockViolationCaption", resourceCulture);
            }
        }
        
        public static string Error_File_LockViolationDetail {
            get {
                return ResourceManager.GetString("Error_File_LockViolationDetail", resourceCulture);
            }
        }
        
        public static string Error_File_Move__InvalidTargetHubDef {
            get {
                return ResourceManager.GetString("Error_File_Move__InvalidTargetHubDef", resourceCulture);
            }
        }
        
        public static string Error_FileIssues {
            get {
                return ResourceManager.GetString("Error_FileIssues", resourceCulture);
            }
        }
        
        public static string Error_FileIssuesCharactersMayNotDisplay {
            get {
                return ResourceManager.GetString("Error_FileIssuesCharactersMayNotDisplay", resourceCulture);
            }
        }
        
        public static string Error_FileNameRequired {
            get {
                return ResourceManager.GetString("Error_FileNameRequired", resourceCulture);
            }
        }
        
        public static string Error_FileUpload {
            get {
                return ResourceManager.GetString("Error_FileUpload", resourceCulture);
            }
        }
        
        public static string Error_Folder_CannotDelete {
            get {
                return ResourceManager.GetString("Error_Folder_CannotDelete", resourceCulture);
            }
        }
        
        public static string Error_Folder_CannotDeleteProjectFolder {
            get {
                return ResourceManager.GetString("Error_Folder_CannotDeleteProjectFolder", resourceCulture);
            }
        }
        
        public static string Error_Folder_CannotFindFolder {
            get {
                return ResourceManager.GetString("Error_Folder_CannotFindFolder", resourceCulture);
            }
        }
        
        public static string Error_Folder_CannotMoveProjectFolder {
            get {
                return ResourceManager.GetString("Error_Folder_CannotMoveProjectFolder", resourceCulture);
            }
        }
        
        public static string Error_Folder_CannotRenameProjectFolderFromHost {
            get {
                return ResourceManager.GetString("Error_Folder_CannotRenameProjectFolderFromHost", resourceCulture);
            }
        }
        
        public static string Error_Folder_CouldNotFindFolderEntity {
            get {
                return ResourceManager.GetString("Error_Folder_CouldNotFindFolderEntity", resourceCulture);
            }
        }
        
        public static string Error_Folder_CouldNotGetCurrentInstance {
            get {
                return ResourceManager.GetString("Error_Folder_CouldNotGetCurrentInstance", resourceCulture);
            }
        }
        
        public static string Error_Folder_CouldNotGetFolderPartition {
            get {
                return ResourceManager.GetString("Error_Folder_CouldNotGetFolderPartition", resourceCulture);
            }
        }
        
        public static string Error_Folder_CouldNotParseParentFolderPath {
            get {
                return ResourceManager.GetString("Error_Folder_CouldNotParseParentFolderPath", resourceCulture);
            }
        }
        
        public static string Error_Folder_DestinationFolderDoesNotExist {
            get {
                return ResourceManager.GetString("Error_Folder_DestinationFolderDoesNotExist", resourceCulture);
            }
        }
        
        public static string Error_Folder_EntityDefNotOfTypeFolder {
            get {
                return ResourceManager.GetString("Error_Folder_EntityDefNotOfTypeFolder", resourceCulture);
            }
        }
        
        public static string Error_Folder_FolderLockedCaption {
            get {
                return ResourceManager.GetString("Error_Folder_FolderLockedCaption", resourceCulture);
            }
        }
        
        public static string Error_Folder_FolderLockedDetail {
            get {
                return ResourceManager.GetString("Error_Folder_FolderLockedDetail", resourceCulture);
            }
        }
        
        public static string Error_Folder_FolderNameInvalid {
            get {
                return ResourceManager.GetString("Error_Folder_FolderNameInvalid", resourceCulture);
            }
        }
        
        public static string Error_Folder_GetFolderError {
            get {
                return ResourceManager.GetString("Error_Folder_GetFolderError", resourceCulture);
            }
        }
        
        public static string Error_Folder_InvalidFolder {
            get {
                return ResourceManager.GetString("Error_Folder_InvalidFolder", resourceCulture);
            }
        }
        
        public static string Error_ForgotPasswordEmail {
            get {
                return ResourceManager.GetString("Error_ForgotPasswordEmail", resourceCulture);
            }
        }
        
        public static string Error_FQN_Invalid {
            get {
                return ResourceManager.GetString("Error_FQN_Invalid", resourceCulture);
            }
        }
        
        public static string Error_GetFile_Error {
            get {
                return ResourceManager.GetString("Error_GetFile_Error", resourceCulture);
            }
        }
        
        public static string Error_GetSignature {
            get {
                return ResourceManager.GetString("Error_GetSignature", resourceCulture);
            }
        }
        
        public static string Error_Import_CircularReference {
            get {
                return ResourceManager.GetString("Error_Import_CircularReference", resourceCulture);
            }
        }
        
        public static string Error_Import_ColumnNotFound {
            get {
                return ResourceManager.GetString("Error_Import_ColumnNotFound", resourceCulture);
            }
        }
        
        public static string Error_Import_CreatePermissionDenied {
            get {
                return ResourceManager.GetString("Error_Import_CreatePermissionDenied", resourceCulture);
            }
        }
        
        public static string Error_Import_DependencySaveFailed {
            get {
                return ResourceManager.GetString("Error_Import_DependencySaveFailed", resourceCulture);
            }
        }
        
        public static string Error_Import_DuplicateKeyValues {
            get {
                return ResourceManager.GetString("Error_Import_DuplicateKeyValues", resourceCulture);
            }
        }
        
        public static string Error_Import_DuplicateRowsFound {
            get {
                return ResourceManager.GetString("Error_Import_DuplicateRowsFound", resourceCulture);
            }
        }
        
        public static string Error_Import_EntityDoesNotExist {
            get {
                return ResourceManager.GetString("Error_Import_EntityDoesNotExist", resourceCulture);
            }
        }
        
        public static string Error_Import_EntityIdColumnIndexNotFound {
            get {
                return ResourceManager.GetString("Error_Import_EntityIdColumnIndexNotFound", resourceCulture);
            }
        }
        
        public static string Error_Import_EntityIdNotFound {
            get {
                return ResourceManager.GetString("Error_Import_EntityIdNotFound", resourceCulture);
            }
        }
        
        public static string Error_Import_EntityMustBeNumeric {
            get {
                return ResourceManager.GetString("Error_Import_EntityMustBeNumeric", resourceCulture);
            }
        }
        
        public static string Error_Import_ExceptionThrown {
            get {
                return ResourceManager.GetString("Error_Import_ExceptionThrown", resourceCulture);
            }
        }
        
        public static string Error_Import_ExceptionThrownAtRow {
            get {
                return ResourceManager.GetString("Error_Import_ExceptionThrownAtRow", resourceCulture);
            }
        }
        
        public static string Error_Import_ExceptionThrownOnSave {
            get {
                return ResourceManager.GetString("Error_Import_ExceptionThrownOnSave", resourceCulture);
            }
        }
        
        public static string Error_Import_InstanceIdMissing {
            get {
                return ResourceManager.GetString("Error_Import_InstanceIdMissing", resourceCulture);
            }
        }
        
        public static string Error_Import_InvalidExcelFile {
            get {
                return ResourceManager.GetString("Error_Import_InvalidExcelFile", resourceCulture);
            }
        }
        
        public static string Error_Import_InvalidExcelImportFile {
            get {
                return ResourceManager.GetString("Error_Import_InvalidExcelImportFile", resourceCulture);
            }
        }
        
        public static string Error_Import_InvalidFile {
            get {
                return ResourceManager.GetString("Error_Import_InvalidFile", resourceCulture);
            }
        }
        
        public static string Error_Import_InvalidProjectFile {
            get {
                return ResourceManager.GetString("Error_Import_InvalidProjectFile", resourceCulture);
            }
        }
        
        public static string Error_Import_InvalidReferenceColumn {
            get {
                return ResourceManager.GetString("Error_Import_InvalidReferenceColumn", resourceCulture);
            }
        }
        
        public static string Error_Import_InvalidTaskStart {
            get {
                return ResourceManager.GetString("Error_Import_InvalidTaskStart", resourceCulture);
            }
        }
        
        public static string Error_Import_NoRows {
            get {
                return ResourceManager.GetString("Error_Import_NoRows", resourceCulture);
            }
        }
        
        public static string Error_Import_NotCurrentInstance {
            get {
                return ResourceManager.GetString("Error_Import_NotCurrentInstance", resourceCulture);
            }
        }
        
        public static string Error_Import_PermissionDenied {
            get {
                return ResourceManager.GetString("Error_Import_PermissionDenied", resourceCulture);
            }
        }
        
        public static string Error_Import_ReferenceColumnMissing {
            get {
                return ResourceManager.GetString("Error_Import_ReferenceColumnMissing", resourceCulture);
            }
        }
        
        public static string Error_Import_ReferenceOutOfOrder {
            get {
                return ResourceManager.GetString("Error_Import_ReferenceOutOfOrder", resourceCulture);
            }
        }
        
        public static string Error_Import_ReferenceValueNotFound {
            get {
                return ResourceManager.GetString("Error_Import_ReferenceValueNotFound", resourceCulture);
            }
        }
        
        public static string Error_Import_SheetIsReadOnly {
            get {
                return ResourceManager.GetString("Error_Import_SheetIsReadOnly", resourceCulture);
            }
        }
        
        public static string Error_Import_SheetNotFound {
            get {
                return ResourceManager.GetString("Error_Import_SheetNotFound", resourceCulture);
            }
        }
        
        public static string Error_Import_UnableToResolveLink {
            get {
                return ResourceManager.GetString("Error_Import_UnableToResolveLink", resourceCulture);
            }
        }
        
        public static string Error_Import_UpdatePermissionDenied {
            get {
                return ResourceManager.GetString("Error_Import_UpdatePermissionDenied", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_CantImportFile {
            get {
                return ResourceManager.GetString("Error_ImportDef_CantImportFile", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_CantOpenFile {
            get {
                return ResourceManager.GetString("Error_ImportDef_CantOpenFile", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_CantPreviewFile {
            get {
                return ResourceManager.GetString("Error_ImportDef_CantPreviewFile", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_CantUploadFile {
            get {
                return ResourceManager.GetString("Error_ImportDef_CantUploadFile", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_DuplicateColumnName {
            get {
                return ResourceManager.GetString("Error_ImportDef_DuplicateColumnName", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_EntityDefNameNotFound {
            get {
                return ResourceManager.GetString("Error_ImportDef_EntityDefNameNotFound", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_ImportDisabledByEntityDef {
            get {
                return ResourceManager.GetString("Error_ImportDef_ImportDisabledByEntityDef", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_InvalidColumn {
            get {
                return ResourceManager.GetString("Error_ImportDef_InvalidColumn", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_InvalidDataTypeValue {
            get {
                return ResourceManager.GetString("Error_ImportDef_InvalidDataTypeValue", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_InvalidDateValue {
            get {
                return ResourceManager.GetString("Error_ImportDef_InvalidDateValue", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_InvalidEmailAddress {
            get {
                return ResourceManager.GetString("Error_ImportDef_InvalidEmailAddress", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_InvalidExpressionValue {
            get {
                return ResourceManager.GetString("Error_ImportDef_InvalidExpressionValue", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_InvalidLookupValue {
            get {
                return ResourceManager.GetString("Error_ImportDef_InvalidLookupValue", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_LinkedEntityDoesNotMatch {
            get {
                return ResourceManager.GetString("Error_ImportDef_LinkedEntityDoesNotMatch", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_LinkedEntityNotFound {
            get {
                return ResourceManager.GetString("Error_ImportDef_LinkedEntityNotFound", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_LinkedEntityNotUnique {
            get {
                return ResourceManager.GetString("Error_ImportDef_LinkedEntityNotUnique", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_LinkedSheetNotFound {
            get {
                return ResourceManager.GetString("Error_ImportDef_LinkedSheetNotFound", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_MissingKeyColumn {
            get {
                return ResourceManager.GetString("Error_ImportDef_MissingKeyColumn", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_MissingKeyColumnValue {
            get {
                return ResourceManager.GetString("Error_ImportDef_MissingKeyColumnValue", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_MissingKeyValue {
            get {
                return ResourceManager.GetString("Error_ImportDef_MissingKeyValue", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_MissingRequiredColumn {
            get {
                return ResourceManager.GetString("Error_ImportDef_MissingRequiredColumn", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_MissingRequiredColumnValue {
            get {
                return ResourceManager.GetString("Error_ImportDef_MissingRequiredColumnValue", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_MultipleMaxRowSheetsNotSupportedInExport {
            get {
                return ResourceManager.GetString("Error_ImportDef_MultipleMaxRowSheetsNotSupportedInExport", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_NoData {
            get {
                return ResourceManager.GetString("Error_ImportDef_NoData", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_PartitionNotFound {
            get {
                return ResourceManager.GetString("Error_ImportDef_PartitionNotFound", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_PermissionDenied {
            get {
                return ResourceManager.GetString("Error_ImportDef_PermissionDenied", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_SheetActionNotFound {
            get {
                return ResourceManager.GetString("Error_ImportDef_SheetActionNotFound", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_SheetExceedsMaxRows {
            get {
                return ResourceManager.GetString("Error_ImportDef_SheetExceedsMaxRows", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_SheetNotFound {
            get {
                return ResourceManager.GetString("Error_ImportDef_SheetNotFound", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_SheetValidationError {
            get {
                return ResourceManager.GetString("Error_ImportDef_SheetValidationError", resourceCulture);
            }
        }
        
        public static string Error_ImportDef_UnknownError {
            get {
                return ResourceManager.GetString("Error_ImportDef_UnknownError", resourceCulture);
            }
        }
        
        public static string Error_ImportValidationFailed {
            get {
                return ResourceManager.GetString("Error_ImportValidationFailed", resourceCulture);
            }
        }
        
        public static string Error_InflowEventNewEntity {
            get {
                return ResourceManager.GetString("Error_InflowEventNewEntity", resourceCulture);
            }
        }
        
        public static string Error_InflowMatchExistingRequired {
            get {
                return ResourceManager.GetString("Error_InflowMatchExistingRequired", resourceCulture);
            }
        }
        
        public static string Error_Invalid_PasswordResetRequestLink {
            get {
                return ResourceManager.GetString("Error_Invalid_PasswordResetRequestLink", resourceCulture);
            }
        }
        
        public static string Error_InvalidApprovalRecallDetail {
            get {
                return ResourceManager.GetString("Error_InvalidApprovalRecallDetail", resourceCulture);
            }
        }
        
        public static string Error_InvalidMessage {
            get {
                return ResourceManager.GetString("Error_InvalidMessage", resourceCulture);
            }
        }
        
        public static string Error_InvalidOutOfOffice {
            get {
                return ResourceManager.GetString("Error_InvalidOutOfOffice", resourceCulture);
            }
        }
        
        public static string Error_InvalidRecordDetected {
            get {
                return ResourceManager.GetString("Error_InvalidRecordDetected", resourceCulture);
            }
        }
        
        public static string Error_InvalidStartEndDates {
            get {
                return ResourceManager.GetString("Error_InvalidStartEndDates", resourceCulture);
            }
        }
        
        public static string Error_InvalidUserProfileAccess {
            get {
                return ResourceManager.GetString("Error_InvalidUserProfileAccess", resourceCulture);
            }
        }
        
        public static string Error_InvalidUserProfileUpdate {
            get {
                return ResourceManager.GetString("Error_InvalidUserProfileUpdate", resourceCulture);
            }
        }
        
        public static string Error_InvalidWizardState {
            get {
                return ResourceManager.GetString("Error_InvalidWizardState", resourceCulture);
            }
        }
        
        public static string Error_InvitationTemplate {
            get {
                return ResourceManager.GetString("Error_InvitationTemplate", resourceCulture);
            }
        }
        
        public static string Error_InvitationTemplateCaption {
            get {
                return ResourceManager.GetString("Error_InvitationTemplateCaption", resourceCulture);
            }
        }
        
        public static string Error_Licenses_AssignUserFailure {
            get {
                return ResourceManager.GetString("Error_Licenses_AssignUserFailure", resourceCulture);
            }
        }
        
        public static string Error_Licenses_InsufficientQuantity {
            get {
                return ResourceManager.GetString("Error_Licenses_InsufficientQuantity", resourceCulture);
            }
        }
        
        public static string Error_LookupListIsUsed {
            get {
                return ResourceManager.GetString("Error_LookupListIsUsed", resourceCulture);
            }
        }
        
        public static string Error_LookupListNotDynamic {
            get {
                return ResourceManager.GetString("Error_LookupListNotDynamic", resourceCulture);
            }
        }
        
        public static string Error_Max_Photos {
            get {
                return ResourceManager.GetString("Error_Max_Photos", resourceCulture);
            }
        }
        
        public static string Error_MessageRecipients_NoEmail {
            get {
                return ResourceManager.GetString("Error_MessageRecipients_NoEmail", resourceCulture);
            }
        }
        
        public static string Error_MissingAccountIdentification {
            get {
                return ResourceManager.GetString("Error_MissingAccountIdentification", resourceCulture);
            }
        }
        
        public static string Error_MissingCommandName {
            get {
                return ResourceManager.GetString("Error_MissingCommandName", resourceCulture);
            }
        }
        
        public static string Error_MissingShardIdentification {
            get {
                return ResourceManager.GetString("Error_MissingShardIdentification", resourceCulture);
            }
        }
        
        public static string Error_Msg_CopyToCommunicationLicenseFailure {
            get {
                return ResourceManager.GetString("Error_Msg_CopyToCommunicationLicenseFailure", resourceCulture);
            }
        }
        
        public static string Error_Msg_CopyToCommunicationPermissionFailure {
            get {
                return ResourceManager.GetString("Error_Msg_CopyToCommunicationPermissionFailure", resourceCulture);
            }
        }
        
        public static string Error_Msg_CopyToCommunications {
            get {
                return ResourceManager.GetString("Error_Msg_CopyToCommunications", resourceCulture);
            }
        }
        
        public static string Error_Msg_DeleteMessages {
            get {
                return ResourceManager.GetString("Error_Msg_DeleteMessages", resourceCulture);
            }
        }
        
        public static string Error_Msg_GetLogDataError {
            get {
                return ResourceManager.GetString("Error_Msg_GetLogDataError", resourceCulture);
            }
        }
        
        public static string Error_Msg_GetMessage {
            get {
                return ResourceManager.GetString("Error_Msg_GetMessage", resourceCulture);
            }
        }
        
        public static string Error_Msg_InvalidEmail {
            get {
                return ResourceManager.GetString("Error_Msg_InvalidEmail", resourceCulture);
            }
        }
        
        public static string Error_Msg_ItemDetailFetch {
            get {
                return ResourceManager.GetString("Error_Msg_ItemDetailFetch", resourceCulture);
            }
        }
        
        public static string Error_Msg_MoveDeletedItems {
            get {
                return ResourceManager.GetString("Error_Msg_MoveDeletedItems", resourceCulture);
            }
        }
        
        public static string Error_Msg_NotFoundMessage {
            get {
                return ResourceManager.GetString("Error_Msg_NotFoundMessage", resourceCulture);
            }
        }
        
        public static string Error_Msg_PartitionArchived {
            get {
                return ResourceManager.GetString("Error_Msg_PartitionArchived", resourceCulture);
            }
        }
        
        public static string Error_Msg_Restore {
            get {
                return ResourceManager.GetString("Error_Msg_Restore", resourceCulture);
            }
        }
        
        public static string Error_Msg_SendMessage {
            get {
                return ResourceManager.GetString("Error_Msg_SendMessage", resourceCulture);
            }
        }
        
        public static string Error_NameCannotContain {
            get {
                return ResourceManager.GetString("Error_NameCannotContain", resourceCulture);
            }
        }
        
        public static string Error_NameIsRequired {
            get {
                return ResourceManager.GetString("Error_NameIsRequired", resourceCulture);
            }
        }
        
        public static string Error_Object_CouldNotFindObject {
            get {
                return ResourceManager.GetString("Error_Object_CouldNotFindObject", resourceCulture);
            }
        }
        
        public static string Error_Object_GetObjectError {
            get {
                return ResourceManager.GetString("Error_Object_GetObjectError", resourceCulture);
            }
        }
        
        public static string Error_Object_LockedCaption {
            get {
                return ResourceManager.GetString("Error_Object_LockedCaption", resourceCulture);
            }
        }
        
        public static string Error_Object_LockedDetail {
            get {
                return ResourceManager.GetString("Error_Object_LockedDetail", resourceCulture);
            }
        }
        
        public static string Error_Parameter_EmptyOrNull {
            get {
                return ResourceManager.GetString("Error_Parameter_EmptyOrNull", resourceCulture);
            }
        }
        
        public static string Error_Partition_CannotMoveRootPartition {
            get {
                return ResourceManager.GetString("Error_Partition_CannotMoveRootPartition", resourceCulture);
            }
        }
        
        public static string Error_Partition_CouldNotFindPartitionForPath {
            get {
                return ResourceManager.GetString("Error_Partition_CouldNotFindPartitionForPath", resourceCulture);
            }
        }
        
        public static string Error_PasswordResetSettingsInvalid {
            get {
                return ResourceManager.GetString("Error_PasswordResetSettingsInvalid", resourceCulture);
            }
        }
        
        public static string Error_PendingApprovalSequenceNotFound {
            get {
                return ResourceManager.GetString("Error_PendingApprovalSequenceNotFound", resourceCulture);
            }
        }
        
        public static string Error_Permission_Caption {
            get {
                return ResourceManager.GetString("Error_Permission_Caption", resourceCulture);
            }
        }
        
        public static string Error_Permission_DetailsFormat {
            get {
                return ResourceManager.GetString("Error_Permission_DetailsFormat", resourceCulture);
            }
        }
        
        public static string Error_PortableViewTemplateFileRequired {
            get {
                return ResourceManager.GetString("Error_PortableViewTemplateFileRequired", resourceCulture);
            }
        }
        
        public static string Error_PortableViewTemplateNameRequired {
            get {
                return ResourceManager.GetString("Error_PortableViewTemplateNameRequired", resourceCulture);
            }
        }
        
        public static string Error_PortableViewTemplateViewNameRequired {
            get {
                return ResourceManager.GetString("Error_PortableViewTemplateViewNameRequired", resourceCulture);
            }
        }
        
        public static string Error_Process_HubNoExistingDirective {
            get {
                return ResourceManager.GetString("Error_Process_HubNoExistingDirective", resourceCulture);
            }
        }
        
        public static string Error_Process_HubNoNewDirective {
            get {
                return ResourceManager.GetString("Error_Process_HubNoNewDirective", resourceCulture);
            }
        }
        
        public static string Error_Process_HubNotSupported {
            get {
                return ResourceManager.GetString("Error_Process_HubNotSupported", resourceCulture);
            }
        }
        
        public static string Error_Process_LegacyNotSupported {
            get {
                return ResourceManager.GetString("Error_Process_LegacyNotSupported", resourceCulture);
            }
        }
        
        public static string Error_Process_NoHubPermissions {
            get {
                return ResourceManager.GetString("Error_Process_NoHubPermissions", resourceCulture);
            }
        }
        
        public static string Error_Process_PermissionDenied {
            get {
                return ResourceManager.GetString("Error_Process_PermissionDenied", resourceCulture);
            }
        }
        
        public static string Error_Processing_NoTargetData {
            get {
                return ResourceManager.GetString("Error_Processing_NoTargetData", resourceCulture);
            }
        }
        
        public static string Error_ProfileNotFound {
            get {
                return ResourceManager.GetString("Error_ProfileNotFound", resourceCulture);
            }
        }
        
        public static string Error_ProfileSave {
            get {
                return ResourceManager.GetString("Error_ProfileSave", resourceCulture);
            }
        }
        
        public static string Error_PublicDataRequest_Expired {
            get {
                return ResourceManager.GetString("Error_PublicDataRequest_Expired", resourceCulture);
            }
        }
        
        public static string Error_PublicDataRequest_IncompleteData {
            get {
                return ResourceManager.GetString("Error_PublicDataRequest_IncompleteData", resourceCulture);
            }
        }
        
        public static string Error_PublicDataRequest_SaveFailed {
            get {
                return ResourceManager.GetString("Error_PublicDataRequest_SaveFailed", resourceCulture);
            }
        }
        
        public static string Error_QueryObject_Error {
            get {
                return ResourceManager.GetString("Error_QueryObject_Error", resourceCulture);
            }
        }
        
        public static string Error_ReportExcessiveResources {
            get {
                return ResourceManager.GetString("Error_ReportExcessiveResources", resourceCulture);
            }
        }
        
        public static string Error_ReportUserSingleExecutionExceeded {
            get {
                return ResourceManager.GetString("Error_ReportUserSingleExecutionExceeded", resourceCulture);
            }
        }
        
        public static string Error_ResendAccessCodeFailed {
            get {
                return ResourceManager.GetString("Error_ResendAccessCodeFailed", resourceCulture);
            }
        }
        
        public static string Error_Save_ElementNotFound {
            get {
                return ResourceManager.GetString("Error_Save_ElementNotFound", resourceCulture);
            }
        }
        
        public static string Error_SaveSignature {
            get {
                return ResourceManager.GetString("Error_SaveSignature", resourceCulture);
            }
        }
        
        public static string Error_ScheduledItemRun_Fail_Caption {
            get {
                return ResourceManager.GetString("Error_ScheduledItemRun_Fail_Caption", resourceCulture);
            }
        }
        
        public static string Error_ScheduledItemRun_Fail_Details {
            get {
                return ResourceManager.GetString("Error_ScheduledItemRun_Fail_Details", resourceCulture);
            }
        }
        
        public static string Error_Schema_DictionaryValueIsEmpty {
            get {
                return ResourceManager.GetString("Error_Schema_DictionaryValueIsEmpty", resourceCulture);
            }
        }
        
        public static string Error_SignInFailed {
            get {
                return ResourceManager.GetString("Error_SignInFailed", resourceCulture);
            }
        }
        
        public static string Error_SignInWithCodeFailed {
            get {
                return ResourceManager.GetString("Error_SignInWithCodeFailed", resourceCulture);
            }
        }
        
        public static string Error_StampController_MissingSignatureOrInvalidPin {
            get {
                return ResourceManager.GetString("Error_StampController_MissingSignatureOrInvalidPin", resourceCulture);
            }
        }
        
        public static string Error_StampController_MissingSignatureOrInvalidPinTitle {
            get {
                return ResourceManager.GetString("Error_StampController_MissingSignatureOrInvalidPinTitle", resourceCulture);
            }
        }
        
        public static string Error_StiReportNotDefined {
            get {
                return ResourceManager.GetString("Error_StiReportNotDefined", resourceCulture);
            }
        }
        
        public static string Error_TagboxPath {
            get {
                return ResourceManager.GetString("Error_TagboxPath", resourceCulture);
            }
        }
    }
}
