namespace alnevan.localization.Resources {
    public partial class Strings {

        public static string LocalFiles_ExclusiveAccessFileOpen {
            get {
                return ResourceManager.GetString("LocalFiles_ExclusiveAccessFileOpen", resourceCulture);
            }
        }

        public static string LocalFiles_FilesFoldersMovedToUnsynced {
            get {
                return ResourceManager.GetString("LocalFiles_FilesFoldersMovedToUnsynced", resourceCulture);
            }
        }

        public static string LocalFiles_FolderCreateErrorContactAlnevan {
            get {
                return ResourceManager.GetString("LocalFiles_FolderCreateErrorContactAlnevan", resourceCulture);
            }
        }

        public static string LocalFiles_FolderExistsLocally {
            get {
                return ResourceManager.GetString("LocalFiles_FolderExistsLocally", resourceCulture);
            }
        }

        public static string LocalFiles_LocalDeleteCancelText {
            get {
                return ResourceManager.GetString("LocalFiles_LocalDeleteCancelText", resourceCulture);
            }
        }

        public static string LocalFiles_LocalDeleteDetails {
            get {
                return ResourceManager.GetString("LocalFiles_LocalDeleteDetails", resourceCulture);
            }
        }

        public static string LocalFiles_LocalDeleteOkText {
            get {
                return ResourceManager.GetString("LocalFiles_LocalDeleteOkText", resourceCulture);
            }
        }

        public static string LocalFiles_LocalFilesIsPaused {
            get {
                return ResourceManager.GetString("LocalFiles_LocalFilesIsPaused", resourceCulture);
            }
        }

        public static string LocalFiles_LongPathIsEnabled {
            get {
                return ResourceManager.GetString("LocalFiles_LongPathIsEnabled", resourceCulture);
            }
        }

        public static string LocalFiles_LongPathIsNotEnabled {
            get {
                return ResourceManager.GetString("LocalFiles_LongPathIsNotEnabled", resourceCulture);
            }
        }

        public static string LocalFiles_LongPathNotEnabledCaption {
            get {
                return ResourceManager.GetString("LocalFiles_LongPathNotEnabledCaption", resourceCulture);
            }
        }

        public static string LocalFiles_LongPathNotEnabledMessage {
            get {
                return ResourceManager.GetString("LocalFiles_LongPathNotEnabledMessage", resourceCulture);
            }
        }

        public static string LocalFiles_MacDirectoryAccessCaption {
            get {
                return ResourceManager.GetString("LocalFiles_MacDirectoryAccessCaption", resourceCulture);
            }
        }

        public static string LocalFiles_MacDirectoryAccessMessage {
            get {
                return ResourceManager.GetString("LocalFiles_MacDirectoryAccessMessage", resourceCulture);
            }
        }

        public static string LocalFiles_MaliciousFileUploadDetail {
            get {
                return ResourceManager.GetString("LocalFiles_MaliciousFileUploadDetail", resourceCulture);
            }
        }

        public static string LocalFiles_MaliciousZipFileUploadDetail {
            get {
                return ResourceManager.GetString("LocalFiles_MaliciousZipFileUploadDetail", resourceCulture);
            }
        }

        public static string LocalFiles_MigrateCloseFilesFoldersCaption {
            get {
                return ResourceManager.GetString("LocalFiles_MigrateCloseFilesFoldersCaption", resourceCulture);
            }
        }

        public static string LocalFiles_MigrateCloseFilesFoldersMessage {
            get {
                return ResourceManager.GetString("LocalFiles_MigrateCloseFilesFoldersMessage", resourceCulture);
            }
        }

        public static string LocalFiles_MigrateFromNetworkPathCaption {
            get {
                return ResourceManager.GetString("LocalFiles_MigrateFromNetworkPathCaption", resourceCulture);
            }
        }

        public static string LocalFiles_MigrateFromNetworkPathMessage {
            get {
                return ResourceManager.GetString("LocalFiles_MigrateFromNetworkPathMessage", resourceCulture);
            }
        }

