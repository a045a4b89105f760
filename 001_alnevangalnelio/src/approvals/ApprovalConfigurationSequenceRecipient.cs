/*
 * Describes one recipient in an approval sequence through typed getters and chainable setters over
 * the inherited Properties store. Each getter reads the same key name its setter writes. IsActive
 * defaults to true and Id to 0 when unset, while DomainId, PartitionId, ApprovalId and SequenceId
 * are read with Properties.Long and have no fallback. RoleType is stored as a string and parsed
 * into ApprovalRoleType on read, falling back to ApprovalRoleType.Name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
  public class ApprovalConfigurationSequenceRecipient : Propertied
  {
    public bool IsActive()
    {
      return Properties.BoolOrDefault( "IsActive", true ).Value;
    }

    public ApprovalConfigurationSequenceRecipient IsActive( bool isActive )
    {
      Properties.Bool( "IsActive", isActive );
      return this;
    }

    /// <summary>
    /// Returns 0 when Id was never set, unlike DomainId below, which has no fallback.
    /// </summary>
    public long Id()
    {
      return Properties.LongOrDefault( "Id", 0 ).Value;
    }

    public ApprovalConfigurationSequenceRecipient Id( long id )
    {
      Properties.Long( "Id", id );
      return this;
    }
    
    public long DomainId()
    {
      return Properties.Long( "DomainId" );
    }

    public ApprovalConfigurationSequenceRecipient DomainId( long domainId )
    {
      Properties.Long( "DomainId", domainId );
      return this;
    }
    
    public long PartitionId()
    {
      return Properties.Long( "PartitionId" );
    }

    public ApprovalConfigurationSequenceRecipient PartitionId( long partitionId )
    {
      Properties.Long( "PartitionId", partitionId );
      return this;
    }

    public long ApprovalId()
    {
      return Properties.Long( "ApprovalId" );
    }

    public ApprovalConfigurationSequenceRecipient ApprovalId( long approvalId )
    {
      Properties.Long( "ApprovalId", approvalId );
      return this;
    }
    
    public long SequenceId()
    {
      return Properties.Long( "SequenceId" );
    }

    public ApprovalConfigurationSequenceRecipient SequenceId( long sequenceId )
    {
      Properties.Long( "SequenceId", sequenceId );
      return this;
    }
    
    public ApprovalRoleType RoleType()
    {
      return Properties.EnumOrDefault<ApprovalRoleType>( "RoleType", ApprovalRoleType.Name );
    }

    /// <summary>
    /// Stores the raw text; the enum conversion happens only in the RoleType getter.
    /// </summary>
    public ApprovalConfigurationSequenceRecipient RoleType( string roleType )
    {
      Properties.String( "RoleType", roleType );
      return this;
    }
    
    public string Role()
    {
      return Properties.String( "Role" );
    }

    public ApprovalConfigurationSequenceRecipient Role( string role )
    {
      Properties.String( "Role", role );
      return this;
    }

    public ApprovalConfigurationSequenceRecipient() : base( "ApprovalConfigurationSequenceRecipient" )
    {
    }

    /// <summary>
    /// ApprovalConfigurationSequenceRecipientCollection's factory builds items this way over each
    /// stored property collection.
    /// </summary>
    public ApprovalConfigurationSequenceRecipient(PropertyCollection properties ) : base( properties )
    {
    }
  }
}
