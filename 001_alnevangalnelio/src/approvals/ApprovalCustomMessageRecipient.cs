/*
 * Describes one recipient of a custom approval message through typed getters and chainable setters
 * over the inherited Properties store. IsActive defaults to true, Id to 0 and RoleType to
 * ApprovalRoleType.Name when unset, while DomainId, PartitionId and ApprovalId are read with
 * Properties.Long and have no fallback. RoleType is written as a string and parsed into the enum
 * only when it is read.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
  public class ApprovalCustomMessageRecipient : Propertied
  {
    public bool IsActive()
    {
      return Properties.BoolOrDefault( "IsActive", true ).Value;
    }

    public ApprovalCustomMessageRecipient IsActive( bool isActive )
    {
      Properties.Bool( "IsActive", isActive );
      return this;
    }

    /// <summary>
    /// Returns 0 when Id was never set; the other id getters here have no such fallback.
    /// </summary>
    public long Id()
    {
      return Properties.LongOrDefault( "Id", 0 ).Value;
    }

    public ApprovalCustomMessageRecipient Id( long id )
    {
      Properties.Long( "Id", id );
      return this;
    }

    public long DomainId()
    {
      return Properties.Long( "DomainId" );
    }

    public ApprovalCustomMessageRecipient DomainId( long domainId )
    {
      Properties.Long( "DomainId", domainId );
      return this;
    }

    public long PartitionId()
    {
      return Properties.Long( "PartitionId" );
    }

    public ApprovalCustomMessageRecipient PartitionId( long partitionId )
    {
      Properties.Long( "PartitionId", partitionId );
      return this;
    }

    public long ApprovalId()
    {
      return Properties.Long( "ApprovalId" );
    }

    public ApprovalCustomMessageRecipient ApprovalId( long approvalId )
    {
      Properties.Long( "ApprovalId", approvalId );
      return this;
    }

    public ApprovalRoleType RoleType()
    {
      return Properties.EnumOrDefault<ApprovalRoleType>( "RoleType", ApprovalRoleType.Name );
    }

    public ApprovalCustomMessageRecipient RoleType( string roleType )
    {
      Properties.String( "RoleType", roleType );
      return this;
    }

    public string Role()
    {
      return Properties.String( "Role" );
    }

    public ApprovalCustomMessageRecipient Role( string role )
    {
      Properties.String( "Role", role );
      return this;
    }

    /// <summary>
    /// Starts an empty recipient whose store is named ApprovalCustomMessageRecipient.
    /// </summary>
    public ApprovalCustomMessageRecipient() : base( "ApprovalCustomMessageRecipient" )
    {
    }

    /// <summary>
    /// ApprovalCustomMessageRecipientCollection's factory creates items this way over each stored
    /// property collection.
    /// </summary>
    public ApprovalCustomMessageRecipient( PropertyCollection properties ) : base( properties )
    {
    }
  }
}