        public static string LocalFiles_MigrationCaption {
            get {
                return ResourceManager.GetString("LocalFiles_MigrationCaption", resourceCulture);
            }
        }

        public static string LocalFiles_MigrationCompleted {
            get {
                return ResourceManager.GetString("LocalFiles_MigrationCompleted", resourceCulture);
            }
        }

        public static string LocalFiles_MigrationExclusiveAccessCaption {
            get {
                return ResourceManager.GetString("LocalFiles_MigrationExclusiveAccessCaption", resourceCulture);
            }
        }

        public static string LocalFiles_MigrationExclusiveAccessErrorCaption {
            get {
                return ResourceManager.GetString("LocalFiles_MigrationExclusiveAccessErrorCaption", resourceCulture);
            }
        }

        public static string LocalFiles_MigrationExclusiveAccessErrorMessage {
            get {
                return ResourceManager.GetString("LocalFiles_MigrationExclusiveAccessErrorMessage", resourceCulture);
            }
        }

        public static string LocalFiles_MigrationExclusiveAccessMessage {
            get {
                return ResourceManager.GetString("LocalFiles_MigrationExclusiveAccessMessage", resourceCulture);
            }
        }

        public static string LocalFiles_MigrationInProgress {
            get {
                return ResourceManager.GetString("LocalFiles_MigrationInProgress", resourceCulture);
            }
        }

        public static string LocalFiles_MigrationMessage {
            get {
                return ResourceManager.GetString("LocalFiles_MigrationMessage", resourceCulture);
            }
        }

        public static string LocalFiles_MovePermissionsDenied {
            get {
                return ResourceManager.GetString("LocalFiles_MovePermissionsDenied", resourceCulture);
            }
        }

        public static string LocalFiles_MovePermissionsDeniedNotification {
            get {
                return ResourceManager.GetString("LocalFiles_MovePermissionsDeniedNotification", resourceCulture);
            }
        }

        public static string LocalFiles_NeedToResume {
            get {
                return ResourceManager.GetString("LocalFiles_NeedToResume", resourceCulture);
            }
        }

        public static string LocalFiles_NewVersionInFileManager {
            get {
                return ResourceManager.GetString("LocalFiles_NewVersionInFileManager", resourceCulture);
            }
        }

        public static string LocalFiles_NoExclusiveAccess {
            get {
                return ResourceManager.GetString("LocalFiles_NoExclusiveAccess", resourceCulture);
            }
        }

        public static string LocalFiles_NoFoldersFilesLoaded {
            get {
                return ResourceManager.GetString("LocalFiles_NoFoldersFilesLoaded", resourceCulture);
            }
        }

        public static string LocalFiles_NoLongerExistsInFileManager {
            get {
                return ResourceManager.GetString("LocalFiles_NoLongerExistsInFileManager", resourceCulture);
            }
        }

        public static string LocalFiles_NoteDescription {
            get {
                return ResourceManager.GetString("LocalFiles_NoteDescription", resourceCulture);
            }
        }

