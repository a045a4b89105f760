/*
 * Represents one approval definition. Its flags, paths and ids are typed accessors over the
 * inherited Properties store, and its conditional approvals are kept in a child collection under
 * the key ConditionalApprovals. Adding a conditional approval creates that child lazily, points
 * the item back at this ApprovalInfo and re-picks the default. onPropertiesSet rebuilds the
 * wrapper from loaded properties and restores the same back-references. Both constructors create a
 * default ConditionalApprovalInfo marked IsDefault, but it joins the collection only when
 * AddDefaultConditionalApproval is called.
 */
using System;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
  public class ApprovalInfo : Propertied
  {
    /// <summary>
    /// Starts as a standalone item built by the constructors; setDefaultConditionalApproval may
    /// replace it with the first default-marked item in the collection.
    /// </summary>
    private ConditionalApprovalInfo _defaultConditionalApprovalInfo;
    /// <summary>
    /// Null until a conditional approval is added or onPropertiesSet finds the ConditionalApprovals
    /// child.
    /// </summary>
    private ConditionalApprovalInfoCollection _conditionalApprovalInfos;

    /// <summary>
    /// Five hours as a TimeSpan. Because it is static and internal, one value is shared by every
    /// instance and is visible across the assembly.
    /// </summary>
    internal static TimeSpan _defaultReminderSendTime = TimeSpan.FromHours( 5 );
    
    public string AppLabel()
    {
      return Properties.String( "AppLabel" );
    }

    public ApprovalInfo AppLabel( string appLabel )
    {
      Properties.String( "AppLabel", appLabel );
      return this;
    }

    public string Label()
    {
      return Properties.String( "Label" );
    }

    public ApprovalInfo Label( string label )
    {
      Properties.String( "Label", label );
      return this;
    }

    public string AmountPath()
    {
      return Properties.String( "AmountPath" );
    }

    public ApprovalInfo AmountPath( string amountPath )
    {
      Properties.String( "AmountPath", amountPath );
      return this;
    }
    
    public bool UseAmounts()
    {
      return Properties.BoolOrDefault( "UseAmounts", false ).GetValueOrDefault();
    }

    public ApprovalInfo UseAmounts( bool useAmounts )
    {
      Properties.Bool( "UseAmounts", useAmounts );
      return this;
    }

    public bool CanUseComments()
    {
      return Properties.BoolOrDefault("CanUseComments", false).Value;
    }

    public ApprovalInfo CanUseComments( bool isEnable )
    {
      Properties.Bool( "CanUseComments", isEnable );
      return this;
    }

    public bool CanPassComments()
    {
      return Properties.BoolOrDefault( "CanPassComments", false ).Value;
    }

    public ApprovalInfo CanPassComments( bool isEnable )
    {
      Properties.Bool( "CanPassComments", isEnable );
      return this;
    }

    public bool CanUseReferences()
    {
      return Properties.BoolOrDefault( "CanUseReferences", false ).Value;
    }

    public ApprovalInfo CanUseReferences( bool isEnable )
    {
      Properties.Bool( "CanUseReferences", isEnable );
      return this;
    }

    public string ApprovalResultsPath()
    {
      return Properties.String( "ApprovalResultsPath" );
    }

    public ApprovalInfo ApprovalResultsPath( string approvalResultsPath )
    {
      Properties.String( "ApprovalResultsPath", approvalResultsPath );
      return this;
    }

    public bool IsEnable()
    {
      return Properties.BoolOrDefault( "IsEnable", false ).Value;
    }

    public ApprovalInfo IsEnable( bool isEnable )
    {
      Properties.Bool( "IsEnable", isEnable );
      return this;
    }

    public string ApprovalPath()
    {
      return Properties.String( "ApprovalPath" );
    }

    public ApprovalInfo ApprovalPath( string approvalPath )
    {
      Properties.String( "ApprovalPath", approvalPath );
      return this;
    }

    public string AppName()
    {
      return Properties.String( "AppName" );
    }

    public ApprovalInfo AppName( string appName )
    {
      Properties.String( "AppName", appName );
      return this;
    }

    /// <summary>
    /// Id and PartitionId fall back to 0 when unset, whereas DomainId is read with Properties.Long
    /// and has no fallback.
    /// </summary>
    public long Id()
    {
      return Properties.LongOrDefault( "Id", 0 ).GetValueOrDefault();
    }

    public ApprovalInfo Id( long id )
    {
      Properties.Long( "Id", id );
      return this;
    }

    public long DomainId()
    {
      return Properties.Long( "DomainId" );
    }

    public ApprovalInfo DomainId( long domainId )
    {
      Properties.Long( "DomainId", domainId );
      return this;
    }

    public long PartitionId()
    {
      return Properties.LongOrDefault( "PartitionId", 0 ).GetValueOrDefault();
    }

    public ApprovalInfo PartitionId( long partitionId )
    {
      Properties.Long( "PartitionId", partitionId );
      return this;
    }

    public bool ShowConditionalApprovals()
    {
      return Properties.BoolOrDefault( "ShowConditionalApprovals", false ).Value;
    }

    public ApprovalInfo ShowConditionalApprovals( bool show )
    {
      Properties.Bool( "ShowConditionalApprovals", show );
      return this;
    }
    
    private void createConditionalApprovals()
    {
      if( _conditionalApprovalInfos == null )
      {
        _conditionalApprovalInfos = new ConditionalApprovalInfoCollection( Properties.New( "ConditionalApprovals" ) );
      }
    }

    /// <summary>
    /// Scans in collection order and keeps the first item whose IsDefault is true. If no item is
    /// marked default, or the collection is null or empty, the field keeps its previous value.
    /// Example: with item A (not default) followed by B and C (both default), B becomes the
    /// default.
    /// </summary>
    private void setDefaultConditionalApproval()
    {
      if( _conditionalApprovalInfos != null && _conditionalApprovalInfos.Any() )
      {
        var defaultApproval = _conditionalApprovalInfos.FirstOrDefault( a => a.IsDefault() );
        if( defaultApproval != null )
        {
          _defaultConditionalApprovalInfo = defaultApproval;
        }
      }
    }

    public ConditionalApprovalInfo DefaultConditionalApproval()
    {
      return _defaultConditionalApprovalInfo;
    }

    /// <summary>
    /// Adds the current default object through ConditionalApproval, so it gets the same
    /// back-reference and default refresh as any other item.
    /// </summary>
    public ApprovalInfo AddDefaultConditionalApproval()
    {
      ConditionalApproval( _defaultConditionalApprovalInfo );
      return this;
    }

    public IOrdered<ConditionalApprovalInfo> ConditionalApprovals()
    {
      return _conditionalApprovalInfos ?? OrderedHelper<ConditionalApprovalInfo>.Empty;
    }

    /// <summary>
    /// Order matters here: the collection must exist before Add, and the default is re-picked only
    /// after the new item is in the collection, so a newly added default-marked item can be chosen.
    /// </summary>
    public ApprovalInfo ConditionalApproval( ConditionalApprovalInfo conditionalApprovalInfo )
    {
      createConditionalApprovals();
      _conditionalApprovalInfos.Add( conditionalApprovalInfo );
      conditionalApprovalInfo.ApprovalInfo( this );
      setDefaultConditionalApproval();
      return this;
    }

    /// <summary>
    /// Re-picks the default afterwards; setDefaultConditionalApproval describes what happens when
    /// no default-marked item remains.
    /// </summary>
    public ApprovalInfo RemoveConditionalApproval( ConditionalApprovalInfo conditionalApprovalInfo )
    {
      _conditionalApprovalInfos.Remove( conditionalApprovalInfo );
      setDefaultConditionalApproval();
      return this;
    }

    /// <summary>
    /// Fills the field only while it is still null, so a default already picked from loaded
    /// conditional approvals is kept.
    /// </summary>
    private void createDefaultConditionalApproval()
    {
      if( _defaultConditionalApprovalInfo == null )
      {
        _defaultConditionalApprovalInfo = new ConditionalApprovalInfo().IsDefault( true );
      }
    }

    public ApprovalInfo() : base( Names.ApprovalInfo )
    {
      createDefaultConditionalApproval();
    }

    public ApprovalInfo( PropertyCollection properties ) : base( properties )
    {
      createDefaultConditionalApproval();
    }

    /// <summary>
    /// Rewraps the ConditionalApprovals child if one is present. Then, whether the wrapper was
    /// built here or earlier, it gives every item a back-reference to this ApprovalInfo and
    /// re-picks the default. If the child is absent, an existing _conditionalApprovalInfos is kept
    /// and still processed.
    /// </summary>
    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      var conditionalApprovals = Properties.Properties( "ConditionalApprovals" );
      if( conditionalApprovals != null )
      {
        _conditionalApprovalInfos = new ConditionalApprovalInfoCollection( conditionalApprovals );
      }

      if( _conditionalApprovalInfos != null )
      {
        foreach( var conditionalApproval in _conditionalApprovalInfos )
        {
          conditionalApproval.ApprovalInfo( this );
        }

        setDefaultConditionalApproval();
      }
    }
    private static class Names
    {
      public const string ApprovalInfo = "ApprovalInfo";
      public const string ConfigurationRoles = "ConfigurationRoles";
    }
  }
}
