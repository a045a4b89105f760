namespace alnevan.localization.Resources
{
    public partial class Strings
    {
        public static string Message_LookingUpAccount
        {
            get
            {
                return ResourceManager.GetString("Message_LookingUpAccount", resourceCulture);
            }
        }

        public static string Message_MoveConfirmation
        {
            get
            {
                return ResourceManager.GetString("Message_MoveConfirmation", resourceCulture);
            }
        }

        public static string Message_NavigateErrorCaption
        {
            get
            {
                return ResourceManager.GetString("Message_NavigateErrorCaption", resourceCulture);
            }
        }

        public static string Message_NavigateErrorDetails
        {
            get
            {
                return ResourceManager.GetString("Message_NavigateErrorDetails", resourceCulture);
            }
        }

        public static string Message_Notification_MultipleNotifications_Subject
        {
            get
            {
                return ResourceManager.GetString("Message_Notification_MultipleNotifications_Subject", resourceCulture);
            }
        }

        public static string Message_PlatformLicenseMissing_Caption
        {
            get
            {
                return ResourceManager.GetString("Message_PlatformLicenseMissing_Caption", resourceCulture);
            }
        }

        public static string Message_PlatformLicenseMissing_Details
        {
            get
            {
                return ResourceManager.GetString("Message_PlatformLicenseMissing_Details", resourceCulture);
            }
        }

        public static string Message_RestrictedFilesBlocked
        {
            get
            {
                return ResourceManager.GetString("Message_RestrictedFilesBlocked", resourceCulture);
            }
        }

        public static string Message_SaveComplete
        {
            get
            {
                return ResourceManager.GetString("Message_SaveComplete", resourceCulture);
            }
        }

        public static string Message_SharingAppInstall_Accept_Body
        {
            get
            {
                return ResourceManager.GetString("Message_SharingAppInstall_Accept_Body", resourceCulture);
            }
        }

        public static string Message_SharingAppInstall_Accept_Subject
        {
            get
            {
                return ResourceManager.GetString("Message_SharingAppInstall_Accept_Subject", resourceCulture);
            }
        }

        public static string Message_SharingAppInstall_Decline_Body
        {
            get
            {
                return ResourceManager.GetString("Message_SharingAppInstall_Decline_Body", resourceCulture);
            }
        }

        public static string Message_SharingAppInstall_Decline_Subject
        {
            get
            {
                return ResourceManager.GetString("Message_SharingAppInstall_Decline_Subject", resourceCulture);
            }
        }

        public static string Message_SharingAppInstall_Info_Body
        {
            get
            {
                return ResourceManager.GetString("Message_SharingAppInstall_Info_Body", resourceCulture);
            }
        }

        public static string Message_SharingAppInstall_Info_Subject
        {
            get
            {
                return ResourceManager.GetString("Message_SharingAppInstall_Info_Subject", resourceCulture);
            }
        }

        public static string Message_SharingInvite_Accept_Body
        {
            get
            {
                return ResourceManager.GetString("Message_SharingInvite_Accept_Body", resourceCulture);
            }
        }

        public static string Message_SharingInvite_Accept_Subject
        {
            get
            {
                return ResourceManager.GetString("Message_SharingInvite_Accept_Subject", resourceCulture);
            }
        }

        public static string Message_SharingInvite_Decline_Body
        {
            get
            {
                return ResourceManager.GetString("Message_SharingInvite_Decline_Body", resourceCulture);
            }
        }

        public static string Message_SharingInvite_Decline_Subject
        {
            get
            {
                return ResourceManager.GetString("Message_SharingInvite_Decline_Subject", resourceCulture);
            }
        }

        public static string Message_SignInStarted
        {
            get
            {
                return ResourceManager.GetString("Message_SignInStarted", resourceCulture);
            }
        }

        public static string Message_SyncFolder_Body
        {
            get
            {
                return ResourceManager.GetString("Message_SyncFolder_Body", resourceCulture);
            }
        }

        public static string Message_TaskSharingInvite_Accept_Body
        {
            get
            {
                return ResourceManager.GetString("Message_TaskSharingInvite_Accept_Body", resourceCulture);
            }
        }

        public static string Message_TaskSharingInvite_Accept_Subject
        {
            get
            {
                return ResourceManager.GetString("Message_TaskSharingInvite_Accept_Subject", resourceCulture);
            }
        }

        public static string Message_TaskSharingInvite_Decline_Body
        {
            get
            {
                return ResourceManager.GetString("Message_TaskSharingInvite_Decline_Body", resourceCulture);
            }
        }

        public static string Message_TaskSharingInvite_Decline_Subject
        {
            get
            {
                return ResourceManager.GetString("Message_TaskSharingInvite_Decline_Subject", resourceCulture);
            }
        }

        public static string Message_UpdateFailedIncorrectVersion
        {
            get
            {
                return ResourceManager.GetString("Message_UpdateFailedIncorrectVersion", resourceCulture);
            }
        }

        public static string Message_UpdateFailedIsCurrentVersionCheck
        {
            get
            {
                return ResourceManager.GetString("Message_UpdateFailedIsCurrentVersionCheck", resourceCulture);
            }
        }

        public static string Message_UpdateFailedPlatformNotSupported
        {
            get
            {
                return ResourceManager.GetString("Message_UpdateFailedPlatformNotSupported", resourceCulture);
            }
        }

        public static string Message_UpdateFailedSecurity
        {
            get
            {
                return ResourceManager.GetString("Message_UpdateFailedSecurity", resourceCulture);
            }
        }

        public static string Message_UpdateFailedUnknown
        {
            get
            {
                return ResourceManager.GetString("Message_UpdateFailedUnknown", resourceCulture);
            }
        }

        public static string Message_UpdateReceived
        {
            get
            {
                return ResourceManager.GetString("Message_UpdateReceived", resourceCulture);
            }
        }

        public static string Message_Workflow_NoParticipantsSubject
        {
            get
            {
                return ResourceManager.GetString("Message_Workflow_NoParticipantsSubject", resourceCulture);
            }
        }

        public static string Message_YourInvitationHasBeenSent
        {
            get
            {
                return ResourceManager.GetString("Message_YourInvitationHasBeenSent", resourceCulture);
            }
        }

        public static string MessageAccessLevelFooter
        {
            get
            {
                return ResourceManager.GetString("MessageAccessLevelFooter", resourceCulture);
            }
        }

        public static string MessageAccessLevelHeader
        {
            get
            {
                return ResourceManager.GetString("MessageAccessLevelHeader", resourceCulture);
            }
        }

        public static string MessageBodyScheduledReportDeleted
        {
            get
            {
                return ResourceManager.GetString("MessageBodyScheduledReportDeleted", resourceCulture);
            }
        }

        public static string MessageBox_ForgotPasswordFailureCaption
        {
            get
            {
                return ResourceManager.GetString("MessageBox_ForgotPasswordFailureCaption", resourceCulture);
            }
        }

        public static string MessageBox_ForgotPasswordFailureDetails
        {
            get
            {
                return ResourceManager.GetString("MessageBox_ForgotPasswordFailureDetails", resourceCulture);
            }
        }

        public static string MessageBox_InformationCaption
        {
            get
            {
                return ResourceManager.GetString("MessageBox_InformationCaption", resourceCulture);
            }
        }

        public static string MessageBox_PasswordChangeFailureCaption
        {
            get
            {
                return ResourceManager.GetString("MessageBox_PasswordChangeFailureCaption", resourceCulture);
            }
        }

        public static string MessageBox_PasswordChangeFailureDetails
        {
            get
            {
                return ResourceManager.GetString("MessageBox_PasswordChangeFailureDetails", resourceCulture);
            }
        }

        public static string MessageBox_PasswordChangeFailureGenericDetails
        {
            get
            {
                return ResourceManager.GetString("MessageBox_PasswordChangeFailureGenericDetails", resourceCulture);
            }
        }

        public static string MessageBox_PasswordChangeSuccessCaption
        {
            get
            {
                return ResourceManager.GetString("MessageBox_PasswordChangeSuccessCaption", resourceCulture);
            }
        }

        public static string MessageBox_PasswordChangeSuccessDetails
        {
            get
            {
                return ResourceManager.GetString("MessageBox_PasswordChangeSuccessDetails", resourceCulture);
            }
        }

        public static string MessageBox_PasswordsEmptyFailedDetails
        {
            get
            {
                return ResourceManager.GetString("MessageBox_PasswordsEmptyFailedDetails", resourceCulture);
            }
        }

        public static string MessageBox_PasswordsMatchFailedDetails
        {
            get
            {
                return ResourceManager.GetString("MessageBox_PasswordsMatchFailedDetails", resourceCulture);
            }
        }

        public static string MessageBox_SendCodeFailureCaption
        {
            get
            {
                return ResourceManager.GetString("MessageBox_SendCodeFailureCaption", resourceCulture);
            }
        }

        public static string MessageBox_SendCodeFailureDetails
        {
            get
            {
                return ResourceManager.GetString("MessageBox_SendCodeFailureDetails", resourceCulture);
            }
        }

        public static string MessageBox_SettingsRequireRestart
        {
            get
            {
                return ResourceManager.GetString("MessageBox_SettingsRequireRestart", resourceCulture);
            }
        }

        public static string MessageBoxCaption_AbsoluteExpire
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_AbsoluteExpire", resourceCulture);
            }
        }

        public static string MessageBoxCaption_AddingDuplicateUser
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_AddingDuplicateUser", resourceCulture);
            }
        }

        public static string MessageBoxCaption_AddToDomain
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_AddToDomain", resourceCulture);
            }
        }

        public static string MessageBoxCaption_AppInstalledSuccessfully
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_AppInstalledSuccessfully", resourceCulture);
            }
        }

        public static string MessageBoxCaption_AreYouSure
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_AreYouSure", resourceCulture);
            }
        }

        public static string MessageBoxCaption_AutomationJobRun
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_AutomationJobRun", resourceCulture);
            }
        }

        public static string MessageBoxCaption_CannotCompare
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_CannotCompare", resourceCulture);
            }
        }

        public static string MessageBoxCaption_DeleteDenied
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_DeleteDenied", resourceCulture);
            }
        }

        public static string MessageBoxCaption_DeleteGroup
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_DeleteGroup", resourceCulture);
            }
        }

        public static string MessageBoxCaption_DomainNameUnrecognized
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_DomainNameUnrecognized", resourceCulture);
            }
        }

        public static string MessageBoxCaption_DuplicateFound
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_DuplicateFound", resourceCulture);
            }
        }

        public static string MessageBoxCaption_Error
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_Error", resourceCulture);
            }
        }

        public static string MessageBoxCaption_ExcelExportFileOpen
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_ExcelExportFileOpen", resourceCulture);
            }
        }

        public static string MessageBoxCaption_ExcelExportFileRead
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_ExcelExportFileRead", resourceCulture);
            }
        }

        public static string MessageBoxCaption_ExcelExportSuccess
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_ExcelExportSuccess", resourceCulture);
            }
        }

        public static string MessageBoxCaption_InactivityExpire
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_InactivityExpire", resourceCulture);
            }
        }

        public static string MessageBoxCaption_InactivityTimeout
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_InactivityTimeout", resourceCulture);
            }
        }

        public static string MessageBoxCaption_InformationRequired
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_InformationRequired", resourceCulture);
            }
        }

        public static string MessageBoxCaption_InvalidComponentNames
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_InvalidComponentNames", resourceCulture);
            }
        }

        public static string MessageBoxCaption_InvalidData
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_InvalidData", resourceCulture);
            }
        }

        public static string MessageBoxCaption_InvalidName
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_InvalidName", resourceCulture);
            }
        }

        public static string MessageBoxCaption_LabelRequired
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_LabelRequired", resourceCulture);
            }
        }

        public static string MessageBoxCaption_MissingFields
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_MissingFields", resourceCulture);
            }
        }

        public static string MessageBoxCaption_NoDetailsReturned
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_NoDetailsReturned", resourceCulture);
            }
        }

        public static string MessageBoxCaption_RemoveUser
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_RemoveUser", resourceCulture);
            }
        }

        public static string MessageBoxCaption_RevokeUser
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_RevokeUser", resourceCulture);
            }
        }

        public static string MessageBoxCaption_RoleDependencies
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_RoleDependencies", resourceCulture);
            }
        }

        public static string MessageBoxCaption_SignOutToCompleteRequest
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_SignOutToCompleteRequest", resourceCulture);
            }
        }

        public static string MessageBoxCaption_Warning
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_Warning", resourceCulture);
            }
        }

        public static string MessageBoxCaption_WebDavPin
        {
            get
            {
                return ResourceManager.GetString("MessageBoxCaption_WebDavPin", resourceCulture);
            }
        }

        public static string MessageBoxDetail_InvalidName
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetail_InvalidName", resourceCulture);
            }
        }

        public static string MessageBoxDetails_AddToDomain
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_AddToDomain", resourceCulture);
            }
        }

        public static string MessageBoxDetails_AddToDomain_PeopleNote
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_AddToDomain_PeopleNote", resourceCulture);
            }
        }

        public static string MessageBoxDetails_AutomationJobRun
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_AutomationJobRun", resourceCulture);
            }
        }

        public static string MessageBoxDetails_Errors
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_Errors", resourceCulture);
            }
        }

        public static string MessageBoxDetails_InvalidNumber
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_InvalidNumber", resourceCulture);
            }
        }

        public static string MessageBoxDetails_ProcessingComplete
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_ProcessingComplete", resourceCulture);
            }
        }

        public static string MessageBoxDetails_RoleDependencies
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_RoleDependencies", resourceCulture);
            }
        }

        public static string MessageBoxDetails_SaveFormError
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_SaveFormError", resourceCulture);
            }
        }

        public static string MessageBoxDetails_SignOutToCompleteRequest
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_SignOutToCompleteRequest", resourceCulture);
            }
        }

        public static string MessageBoxDetails_WarningChangesAffectUsers
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_WarningChangesAffectUsers", resourceCulture);
            }
        }

        public static string MessageBoxDetails_WebDavPin
        {
            get
            {
                return ResourceManager.GetString("MessageBoxDetails_WebDavPin", resourceCulture);
            }
        }

        public static string MessageBoxText_AbsoluteExpire
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_AbsoluteExpire", resourceCulture);
            }
        }

        public static string MessageBoxText_AddingDuplicateUser
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_AddingDuplicateUser", resourceCulture);
            }
        }

        public static string MessageBoxText_CannotCompare
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_CannotCompare", resourceCulture);
            }
        }

        public static string MessageBoxText_CannotOpenFiles
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_CannotOpenFiles", resourceCulture);
            }
        }

        public static string MessageBoxText_DeleteGroupAreYouSure
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_DeleteGroupAreYouSure", resourceCulture);
            }
        }

        public static string MessageBoxText_DomainNameUnrecognized
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_DomainNameUnrecognized", resourceCulture);
            }
        }

        public static string MessageBoxText_ExcelExportFileOpen
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_ExcelExportFileOpen", resourceCulture);
            }
        }

        public static string MessageBoxText_ExcelExportFileRead
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_ExcelExportFileRead", resourceCulture);
            }
        }

        public static string MessageBoxText_ExcelExportSuccess
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_ExcelExportSuccess", resourceCulture);
            }
        }

        public static string MessageBoxText_Group_Exists
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_Group_Exists", resourceCulture);
            }
        }

        public static string MessageBoxText_GroupHasAssignedUsers
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_GroupHasAssignedUsers", resourceCulture);
            }
        }

        public static string MessageBoxText_GroupLabelRequired
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_GroupLabelRequired", resourceCulture);
            }
        }

        public static string MessageBoxText_InactivityExpire
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_InactivityExpire", resourceCulture);
            }
        }

        public static string MessageBoxText_InactivityTimeout
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_InactivityTimeout", resourceCulture);
            }
        }

        public static string MessageBoxText_InvalidComponentNames
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_InvalidComponentNames", resourceCulture);
            }
        }

        public static string MessageBoxText_InvalidData
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_InvalidData", resourceCulture);
            }
        }

        public static string MessageBoxText_MissingFields
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_MissingFields", resourceCulture);
            }
        }

        public static string MessageBoxText_NoTargetRecipient
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_NoTargetRecipient", resourceCulture);
            }
        }

        public static string MessageBoxText_ProcessCannotAccessFile
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_ProcessCannotAccessFile", resourceCulture);
            }
        }

        public static string MessageBoxText_RemoveUser
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_RemoveUser", resourceCulture);
            }
        }

        public static string MessageBoxText_ReportEditInDesignerConfirm
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_ReportEditInDesignerConfirm", resourceCulture);
            }
        }

        public static string MessageBoxText_ReportSaveError
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_ReportSaveError", resourceCulture);
            }
        }

        public static string MessageBoxText_RevokeUser
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_RevokeUser", resourceCulture);
            }
        }

        public static string MessageBoxText_UsedByAnotherProcess
        {
            get
            {
                return ResourceManager.GetString("MessageBoxText_UsedByAnotherProcess", resourceCulture);
            }
        }

        public static string MessageCaption_CancelChangeCriteria
        {
            get
            {
                return ResourceManager.GetString("MessageCaption_CancelChangeCriteria", resourceCulture);
            }
        }

        public static string MessageCaption_DataViewNameRequired
        {
            get
            {
                return ResourceManager.GetString("MessageCaption_DataViewNameRequired", resourceCulture);
            }
        }

        public static string MessageCaption_FilterClearAll
        {
            get
            {
                return ResourceManager.GetString("MessageCaption_FilterClearAll", resourceCulture);
            }
        }

        public static string MessageCaption_NoSelection
        {
            get
            {
                return ResourceManager.GetString("MessageCaption_NoSelection", resourceCulture);
            }
        }

        public static string MessageCaption_RemoveDataView
        {
            get
            {
                return ResourceManager.GetString("MessageCaption_RemoveDataView", resourceCulture);
            }
        }

        public static string MessageCaption_ReportDataRequired
        {
            get
            {
                return ResourceManager.GetString("MessageCaption_ReportDataRequired", resourceCulture);
            }
        }

        public static string MessageCaption_ReportInvalidColumns
        {
            get
            {
                return ResourceManager.GetString("MessageCaption_ReportInvalidColumns", resourceCulture);
            }
        }

        public static string MessageCaption_SaveComplete
        {
            get
            {
                return ResourceManager.GetString("MessageCaption_SaveComplete", resourceCulture);
            }
        }

        public static string MessageDetails_CancelChangeCriteria
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_CancelChangeCriteria", resourceCulture);
            }
        }

        public static string MessageDetails_DataViewNameRequired
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_DataViewNameRequired", resourceCulture);
            }
        }

        public static string MessageDetails_FilterClearAll
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_FilterClearAll", resourceCulture);
            }
        }

        public static string MessageDetails_ModifyListConfig
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_ModifyListConfig", resourceCulture);
            }
        }

        public static string MessageDetails_NoSelection
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_NoSelection", resourceCulture);
            }
        }

        public static string MessageDetails_NoSelectionExistingReport
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_NoSelectionExistingReport", resourceCulture);
            }
        }

        public static string MessageDetails_RemoveDataView
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_RemoveDataView", resourceCulture);
            }
        }

        public static string MessageDetails_ReportColumnsRequired
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_ReportColumnsRequired", resourceCulture);
            }
        }

        public static string MessageDetails_ReportMaxColumns
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_ReportMaxColumns", resourceCulture);
            }
        }

        public static string MessageDetails_ReportMinimumColumnWidth
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_ReportMinimumColumnWidth", resourceCulture);
            }
        }

        public static string MessageDetails_SettingsSaved
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_SettingsSaved", resourceCulture);
            }
        }

        public static string MessageDetails_ShareSelectLocation
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_ShareSelectLocation", resourceCulture);
            }
        }

        public static string MessageDetails_ShareSelectProject
        {
            get
            {
                return ResourceManager.GetString("MessageDetails_ShareSelectProject", resourceCulture);
            }
        }

        public static string MessageOperationLimit
        {
            get
            {
                return ResourceManager.GetString("MessageOperationLimit", resourceCulture);
            }
        }

        public static string MessagePleaseWait
        {
            get
            {
                return ResourceManager.GetString("MessagePleaseWait", resourceCulture);
            }
        }

        public static string Messages
        {
            get
            {
                return ResourceManager.GetString("Messages", resourceCulture);
            }
        }

        public static string MessageSubjectScheduledReportDeleted
        {
            get
            {
                return ResourceManager.GetString("MessageSubjectScheduledReportDeleted", resourceCulture);
            }
        }

        public static string MicrosoftWindowsExtension
        {
            get
            {
                return ResourceManager.GetString("MicrosoftWindowsExtension", resourceCulture);
            }
        }

        public static string MissingFieldsLabel
        {
            get
            {
                return ResourceManager.GetString("MissingFieldsLabel", resourceCulture);
            }
        }

        public static string Mobile
        {
            get
            {
                return ResourceManager.GetString("Mobile", resourceCulture);
            }
        }

        public static string MobileApps
        {
            get
            {
                return ResourceManager.GetString("MobileApps", resourceCulture);
            }
        }

        public static string MobileFooter
        {
            get
            {
                return ResourceManager.GetString("MobileFooter", resourceCulture);
            }
        }

        public static string MobilePart1V1
        {
            get
            {
                return ResourceManager.GetString("MobilePart1V1", resourceCulture);
            }
        }

        public static string MobileRegistrationWarning
        {
            get
            {
                return ResourceManager.GetString("MobileRegistrationWarning", resourceCulture);
            }
        }

        public static string More
        {
            get
            {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }

        public static string MoreApplications
        {
            get
            {
                return ResourceManager.GetString("MoreApplications", resourceCulture);
            }
        }

        public static string MoreDetails
        {
            get
            {
                return ResourceManager.GetString("MoreDetails", resourceCulture);
            }
        }

        public static string MoreThan100
        {
            get
            {
                return ResourceManager.GetString("MoreThan100", resourceCulture);
            }
        }

        public static string Msg_CopyCommunication_Caption
        {
            get
            {
                return ResourceManager.GetString("Msg_CopyCommunication_Caption", resourceCulture);
            }
        }

        public static string Msg_CopyToCommunicationsComplete
        {
            get
            {
                return ResourceManager.GetString("Msg_CopyToCommunicationsComplete", resourceCulture);
            }
        }

        public static string Msg_GroupInheritChangesMembers
        {
            get
            {
                return ResourceManager.GetString("Msg_GroupInheritChangesMembers", resourceCulture);
            }
        }

        public static string MulesoftOverview
        {
            get
            {
                return ResourceManager.GetString("MulesoftOverview", resourceCulture);
            }
        }

        public static string MulesoftPart1
        {
            get
            {
                return ResourceManager.GetString("MulesoftPart1", resourceCulture);
            }
        }

        public static string MulesoftTitle
        {
            get
            {
                return ResourceManager.GetString("MulesoftTitle", resourceCulture);
            }
        }

        public static string MyCameraRoll
        {
            get
            {
                return ResourceManager.GetString("MyCameraRoll", resourceCulture);
            }
        }

        public static string MyCompanyIsNotListed
        {
            get
            {
                return ResourceManager.GetString("MyCompanyIsNotListed", resourceCulture);
            }
        }

        public static string MyFeed
        {
            get
            {
                return ResourceManager.GetString("MyFeed", resourceCulture);
            }
        }

        public static string Name
        {
            get
            {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NameOnCard
        {
            get
            {
                return ResourceManager.GetString("NameOnCard", resourceCulture);
            }
        }

        public static string NavigateAllProject
        {
            get
            {
                return ResourceManager.GetString("NavigateAllProject", resourceCulture);
            }
        }

        public static string NavigationChanges
        {
            get
            {
                return ResourceManager.GetString("NavigationChanges", resourceCulture);
            }
        }

        public static string NavigationChanges_Warning
        {
            get
            {
                return ResourceManager.GetString("NavigationChanges_Warning", resourceCulture);
            }
        }

        public static string NavigationSelfLink
        {
            get
            {
                return ResourceManager.GetString("NavigationSelfLink", resourceCulture);
            }
        }

        public static string NavigationTargetLabel
        {
            get
            {
                return ResourceManager.GetString("NavigationTargetLabel", resourceCulture);
            }
        }

        public static string NavigationTargetNotFound_Warning
        {
            get
            {
                return ResourceManager.GetString("NavigationTargetNotFound_Warning", resourceCulture);
            }
        }

        public static string NavigationTargetNotRenderedLabel
        {
            get
            {
                return ResourceManager.GetString("NavigationTargetNotRenderedLabel", resourceCulture);
            }
        }

        public static string NetworkUnavailableCaption
        {
            get
            {
                return ResourceManager.GetString("NetworkUnavailableCaption", resourceCulture);
            }
        }

        public static string NetworkUnavailableDetail
        {
            get
            {
                return ResourceManager.GetString("NetworkUnavailableDetail", resourceCulture);
            }
        }

        public static string New
        {
            get
            {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        public static string NewestComment
        {
            get
            {
                return ResourceManager.GetString("NewestComment", resourceCulture);
            }
        }

        public static string NewExperience_FileManager_Slide1Content
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FileManager_Slide1Content", resourceCulture);
            }
        }

        public static string NewExperience_FileManager_Slide1Header
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FileManager_Slide1Header", resourceCulture);
            }
        }

        public static string NewExperience_FileManager_Slide2Content
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FileManager_Slide2Content", resourceCulture);
            }
        }

        public static string NewExperience_FileManager_Slide2Header
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FileManager_Slide2Header", resourceCulture);
            }
        }

        public static string NewExperience_FileManager_WelcomeHeader
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FileManager_WelcomeHeader", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide1Content
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide1Content", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide1Header
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide1Header", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide2Content
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide2Content", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide2Header
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide2Header", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide3Content
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide3Content", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide3Header
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide3Header", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide4Content
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide4Content", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide4Header
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide4Header", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide5Content
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide5Content", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide5Header
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide5Header", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide6Content
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide6Content", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_Slide6Header
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_Slide6Header", resourceCulture);
            }
        }

        public static string NewExperience_FirstLogin_WelcomeHeader
        {
            get
            {
                return ResourceManager.GetString("NewExperience_FirstLogin_WelcomeHeader", resourceCulture);
            }
        }
    }
}
