/*
 * Account association states; Unknown is 0, so an unset value reads Unknown.
 */
namespace alnevan.galnelio.account;

public enum AccountType
{
    Unknown = 0,
    Associated = 1,
    Unassociated = 2,
}
