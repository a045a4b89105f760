namespace alnevan.galnelio.account;

/// <summary> 
/// Available commands for use in the AccountData operation.
/// </summary>
public enum AccountDataCommand
{
    /// <summary> 
    /// Retrieve the account preference data for a given account (all keys). 
    /// </summary>
    GetAccountPreferenceData,
    /// <summary> 
    /// Retrieve the account preference data for a given account, by key. 
    /// </summary>
    GetAccountPreferenceDataByKey,
    /// <summary> 
    /// Retrieves the account preferences for showing or hiding the view/apps in right flyout from global search 
    /// </summary>
    GetActionFlyoutPreferenceData,
    /// <summary> 
    /// Updates the account preference data for a given account (all keys). The Data Values are first deleted, then the data values in the input parameters are inserted. Input data must wrap all data within an AccountDatas node. 
    /// </summary>
    ReplaceAccountPreferenceData,
    /// <summary> 
    /// Updates the account preference data for a given account, by key. The specified Data Values are first deleted, then the data values in the input parameters are inserted. Input data must wrap all data within an AccountDatas node. 
    /// </summary>
    ReplaceAccountPreferenceDataByKey,
    /// <summary> 
    /// Updates the account preferences for showing or hiding the view/apps in right flyout from global search
    /// </summary>
    ReplaceActionFlyoutPreferenceDataByKey
}
