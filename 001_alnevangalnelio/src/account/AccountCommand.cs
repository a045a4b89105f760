namespace alnevan.galnelio.account;

/// <summary>
/// Values are given explicitly, so the wire numbers stay fixed even if members are reordered. None
/// is 0 and is the default of an unset command.
/// </summary>
public enum AccountCommand
{
    /// <summary> 
    /// Account data command is currently not specified. 
    /// </summary>
    None = 0x0000,
    /// <summary> 
    /// Change Account Password 
    /// </summary>
    ChangeAccountPassword = 0x0001,
    /// <summary> 
    /// Get password policy rules
    /// </summary>
    GetPasswordPolicy = 0x0002,
    /// <summary> 
    /// Change WebDav SSO Password 
    /// </summary>
    ChangeWebDavSSOPassword = 0x0003,
    /// <summary> 
    /// Is Account SSO Enabled 
    /// </summary>
    IsAccountSSOEnabled = 0x0004
}
