/*
 * Lists the keys for environment settings as an enum with implicit values, from
 * IsAgencySecurityEnabled at 0 up to ImportTransactionPerItemByDomainKey at 28.
 */
namespace alnevan.galnelio.environment
{
    #region EnvironmentSettingKey

    /// <summary>
    /// Enumerates the setting keys available 
    /// for use in <see cref="alnevan.galnelio.environment.EnvironmentServiceCommandList.GetEnvironmentSettings()"> 
    /// EnvironmentService Commands
    /// </see>
    /// </summary>
    public enum EnvironmentSettingKey
    {
        /// <summary>
        /// Values follow member order, so inserting a key mid-list shifts every later number, and
        /// any stored or sent number would then point at a different key; adding at the end keeps
        /// the existing numbers.
        /// </summary>
        IsAgencySecurityEnabled, 
        AlternateAuthenticationEnvironments,
        EnableDocumentTasks, 
        DisableBluebeamDomainKeys, 
        IsIndividualShareEnabledByDomainKey, 
        IsAppListGroupsEnabledByDomainKey,
        IsItemsApplyAcrossSelectionByDomainKey,
        IsAppLauncherDefaultAllAppsEnabledByDomainKey,
        DocumentViewerSupportWhitelist,
        EnableWBSByParentQueryDomainKeys, 
        DataFunctionTrimmingDisabled,
        AnalyticsBetaEnabledDomains,
        PermissionExplorerRowLimitsByDomainKey,
        EnablePayRequestResequencingByDomainKey,
        EnableCostItemStatusConfigurationByDomainKey,
        ShowPreReleaseReports,
        MaxReportPartitions,
        WPFDisabledByDefault,
        WPFEnabledByDomainKey,
        SFTPEnabledByDomainKey,
        CrashLogWhitelist,
        CrashLogAndroidKey,
        CrashLogIosKey,
        IsAriaEnabledByDomainKey,
        MaxFileSizeLimitGB,
        CsvImportBatchSize,
        DrawingsFolderEnabledByDomainKey,
        DataTableEnabledByDomainKey,
        /// <summary>
        /// The trailing comma is allowed, so a new member can be appended after this line.
        /// </summary>
        ImportTransactionPerItemByDomainKey,
    }

    #endregion EnvironmentSettingKey
}