        public static string LocalFiles_NotYetConfigured {
            get {
                return ResourceManager.GetString("LocalFiles_NotYetConfigured", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenArchivedMessage {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenArchivedMessage", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenErrorCaption {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenErrorCaption", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenErrorMessage {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenErrorMessage", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenPausedCancelText {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenPausedCancelText", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenPausedCaption {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenPausedCaption", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenPausedMessage {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenPausedMessage", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenPausedOkText {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenPausedOkText", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenRemoveFolderMessage {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenRemoveFolderMessage", resourceCulture);
            }
        }

        public static string LocalFiles_OneClickOpenSyncingWithDevice {
            get {
                return ResourceManager.GetString("LocalFiles_OneClickOpenSyncingWithDevice", resourceCulture);
            }
        }

        public static string LocalFiles_PathTooLongCaption {
            get {
                return ResourceManager.GetString("LocalFiles_PathTooLongCaption", resourceCulture);
            }
        }

        public static string LocalFiles_PathTooLongMessage {
            get {
                return ResourceManager.GetString("LocalFiles_PathTooLongMessage", resourceCulture);
            }
        }

        public static string LocalFiles_PausedText {
            get {
                return ResourceManager.GetString("LocalFiles_PausedText", resourceCulture);
            }
        }

        public static string LocalFiles_ProjectInitializeCrashCaption {
            get {
                return ResourceManager.GetString("LocalFiles_ProjectInitializeCrashCaption", resourceCulture);
            }
        }

        public static string LocalFiles_ProjectInitializeCrashHostStatus {
            get {
                return ResourceManager.GetString("LocalFiles_ProjectInitializeCrashHostStatus", resourceCulture);
            }
        }

        public static string LocalFiles_ProjectInitializeCrashMessage {
            get {
                return ResourceManager.GetString("LocalFiles_ProjectInitializeCrashMessage", resourceCulture);
            }
        }

        public static string LocalFiles_RestoringFromDelete {
            get {
                return ResourceManager.GetString("LocalFiles_RestoringFromDelete", resourceCulture);
            }
        }

        public static string LocalFiles_RestoringFromDeleteCaption {
            get {
                return ResourceManager.GetString("LocalFiles_RestoringFromDeleteCaption", resourceCulture);
            }
        }

        public static string LocalFiles_SaveToDesktop {
            get {
                return ResourceManager.GetString("LocalFiles_SaveToDesktop", resourceCulture);
            }
        }

        public static string LocalFiles_SaveToFileManager {
            get {
                return ResourceManager.GetString("LocalFiles_SaveToFileManager", resourceCulture);
            }
        }

        public static string LocalFiles_SaveToUnsynced {
            get {
                return ResourceManager.GetString("LocalFiles_SaveToUnsynced", resourceCulture);
            }
        }

        public static string LocalFiles_UnableToSync {
            get {
                return ResourceManager.GetString("LocalFiles_UnableToSync", resourceCulture);
            }
        }

        public static string LocalFiles_UnsyncedMigrationFolderCaption {
            get {
                return ResourceManager.GetString("LocalFiles_UnsyncedMigrationFolderCaption", resourceCulture);
            }
        }

        public static string LocalFiles_UnsyncedMigrationFolderMessage {
            get {
                return ResourceManager.GetString("LocalFiles_UnsyncedMigrationFolderMessage", resourceCulture);
            }
        }

        public static string LocalFiles_UseVersionInFileManager {
            get {
                return ResourceManager.GetString("LocalFiles_UseVersionInFileManager", resourceCulture);
            }
        }

        public static string LocateAPartner {
            get {
                return ResourceManager.GetString("LocateAPartner", resourceCulture);
            }
        }

        public static string LocateAPartnerPart1 {
            get {
                return ResourceManager.GetString("LocateAPartnerPart1", resourceCulture);
            }
        }

        public static string Log_Search_All {
            get {
                return ResourceManager.GetString("Log_Search_All", resourceCulture);
            }
        }

        public static string LogConversation_Details {
            get {
                return ResourceManager.GetString("LogConversation_Details", resourceCulture);
            }
        }

        public static string LogConversation_Error {
            get {
                return ResourceManager.GetString("LogConversation_Error", resourceCulture);
            }
        }

        public static string LogConversation_Message {
            get {
                return ResourceManager.GetString("LogConversation_Message", resourceCulture);
            }
        }

        public static string LogConversation_Success {
            get {
                return ResourceManager.GetString("LogConversation_Success", resourceCulture);
            }
        }

        public static string LogConversation_Title {
            get {
                return ResourceManager.GetString("LogConversation_Title", resourceCulture);
            }
        }

        public static string LogConversation_WentToVoicemail_Body {
            get {
                return ResourceManager.GetString("LogConversation_WentToVoicemail_Body", resourceCulture);
            }
        }

        public static string LogConversation_WentToVoicemail_Title {
            get {
                return ResourceManager.GetString("LogConversation_WentToVoicemail_Title", resourceCulture);
            }
        }

        public static string LogEditor_VisibilityChange_ErrorDetails {
            get {
                return ResourceManager.GetString("LogEditor_VisibilityChange_ErrorDetails", resourceCulture);
            }
        }

        public static string MainList {
            get {
                return ResourceManager.GetString("MainList", resourceCulture);
            }
        }

        public static string MainMenuP1 {
            get {
                return ResourceManager.GetString("MainMenuP1", resourceCulture);
            }
        }

        public static string MainMenuP10 {
            get {
                return ResourceManager.GetString("MainMenuP10", resourceCulture);
            }
        }

        public static string MainMenuP11 {
            get {
                return ResourceManager.GetString("MainMenuP11", resourceCulture);
            }
        }

        public static string MainMenuP12 {
            get {
                return ResourceManager.GetString("MainMenuP12", resourceCulture);
            }
        }

        public static string MainMenuP13 {
            get {
                return ResourceManager.GetString("MainMenuP13", resourceCulture);
            }
        }

        public static string MainMenuP14 {
            get {
                return ResourceManager.GetString("MainMenuP14", resourceCulture);
            }
        }

        public static string MainMenuP15 {
            get {
                return ResourceManager.GetString("MainMenuP15", resourceCulture);
            }
        }

        public static string MainMenuP16 {
            get {
                return ResourceManager.GetString("MainMenuP16", resourceCulture);
            }
        }

        public static string MainMenuP17 {
            get {
                return ResourceManager.GetString("MainMenuP17", resourceCulture);
            }
        }

        public static string MainMenuP18 {
            get {
                return ResourceManager.GetString("MainMenuP18", resourceCulture);
            }
        }

        public static string MainMenuP19 {
            get {
                return ResourceManager.GetString("MainMenuP19", resourceCulture);
            }
        }

        public static string MainMenuP2 {
            get {
                return ResourceManager.GetString("MainMenuP2", resourceCulture);
            }
        }

        public static string MainMenuP20 {
            get {
                return ResourceManager.GetString("MainMenuP20", resourceCulture);
            }
        }

        public static string MainMenuP21 {
            get {
                return ResourceManager.GetString("MainMenuP21", resourceCulture);
            }
        }

        public static string MainMenuP22 {
            get {
                return ResourceManager.GetString("MainMenuP22", resourceCulture);
            }
        }

        public static string MainMenuP23 {
            get {
                return ResourceManager.GetString("MainMenuP23", resourceCulture);
            }
        }

        public static string MainMenuP24 {
            get {
                return ResourceManager.GetString("MainMenuP24", resourceCulture);
            }
        }

        public static string MainMenuP25 {
            get {
                return ResourceManager.GetString("MainMenuP25", resourceCulture);
            }
        }

        public static string MainMenuP26 {
            get {
                return ResourceManager.GetString("MainMenuP26", resourceCulture);
            }
        }

        public static string MainMenuP27 {
            get {
                return ResourceManager.GetString("MainMenuP27", resourceCulture);
            }
        }

        public static string MainMenuP28 {
            get {
                return ResourceManager.GetString("MainMenuP28", resourceCulture);
            }
        }

        public static string MainMenuP29 {
            get {
                return ResourceManager.GetString("MainMenuP29", resourceCulture);
            }
        }

        public static string MainMenuP3 {
            get {
                return ResourceManager.GetString("MainMenuP3", resourceCulture);
            }
        }

        public static string MainMenuP4 {
            get {
                return ResourceManager.GetString("MainMenuP4", resourceCulture);
            }
        }

        public static string MainMenuP5V1 {
            get {
                return ResourceManager.GetString("MainMenuP5V1", resourceCulture);
            }
        }

        public static string MainMenuP6 {
            get {
                return ResourceManager.GetString("MainMenuP6", resourceCulture);
            }
        }

        public static string MainMenuP7 {
            get {
                return ResourceManager.GetString("MainMenuP7", resourceCulture);
            }
        }

        public static string MainMenuP8 {
            get {
                return ResourceManager.GetString("MainMenuP8", resourceCulture);
            }
        }

        public static string MainMenuP9 {
            get {
                return ResourceManager.GetString("MainMenuP9", resourceCulture);
            }
        }

        public static string Mantra1 {
            get {
                return ResourceManager.GetString("Mantra1", resourceCulture);
            }
        }

        public static string Mantra2V2 {
            get {
                return ResourceManager.GetString("Mantra2V2", resourceCulture);
            }
        }

        public static string Mantra3 {
            get {
                return ResourceManager.GetString("Mantra3", resourceCulture);
            }
        }

        public static string Mantra4 {
            get {
                return ResourceManager.GetString("Mantra4", resourceCulture);
            }
        }

        public static string Mantra5 {
            get {
                return ResourceManager.GetString("Mantra5", resourceCulture);
            }
        }

        public static string ManualOverayCompareLabel {
            get {
                return ResourceManager.GetString("ManualOverayCompareLabel", resourceCulture);
            }
        }

        public static string ManufacturingPart1 {
            get {
                return ResourceManager.GetString("ManufacturingPart1", resourceCulture);
            }
        }

        public static string MarketingSidebarPart1V2 {
            get {
                return ResourceManager.GetString("MarketingSidebarPart1V2", resourceCulture);
            }
        }

        public static string MarketingSidebarPart2 {
            get {
                return ResourceManager.GetString("MarketingSidebarPart2", resourceCulture);
            }
        }

        public static string MarketingSidebarPart3 {
            get {
                return ResourceManager.GetString("MarketingSidebarPart3", resourceCulture);
            }
        }

        public static string MarketingSidebarTitle1 {
            get {
                return ResourceManager.GetString("MarketingSidebarTitle1", resourceCulture);
            }
        }

        public static string MarketingSidebarTitle2 {
            get {
                return ResourceManager.GetString("MarketingSidebarTitle2", resourceCulture);
            }
        }

        public static string MarketingSidebarTitle3 {
            get {
                return ResourceManager.GetString("MarketingSidebarTitle3", resourceCulture);
            }
        }

        public static string MarkupsSavedExclamation {
            get {
                return ResourceManager.GetString("MarkupsSavedExclamation", resourceCulture);
            }
        }

        public static string Media {
            get {
                return ResourceManager.GetString("Media", resourceCulture);
            }
        }

        public static string MediaManager {
            get {
                return ResourceManager.GetString("MediaManager", resourceCulture);
            }
        }

        public static string MediaManagerSelectTitle {
            get {
                return ResourceManager.GetString("MediaManagerSelectTitle", resourceCulture);
            }
        }

        public static string MediaManagerShareTitle {
            get {
                return ResourceManager.GetString("MediaManagerShareTitle", resourceCulture);
            }
        }

        public static string MediaNewsPhoneNum {
            get {
                return ResourceManager.GetString("MediaNewsPhoneNum", resourceCulture);
            }
        }

        public static string MENU_1 {
            get {
                return ResourceManager.GetString("MENU_1", resourceCulture);
            }
        }

        public static string MENU_1_1 {
            get {
                return ResourceManager.GetString("MENU_1_1", resourceCulture);
            }
        }

        public static string MENU_1_2 {
            get {
                return ResourceManager.GetString("MENU_1_2", resourceCulture);
            }
        }

        public static string MENU_1_3 {
            get {
                return ResourceManager.GetString("MENU_1_3", resourceCulture);
            }
        }

        public static string MENU_10 {
            get {
                return ResourceManager.GetString("MENU_10", resourceCulture);
            }
        }

        public static string MENU_10_1 {
            get {
                return ResourceManager.GetString("MENU_10_1", resourceCulture);
            }
        }

        public static string MENU_10_2 {
            get {
                return ResourceManager.GetString("MENU_10_2", resourceCulture);
            }
        }

        public static string MENU_10_3 {
            get {
                return ResourceManager.GetString("MENU_10_3", resourceCulture);
            }
        }

        public static string MENU_10_4 {
            get {
                return ResourceManager.GetString("MENU_10_4", resourceCulture);
            }
        }

        public static string MENU_2 {
            get {
                return ResourceManager.GetString("MENU_2", resourceCulture);
            }
        }

        public static string MENU_2_1 {
            get {
                return ResourceManager.GetString("MENU_2_1", resourceCulture);
            }
        }

        public static string MENU_2_2 {
            get {
                return ResourceManager.GetString("MENU_2_2", resourceCulture);
            }
        }

        public static string MENU_2_3 {
            get {
                return ResourceManager.GetString("MENU_2_3", resourceCulture);
            }
        }

        public static string MENU_2_4 {
            get {
                return ResourceManager.GetString("MENU_2_4", resourceCulture);
            }
        }

        public static string MENU_2_5 {
            get {
                return ResourceManager.GetString("MENU_2_5", resourceCulture);
            }
        }

        public static string MENU_2_6 {
            get {
                return ResourceManager.GetString("MENU_2_6", resourceCulture);
            }
        }

        public static string MENU_2_7 {
            get {
                return ResourceManager.GetString("MENU_2_7", resourceCulture);
            }
        }

        public static string MENU_3 {
            get {
                return ResourceManager.GetString("MENU_3", resourceCulture);
            }
        }

        public static string MENU_3_1 {
            get {
                return ResourceManager.GetString("MENU_3_1", resourceCulture);
            }
        }

        public static string MENU_3_2 {
            get {
                return ResourceManager.GetString("MENU_3_2", resourceCulture);
            }
        }

        public static string MENU_3_3 {
            get {
                return ResourceManager.GetString("MENU_3_3", resourceCulture);
            }
        }

        public static string MENU_3_4 {
            get {
                return ResourceManager.GetString("MENU_3_4", resourceCulture);
            }
        }

        public static string MENU_3_5 {
            get {
                return ResourceManager.GetString("MENU_3_5", resourceCulture);
            }
        }

        public static string MENU_3_6 {
            get {
                return ResourceManager.GetString("MENU_3_6", resourceCulture);
            }
        }

        public static string MENU_4 {
            get {
                return ResourceManager.GetString("MENU_4", resourceCulture);
            }
        }

        public static string MENU_4_1 {
            get {
                return ResourceManager.GetString("MENU_4_1", resourceCulture);
            }
        }

        public static string MENU_4_2 {
            get {
                return ResourceManager.GetString("MENU_4_2", resourceCulture);
            }
        }

        public static string MENU_4_3 {
            get {
                return ResourceManager.GetString("MENU_4_3", resourceCulture);
            }
        }

        public static string MENU_5 {
            get {
                return ResourceManager.GetString("MENU_5", resourceCulture);
            }
        }

        public static string MENU_5_1 {
            get {
                return ResourceManager.GetString("MENU_5_1", resourceCulture);
            }
        }

        public static string MENU_5_2 {
            get {
                return ResourceManager.GetString("MENU_5_2", resourceCulture);
            }
        }

        public static string MENU_5_3 {
            get {
                return ResourceManager.GetString("MENU_5_3", resourceCulture);
            }
        }

        public static string MENU_5_4 {
            get {
                return ResourceManager.GetString("MENU_5_4", resourceCulture);
            }
        }

        public static string MENU_5_5 {
            get {
                return ResourceManager.GetString("MENU_5_5", resourceCulture);
            }
        }

        public static string MENU_6 {
            get {
                return ResourceManager.GetString("MENU_6", resourceCulture);
            }
        }

        public static string MENU_6_1 {
            get {
                return ResourceManager.GetString("MENU_6_1", resourceCulture);
            }
        }

        public static string MENU_6_2 {
            get {
                return ResourceManager.GetString("MENU_6_2", resourceCulture);
            }
        }

        public static string MENU_6_3 {
            get {
                return ResourceManager.GetString("MENU_6_3", resourceCulture);
            }
        }

        public static string MENU_6_4 {
            get {
                return ResourceManager.GetString("MENU_6_4", resourceCulture);
            }
        }

        public static string MENU_6_5 {
            get {
                return ResourceManager.GetString("MENU_6_5", resourceCulture);
            }
        }

        public static string MENU_7 {
            get {
                return ResourceManager.GetString("MENU_7", resourceCulture);
            }
        }

        public static string MENU_7_1 {
            get {
                return ResourceManager.GetString("MENU_7_1", resourceCulture);
            }
        }

        public static string MENU_7_2 {
            get {
                return ResourceManager.GetString("MENU_7_2", resourceCulture);
            }
        }

        public static string MENU_7_3 {
            get {
                return ResourceManager.GetString("MENU_7_3", resourceCulture);
            }
        }

        public static string MENU_7_4 {
            get {
                return ResourceManager.GetString("MENU_7_4", resourceCulture);
            }
        }

        public static string Message_Attachments_Removed_Bytes {
            get {
                return ResourceManager.GetString("Message_Attachments_Removed_Bytes", resourceCulture);
            }
        }

        public static string Message_Attachments_Removed_Footer_NonUser {
            get {
                return ResourceManager.GetString("Message_Attachments_Removed_Footer_NonUser", resourceCulture);
            }
        }

        public static string Message_Attachments_Removed_Footer_User {
            get {
                return ResourceManager.GetString("Message_Attachments_Removed_Footer_User", resourceCulture);
            }
        }

        public static string Message_Attachments_Removed_Header {
            get {
                return ResourceManager.GetString("Message_Attachments_Removed_Header", resourceCulture);
            }
        }

        public static string Message_BackgroundMoveItemError {
            get {
                return ResourceManager.GetString("Message_BackgroundMoveItemError", resourceCulture);
            }
        }

        public static string Message_CheckingforUpdate {
            get {
                return ResourceManager.GetString("Message_CheckingforUpdate", resourceCulture);
            }
        }

        public static string Message_DuplicateAutoNumberMoveError {
            get {
                return ResourceManager.GetString("Message_DuplicateAutoNumberMoveError", resourceCulture);
            }
        }

        public static string Message_EndFolderSync_Body {
            get {
                return ResourceManager.GetString("Message_EndFolderSync_Body", resourceCulture);
            }
        }

        public static string Message_EntityImport_ResultMessageTitle {
            get {
                return ResourceManager.GetString("Message_EntityImport_ResultMessageTitle", resourceCulture);
            }
        }

        public static string Message_EntityImport_ResultSummary {
            get {
                return ResourceManager.GetString("Message_EntityImport_ResultSummary", resourceCulture);
            }
        }

        public static string Message_ExitOfflineMode {
            get {
                return ResourceManager.GetString("Message_ExitOfflineMode", resourceCulture);
            }
        }

        public static string Message_Generic_AutomatedMessageNotice {
            get {
                return ResourceManager.GetString("Message_Generic_AutomatedMessageNotice", resourceCulture);
            }
        }

        public static string Message_Generic_Body {
            get {
                return ResourceManager.GetString("Message_Generic_Body", resourceCulture);
            }
        }

        public static string Message_Generic_ConfidentialityNotice {
            get {
                return ResourceManager.GetString("Message_Generic_ConfidentialityNotice", resourceCulture);
            }
        }

        public static string Message_Generic_FriendlyMessageTemplate {
            get {
                return ResourceManager.GetString("Message_Generic_FriendlyMessageTemplate", resourceCulture);
            }
        }

        public static string Message_Generic_Greeting {
            get {
                return ResourceManager.GetString("Message_Generic_Greeting", resourceCulture);
            }
        }

        public static string Message_Generic_Here {
            get {
                return ResourceManager.GetString("Message_Generic_Here", resourceCulture);
            }
        }

        public static string Message_Generic_OpenMessageInAlnevanNotice {
            get {
                return ResourceManager.GetString("Message_Generic_OpenMessageInAlnevanNotice", resourceCulture);
            }
        }

        public static string Message_Generic_PlatformNameHeader {
            get {
                return ResourceManager.GetString("Message_Generic_PlatformNameHeader", resourceCulture);
            }
        }

        public static string Message_Generic_SentToRecipientNotice {
            get {
                return ResourceManager.GetString("Message_Generic_SentToRecipientNotice", resourceCulture);
            }
        }

        public static string Message_Generic_SubjectTemplate {
            get {
                return ResourceManager.GetString("Message_Generic_SubjectTemplate", resourceCulture);
            }
        }

        public static string Message_Generic_ThankYou {
            get {
                return ResourceManager.GetString("Message_Generic_ThankYou", resourceCulture);
            }
        }

        public static string Message_Generic_TheAlnevanTeam {
            get {
                return ResourceManager.GetString("Message_Generic_TheAlnevanTeam", resourceCulture);
            }
        }

        public static string Message_GoIntoOfflineMode {
            get {
                return ResourceManager.GetString("Message_GoIntoOfflineMode", resourceCulture);
            }
        }

        public static string Message_GoogleDriveRequestError {
            get {
                return ResourceManager.GetString("Message_GoogleDriveRequestError", resourceCulture);
            }
        }

        public static string Message_GroupInvite_SubscriptionManager_Accept_Body {
            get {
                return ResourceManager.GetString("Message_GroupInvite_SubscriptionManager_Accept_Body", resourceCulture);
            }
        }

        public static string Message_GroupInvite_SubscriptionManager_Accept_Subject {
            get {
                return ResourceManager.GetString("Message_GroupInvite_SubscriptionManager_Accept_Subject", resourceCulture);
            }
        }

        public static string Message_GroupInvite_SubscriptionManager_AcceptReassign_Body {
            get {
                return ResourceManager.GetString("Message_GroupInvite_SubscriptionManager_AcceptReassign_Body", resourceCulture);
            }
        }

        public static string Message_GroupInvite_SubscriptionManager_AcceptReassign_Subject {
            get {
                return ResourceManager.GetString("Message_GroupInvite_SubscriptionManager_AcceptReassign_Subject", resourceCulture);
            }
        }

        public static string Message_GroupInvite_SubscriptionManager_Body {
            get {
                return ResourceManager.GetString("Message_GroupInvite_SubscriptionManager_Body", resourceCulture);
            }
        }

        public static string Message_GroupInvite_SubscriptionManager_Reject_Body {
            get {
                return ResourceManager.GetString("Message_GroupInvite_SubscriptionManager_Reject_Body", resourceCulture);
            }
        }

        public static string Message_GroupInvite_SubscriptionManager_Reject_Subject {
            get {
                return ResourceManager.GetString("Message_GroupInvite_SubscriptionManager_Reject_Subject", resourceCulture);
            }
        }

        public static string Message_GroupInvite_SubscriptionManager_Subject {
            get {
                return ResourceManager.GetString("Message_GroupInvite_SubscriptionManager_Subject", resourceCulture);
            }
        }

        public static string Message_GroupRemoveMember_SubscriptionManager_Body {
            get {
                return ResourceManager.GetString("Message_GroupRemoveMember_SubscriptionManager_Body", resourceCulture);
            }
        }

        public static string Message_GroupRemoveMember_SubscriptionManager_Subject {
            get {
                return ResourceManager.GetString("Message_GroupRemoveMember_SubscriptionManager_Subject", resourceCulture);
            }
        }

        public static string Message_List_DeletedItems {
            get {
                return ResourceManager.GetString("Message_List_DeletedItems", resourceCulture);
            }
        }

        public static string Message_List_Inbox {
            get {
                return ResourceManager.GetString("Message_List_Inbox", resourceCulture);
            }
        }

        public static string Message_List_SentItems {
            get {
                return ResourceManager.GetString("Message_List_SentItems", resourceCulture);
            }
        }

        public static string Message_ListCreated {
            get {
                return ResourceManager.GetString("Message_ListCreated", resourceCulture);
            }
        }
    }
}
