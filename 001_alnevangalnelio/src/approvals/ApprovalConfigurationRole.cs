/*
 * Holds one role entry of an approval configuration as typed accessors over the inherited
 * Properties store, plus an optional nested list of sequence recipients. Each getter reads a named
 * key, and each setter writes the same key and returns this so that setters can be chained.
 * Recipients live in a child property collection under the key SequenceRecipients. Adding a
 * recipient creates that child lazily, and onPropertiesSet rebuilds the wrapper from the child
 * when it is already present. The three ObservableCollection properties sit beside the store and
 * are never read or written through Properties.
 */
using System;
using System.Collections.ObjectModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
  public class ApprovalConfigurationRole : Propertied
  {
    /// <summary>
    /// Wrapper over the SequenceRecipients child collection; it stays null until a recipient is
    /// added or onPropertiesSet finds that child.
    /// </summary>
    private ApprovalConfigurationSequenceRecipientCollection _recipients;
    
    /// <summary>
    /// Defaults to true when IsActive has never been set, so a freshly built role counts as active.
    /// </summary>
    public bool IsActive()
    {
      return Properties.BoolOrDefault( "IsActive", true ).Value;
    }

    public ApprovalConfigurationRole IsActive( bool isActive )
    {
      Properties.Bool( "IsActive", isActive );
      return this;
    }

    public long Id()
    {
      return Properties.Long( "Id" );
    }

    public ApprovalConfigurationRole Id( long id )
    {
      Properties.Long( "Id", id );
      return this;
    }
    
    public long DomainId()
    {
      return Properties.Long( "DomainId" );
    }

    public ApprovalConfigurationRole DomainId( long domainId )
    {
      Properties.Long( "DomainId", domainId );
      return this;
    }
    
    public long PartitionId()
    {
      return Properties.Long( "PartitionId" );
    }

    public ApprovalConfigurationRole PartitionId( long partitionId )
    {
      Properties.Long( "PartitionId", partitionId );
      return this;
    }

    public long ApprovalId()
    {
      return Properties.Long( "ApprovalId" );
    }

    public ApprovalConfigurationRole ApprovalId( long approvalId )
    {
      Properties.Long( "ApprovalId", approvalId );
      return this;
    }
    
    /// <summary>
    /// When the RoleType key is absent, the getter yields ApprovalRoleType.Name.
    /// </summary>
    public ApprovalRoleType RoleType()
    {
      return Properties.EnumOrDefault<ApprovalRoleType>( "RoleType", ApprovalRoleType.Name );
    }

    /// <summary>
    /// Stores the text exactly as given; it is converted to ApprovalRoleType only when the getter
    /// reads it.
    /// </summary>
    public ApprovalConfigurationRole RoleType( string roleType )
    {
      Properties.String( "RoleType", roleType );
      return this;
    }
    
    public string Role()
    {
      return Properties.String( "Role" );
    }

    public ApprovalConfigurationRole Role( string role )
    {
      Properties.String( "Role", role );
      return this;
    }

    
    public string Name()
    {
      return Properties.String( "Name" );
    }

    public ApprovalConfigurationRole Name( string name )
    {
      Properties.String( "Name", name );
      return this;
    }
    

    /// <summary>
    /// Yields 0 rather than null when Limit was never set; Threshold below follows the same rule.
    /// </summary>
    public decimal? Limit()
    {
      return Properties.DecimalOrDefault("Limit", 0);
    }
    
    public ApprovalConfigurationRole Limit( decimal approvalLimit )
    {
      Properties.Decimal( "Limit", approvalLimit );
      return this;
    }

    public decimal? Threshold()
    {
      return Properties.DecimalOrDefault("Threshold", 0);
    }

    public ApprovalConfigurationRole Threshold(decimal threshold)
    {
      Properties.Decimal("Threshold", threshold);
      return this;
    }

    /// <summary>
    /// Defaults to false when IsUnlimited was never set.
    /// </summary>
    public bool IsUnlimited()
    {
      return Properties.BoolOrDefault( "IsUnlimited", false ).Value;
    } 
    
    public ApprovalConfigurationRole IsUnlimited( bool isUnlimited )
    {
      Properties.Bool( "IsUnlimited", isUnlimited );
      return this;
    }

    public int Number()
    {
      return Properties.Int( "Number" );
    }

    public ApprovalConfigurationRole Number(int order)
    {
      Properties.Int( "Number", order );
      return this;
    }

    /// <summary>
    /// Unlike the other flags, this one has no fallback: it returns null when SendReminders is
    /// unset, so callers can tell "not configured" apart from false.
    /// </summary>
    public bool? SendReminders()
    {
      return Properties.BoolOrDefault("SendReminders", null);
    }

    public ApprovalConfigurationRole SendReminders( bool? isEnabled )
    {
      Properties.Bool( "SendReminders", isEnabled );
      return this;
    }
    
    /// <summary>
    /// Returns null when no value was stored; RepeatReminderDays below behaves the same way.
    /// </summary>
    public int? InitialReminderDays()
    {
      return Properties.IntOrDefault("InitialReminderDays", null);
    }

    public ApprovalConfigurationRole InitialReminderDays( long? days )
    {
      Properties.Long( "InitialReminderDays", days );
      return this;
    }
    
    public int? RepeatReminderDays()
    {
      return Properties.IntOrDefault("RepeatReminderDays", null);
    }

    public ApprovalConfigurationRole RepeatReminderDays( long? days )
    {
      Properties.Long( "RepeatReminderDays", days );
      return this;
    }
    
    /// <summary>
    /// Falls back to ApprovalTaskCompletionMode.All when unset; as with RoleType, the setter takes
    /// the raw string.
    /// </summary>
    public ApprovalTaskCompletionMode TaskCompletionMode()
    {
      return Properties.EnumOrDefault<ApprovalTaskCompletionMode>("TaskCompletionMode", ApprovalTaskCompletionMode.All );
    }

    public ApprovalConfigurationRole TaskCompletionMode(string mode)
    {
      Properties.String("TaskCompletionMode", mode);
      return this;
    }
    
    /// <summary>
    /// Defaults to 1 when the key is absent.
    /// </summary>
    public int MinimumApprovalsRequired()
    {
      return Properties.IntOrDefault("MinimumApprovalsRequired", 1).Value;
    }

    public ApprovalConfigurationRole MinimumApprovalsRequired( int minApprovalsRequired )
    {
      Properties.Int( "MinimumApprovalsRequired", minApprovalsRequired );
      return this;
    }
    
    /// <summary>
    /// Returns the shared empty ordered list while no recipient collection exists, so callers can
    /// enumerate without a null check.
    /// </summary>
    public IOrdered<ApprovalConfigurationSequenceRecipient> ApprovalConfigurationSequenceRecipients()
    {
      return _recipients ?? OrderedHelper<ApprovalConfigurationSequenceRecipient>.Empty;
    }

    /// <summary>
    /// Creates the child collection on first use and then appends the recipient.
    /// </summary>
    public ApprovalConfigurationRole ApprovalConfigurationSequenceRecipient(ApprovalConfigurationSequenceRecipient approvalConfigurationSequenceRecipient)
    {
      createApprovalConfigurationSequenceRecipients();
      _recipients.Add(approvalConfigurationSequenceRecipient);
      return this;
    }

    private void createApprovalConfigurationSequenceRecipients()
    {
      if (_recipients == null)
      {
        // Uses the same SequenceRecipients key that onPropertiesSet looks up, so recipients added
        // here are kept inside the role's own property store.
        _recipients = new ApprovalConfigurationSequenceRecipientCollection(Properties.New(Names.SequenceRecipients));
      }
    }

    public ApprovalConfigurationRole RemoveApprovalConfigurationSequenceRecipient(
      ApprovalConfigurationSequenceRecipient approvalConfigurationSequenceRecipient)
    {
      _recipients.Remove(approvalConfigurationSequenceRecipient);
      return this;
    }

    /// <summary>
    /// These three lists are plain in-memory collections created for each instance and are
    /// independent of Properties.
    /// </summary>
    public ObservableCollection<Object> AllApprovalRecipients { get; } = new ObservableCollection<object>();
    public ObservableCollection<Object> AvailableApprovalRecipients { get; } = new ObservableCollection<object>();
    public ObservableCollection<Object> SelectedApprovalRecipients { get; } = new ObservableCollection<object>();
    
    public ApprovalConfigurationRole() : base( "ApprovalConfigurationRole" )
    {
    }

    /// <summary>
    /// ApprovalConfigurationRoleCollection's factory creates roles this way, wrapping each stored
    /// item's property collection.
    /// </summary>
    public ApprovalConfigurationRole(PropertyCollection properties ) : base( properties )
    {
    }

    /// <summary>
    /// Runs the base hook first, then rewraps the SequenceRecipients child if the store has one.
    /// When it has none, _recipients keeps whatever value it already had.
    /// </summary>
    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      var recipients = Properties.Properties( Names.SequenceRecipients );
      if( recipients != null )
      {
        _recipients = new ApprovalConfigurationSequenceRecipientCollection( recipients );
      }
    }

    private static class Names
    {
      public const string SequenceRecipients = "SequenceRecipients";
    }
  }
}
