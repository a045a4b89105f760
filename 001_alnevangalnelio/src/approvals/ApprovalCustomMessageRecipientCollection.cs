/*
 * Typed collection of custom message recipients: the base PropertiedCollection stores the entries
 * and calls createRecipient to wrap each item's PropertyCollection as an
 * ApprovalCustomMessageRecipient.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
  public class ApprovalCustomMessageRecipientCollection : PropertiedCollection<ApprovalCustomMessageRecipient>
  {
    /// <summary>
    /// New collections always get the fixed name ApprovalCustomMessageRecipients.
    /// </summary>
    public ApprovalCustomMessageRecipientCollection( string name ) : base( "ApprovalCustomMessageRecipients",
      createRecipient )
    {
    }

    public ApprovalCustomMessageRecipientCollection( PropertyCollection properties ) : base( properties,
      createRecipient )
    {
    }

    private static ApprovalCustomMessageRecipient createRecipient( PropertyCollection properties )
    {
      return new ApprovalCustomMessageRecipient( properties );
    }

    private static class Names
    {
      public const string Approvals = "ApprovalCustomMessageRecipients";
    }
  }
}
