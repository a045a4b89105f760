/*
 * Contact commands numbered 0 to 4 by implicit increment.
 */
namespace alnevan.galnelio.contact
{
  public enum ContactCommand
  {
    GetCurrentDomainContacts = 0,
    LoggedUserContact,//1
    ResolveContactsByEmailAddress,//2
    AddContact,//3
    AddContactFromCommunity//4
  }
}
