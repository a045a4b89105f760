/*
 * Names the XML elements for password policy data: a singular and a plural record name, plus
 * fields for minimum length, required counts of each character class, expiration, reuse of earlier
 * passwords and failed-login lockout.
 */
namespace alnevan.galnelio.account;

public static class PasswordSettingDataXml
{
    public const string PasswordSettingData = @"PasswordSettingData";
    public const string PasswordSettingDatas = @"PasswordSettingDatas";
    /// <summary>
    /// Each value equals its member name.
    /// </summary>
    public const string MinLength = @"MinLength";
    public const string UpperCaseCount = @"UpperCaseCount";
    public const string LowerCaseCount = @"LowerCaseCount";
    public const string NumCount = @"NumCount";
    public const string SpecCount = @"SpecCount";
    public const string PasswordExpirationEnabled = @"PasswordExpirationEnabled";
    public const string ExpirationDays = @"ExpirationDays";
    public const string NonRepeatPasswordCount = @"NonRepeatPasswordCount";
    public const string FailedLoginLockoutEnabled = @"FailedLoginLockoutEnabled";
    public const string FailedLoginLockoutAttemptCount = @"FailedLoginLockoutAttemptCount";
    public const string FailedLoginLockoutMinutes = @"FailedLoginLockoutMinutes";
}
