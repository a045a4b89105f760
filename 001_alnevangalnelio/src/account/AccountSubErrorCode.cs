/*
 * Sub-codes for account errors: 1 means password change required, 2 means expired.
 */
namespace alnevan.galnelio.account;

public static class AccountSubErrorCode
{
    public const int PasswordChangeRequired = 1;
    public const int PasswordExpired = 2;
}
