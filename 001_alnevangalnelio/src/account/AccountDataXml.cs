#pragma warning disable CA1707

using System.CodeDom;
using System.Security.Principal;

namespace alnevan.galnelio.account;

/// <summary>
/// Element and attribute names for account preference XML. The Replace commands expect the data
/// wrapped in an AccountDatas element.
/// </summary>
public static class AccountDataXml
{
    public const string AccountData = @"AccountData";
    public const string AccountDatas = @"AccountDatas";
    public const string AccountPreferences = @"AccountPreferences";
    public const string AccountId = @"AccountId";
    public const string AppName = @"AppName";
    public const string DataItem = @"DataItem";
    public const string DataType = @"DataType";
    public const string Key = @"Key";
    public const string DisplayProjectNumber = @"DisplayProjectNumber";
    public const string AccountSettingsPreference = @"AccountSettingsPreference";
    public const string Name = @"Name";
    /// <summary>
    /// The stored keys keep an underscore after UserPref, although the member names have none.
    /// </summary>
    public const string UserPrefApproveContactRequests = @"UserPref_ApproveContactRequests";
    public const string UserPrefImportInboundEmail = @"UserPref_ImportInboundEmail";
    public const string UserPrefSendCopiesOfMessageToEmail = @"UserPref_SendCopiesOfMessageToEmail";
    public const string UserPrefTimeZoneId = @"UserPref_TimeZoneId";
    public const string UserPrefCultureCode = @"UserPref_CultureCode";
    public const string UserPrefFormattingCultureCode = @"UserPref_FormattingCultureCode";
    /// <summary>
    /// A data item carries its value in one of these typed fields, chosen by its DataType.
    /// </summary>
    public const string ValueBoolean = @"ValueBoolean";
    public const string ValueInt = @"ValueInt";
    public const string ValueString = @"ValueString";
    public const string ValueXml = @"ValueXml";

    public const string PlanGridApiKey = @"PlanGridApiKey";
    /// <summary>
    /// The stored key uses upper case API, although the member name does not.
    /// </summary>
    public const string FieldWireApiKey = @"FieldWireAPIKey";
    public const string ShowAccountDetailsInWindow = @"ShowAccountDetailsInWindow";
    public const string EnableGoogleDriveUploads = @"EnableGoogleDriveUploads";
    public const string DisableDetailViewPagination = @"DisableDetailViewPagination";

    /// <summary>
    /// Specified for when user preference for Notifications will be sent immediately
    /// </summary>
    public const string SendEmailsImmediately = @"SendEmailsImmediately";

    /// <summary>
    /// Specified for when user preference for Notifications will be sent summary
    /// </summary>
    public const string SendEmailsSummary = @"SendEmailsSummary";

    /// <summary>
    /// Supported frequency in terms of daily or weekly
    /// </summary>
    public const string SummaryEmailFrequency = @"SummaryEmailFrequency";

    /// <summary>
    /// When user preferences is set to weekly, this is the DoW
    /// </summary>
    public const string SummaryEmailDay = @"SummaryEmailDay";

    /// <summary>
    /// Stored in GMT or UTC
    /// </summary>
    public const string SummaryEmailDayUtc = @"SummaryEmailDayUtc";

    /// <summary>
    /// Stored in GMT or UTC
    /// </summary>
    public const string SummaryEmailTimeUtc = @"SummaryEmailTimeUtc";

    /// <summary>
    /// When user preferences is set to send summary email, should send summary when no new message or open tasks
    /// </summary>
    public const string SendSummaryWhenNoNewMessageOrOpenTasks = @"SendSummaryWhenNoNewMessageOrOpenTasks";

    public const string EnableAppBuilder = @"EnableAppBuilder";
    public const string AppBuilderUser = @"AppBuilderUser";
    public const string AppBuilderPassword = @"AppBuilderPassword";
}
