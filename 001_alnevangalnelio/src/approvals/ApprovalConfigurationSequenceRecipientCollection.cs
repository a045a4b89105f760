/*
 * Typed collection of sequence recipients: the base PropertiedCollection stores the entries and
 * calls createRecipient to wrap each item's PropertyCollection as an
 * ApprovalConfigurationSequenceRecipient. ApprovalConfigurationRole builds one over its
 * SequenceRecipients child.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
  public class ApprovalConfigurationSequenceRecipientCollection : PropertiedCollection<ApprovalConfigurationSequenceRecipient>
  {
    /// <summary>
    /// New collections always get the fixed name ApprovalRecipients.
    /// </summary>
    public ApprovalConfigurationSequenceRecipientCollection( string name ) : base( "ApprovalRecipients", createRecipient )
    {
    }

    public ApprovalConfigurationSequenceRecipientCollection( PropertyCollection properties ) : base( properties, createRecipient )
    {
    }

    private static ApprovalConfigurationSequenceRecipient createRecipient( PropertyCollection properties )
    {
      return new ApprovalConfigurationSequenceRecipient( properties );
    }

    private static class Names
    {
      public const string Approvals = "ApprovalRecipients";
    }
  }
}
