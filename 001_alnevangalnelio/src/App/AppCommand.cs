namespace alnevan.galnelio.app;

/// <summary>
/// Specifies the commands that can be used on the Application Service.
/// </summary>
public enum AppCommand
{
    /// <summary>
    /// Gets the application and app settings definitions for the current domain.
    /// </summary>
    GetApplicationEntityDefs,
    /// <summary>
    /// Gets the domain applications for the current domain.
    /// </summary>
    GetDomainApps,
    /// <summary>
    /// Gets the application and app settings definitions for the current domain.
    /// </summary>
    GetDomainAppsInfo,
    /// <summary>
    /// Gets the enabled apps for the current domain.
    /// </summary>
    GetEnabledApps,
    /// <summary>
    /// Gets the user recent app groups for the current domain.
    /// </summary>
    GetRecentAppGroups,
    /// <summary>
    /// Gets the reportable apps for the current domain.
    /// </summary>
    GetReportableApps,
    /// <summary>
    /// Partition app visibility is also set by SetPartitionAppListVisibility. Because members take
    /// implicit values, adding one here shifts every member after it.
    /// </summary>
    GetDomainAppLists,
    SetPartitionAppVisibility,
    /// <summary>
    /// Gets the configuration of all apps for the current domain.
    /// </summary>
    GetAppConfigurations,
    /// <summary>
    /// Gets configurable apps.
    /// </summary>
    GetConfigurableApps,
    /// <summary>
    /// Gets shareable apps.
    /// </summary>
    GetShareableApps,
    /// <summary>
    /// Gets the configuration of a single app
    /// </summary>
    GetAppInfo,
    /// <summary>
    /// Gets all group configurations
    /// </summary>
    GetAppGroupInfo,
    /// <summary>
    /// Installs apps.
    /// </summary>
    InstallApps,
    /// <summary>
    /// Upgrades apps.
    /// </summary>
    UpgradeApps,
    /// <summary>
    /// Upgrades an app.
    /// </summary>
    UpgradeApp,
    /// <summary>
    /// Saves the recent app groups.
    /// </summary>
    SaveRecentAppGroups,
    /// <summary>
    /// Retrieves an app definition based on the domain being accessed
    /// </summary>
    GetCompiledAppDef,
    /// <summary>
    /// Retrieves the compilation result of all the scripts of an app.
    /// </summary>
    GetCompiledScripts,
    /// <summary>
    /// Opens  an a app by app name
    /// </summary>
    Open,
    /// <summary>
    /// Runs a scenario from an app.
    /// </summary>
    RunScenario,
    /// <summary>
    /// Sets what apps hosted in a domain are visible to its partitions.
    /// </summary>
    SetPartitionAppListVisibility,
    /// <summary>
    /// Gets a list of data selectors enumerated (??)
    /// </summary>
    GetDataSelectors,
}
