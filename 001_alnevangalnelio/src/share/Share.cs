/*
 * Carries one share between the app and the server: the host's keys, labels, user ids and app
 * version, the participant with its labels and keys, group and permission ids, workflow keys, a
 * menu item and a host filter. Every member is a plain get/set except HasHostFilter, which is
 * derived from HostFilter and HostFilterName. ShareController passes a Share to
 * ShareLoader.CreateXml before sending a request, and on a successful reply it builds a new one
 * with ShareLoader.CreateFromXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.share
{
  /// <summary>
  /// A new instance has six members already filled in (see the constructor). Every other reference
  /// member starts null and every number starts at 0, so code reading those must check them first.
  /// </summary>
  public class Share
  {
    /// <summary>
    /// Backs ShareType and is kept apart from _type. The ShareType and Type properties therefore
    /// hold two independent values of the same enum, and setting one leaves the other unchanged.
    /// </summary>
    private ShareType _shareType;
    private string _domainShareId;
    private ShareType _type;
    private EntityKey _key;
    private EntityKey _hostShareKey;
    private EntityKey _hostResourceKey;
    private ShareStatus _shareStatus;
    private ShareResourceType _hostResourceType;
    private long _hostDomainUserId;
    private long _hostInitiatorDomainUserId;
    private string _hostDomainLabel;
    private string _hostAppName;
    private string _hostAppLabel;
    private long _hostAppVersion;
    private ShareParticipant _participant;
    private string _participantAppListLabel;
    private string _participantCompanyLabel;
    private string _participantContactLabel;
    private EntityKey _participantResourceKey;
    private EntityKey _participantInboundShareKey;
    private long _shareGroupId;
    private long _permissionGroupId;
    private List<EntityKey> _groupKeys;
    private EntityKey _workflowKey;
    private EntityKey _installAppWorkflowKey;
    private MenuItem _menuItem;
    private List<Conditional> _hostFilter;
    private string _hostFilterDataSourceName;
    private string _invitationMessage;

    public bool IsIndividual { get; set; }

    public ShareType ShareType
    {
      get
      {
        return this._shareType;
      }
      set
      {
        this._shareType = value;
      }
    }

    public string DomainShareId
    {
      get
      {
        return this._domainShareId;
      }
      set
      {
        this._domainShareId = value;
      }
    }

    public ShareType Type
    {
      get
      {
        return this._type;
      }
      set
      {
        this._type = value;
      }
    }

    public EntityKey Key
    {
      get
      {
        return this._key;
      }
      set
      {
        this._key = value;
      }
    }

    public EntityKey HostShareKey
    {
      get
      {
        return this._hostShareKey;
      }
      set
      {
        this._hostShareKey = value;
      }
    }

    public EntityKey HostResourceKey
    {
      get
      {
        return this._hostResourceKey;
      }
      set
      {
        this._hostResourceKey = value;
      }
    }

    public ShareStatus Status
    {
      get
      {
        return this._shareStatus;
      }
      set
      {
        this._shareStatus = value;
      }
    }

    public ShareResourceType HostResourceType
    {
      get
      {
        return this._hostResourceType;
      }
      set
      {
        this._hostResourceType = value;
      }
    }

    /// <summary>
    /// HostDomainUserId and HostInitiatorDomainUserId are two separate host-side ids. They are set
    /// independently and both read 0 until assigned.
    /// </summary>
    public long HostDomainUserId
    {
      get
      {
        return this._hostDomainUserId;
      }
      set
      {
        this._hostDomainUserId = value;
      }
    }

    public long HostInitiatorDomainUserId
    {
      get
      {
        return this._hostInitiatorDomainUserId;
      }
      set
      {
        this._hostInitiatorDomainUserId = value;
      }
    }

    public string HostDomainLabel
    {
      get
      {
        return this._hostDomainLabel;
      }
      set
      {
        this._hostDomainLabel = value;
      }
    }

    public string HostAppName
    {
      get
      {
        return this._hostAppName;
      }
      set
      {
        this._hostAppName = value;
      }
    }

    public string HostAppLabel
    {
      get
      {
        return this._hostAppLabel;
      }
      set
      {
        this._hostAppLabel = value;
      }
    }

    public long HostAppVersion
    {
      get
      {
        return this._hostAppVersion;
      }
      set
      {
        this._hostAppVersion = value;
      }
    }

    public ShareParticipant Participant
    {
      get
      {
        return this._participant;
      }
      set
      {
        this._participant = value;
      }
    }

    public string ParticipantAppListLabel
    {
      get
      {
        return this._participantAppListLabel;
      }
      set
      {
        this._participantAppListLabel = value;
      }
    }

    public string ParticipantCompanyLabel
    {
      get
      {
        return this._participantCompanyLabel;
      }
      set
      {
        this._participantCompanyLabel = value;
      }
    }

    public string ParticipantContactLabel
    {
      get
      {
        return this._participantContactLabel;
      }
      set
      {
        this._participantContactLabel = value;
      }
    }

    public EntityKey ParticipantResourceKey
    {
      get
      {
        return this._participantResourceKey;
      }
      set
      {
        this._participantResourceKey = value;
      }
    }

    public EntityKey ParticipantInboundShareKey
    {
      get
      {
        return this._participantInboundShareKey;
      }
      set
      {
        this._participantInboundShareKey = value;
      }
    }

    public long ShareGroupId
    {
      get
      {
        return this._shareGroupId;
      }
      set
      {
        this._shareGroupId = value;
      }
    }

    public long PermissionGroupId
    {
      get
      {
        return this._permissionGroupId;
      }
      set
      {
        this._permissionGroupId = value;
      }
    }

    /// <summary>
    /// The constructor starts this as an empty list, but the setter accepts any list, including
    /// null. Code that replaces the list takes over that guarantee.
    /// </summary>
    public List<EntityKey> GroupKeys
    {
      get
      {
        return this._groupKeys;
      }
      set
      {
        this._groupKeys = value;
      }
    }

    public EntityKey WorkflowKey
    {
      get
      {
        return this._workflowKey;
      }
      set
      {
        this._workflowKey = value;
      }
    }

    public EntityKey InstallAppWorkflowKey
    {
      get
      {
        return this._installAppWorkflowKey;
      }
      set
      {
        this._installAppWorkflowKey = value;
      }
    }

    public MenuItem MenuItem
    {
      get
      {
        return this._menuItem;
      }
      set
      {
        this._menuItem = value;
      }
    }

    /// <summary>
    /// The constructor starts this as an empty list; an empty or null list alone does not make
    /// HasHostFilter true.
    /// </summary>
    public List<Conditional> HostFilter
    {
      get
      {
        return this._hostFilter;
      }
      set
      {
        this._hostFilter = value;
      }
    }

    public string HostFilterDataSourceName
    {
      get
      {
        return this._hostFilterDataSourceName;
      }
      set
      {
        this._hostFilterDataSourceName = value;
      }
    }

    /// <summary>
    /// Auto-properties such as this one start at false, 0 or null.
    /// </summary>
    public bool CopyToExchangeOnClose { get; set; }

    public string InvitationMessage
    {
      get
      {
        return this._invitationMessage;
      }
      set
      {
        this._invitationMessage = value;
      }
    }

    /// <summary>
    /// A named filter counts on its own: a non-empty name makes HasHostFilter true even when
    /// HostFilter holds no conditions.
    /// </summary>
    public string HostFilterName { get; set; }

    /// <summary>
    /// True when the filter has at least one condition or a non-empty name. For example, an empty
    /// list with the name "Open" gives true, while an empty list with a null or empty name gives
    /// false.
    /// </summary>
    public bool HasHostFilter
    {
      get
      {
        // Reads the property once, so the null check and Any() test the same list.
        List<Conditional> hostFilter = this.HostFilter;
        return (hostFilter != null && hostFilter.Any<Conditional>() || !string.IsNullOrEmpty(this.HostFilterName));
      }
    }

    public long ParticipantPartitionId { get; set; }

    public string HostAppListKey { get; set; }

    /// <summary>
    /// Fills in the list and object members so a new Share can be filled in without null checks on
    /// them.
    /// </summary>
    public Share()
    {
      this.GroupKeys = new List<EntityKey>();
      // Key and HostResourceKey get empty keys, but HostShareKey, ParticipantResourceKey,
      // ParticipantInboundShareKey, WorkflowKey and InstallAppWorkflowKey stay null.
      this.Key = new EntityKey();
      this.HostResourceKey = new EntityKey();
      this.Participant = new ShareParticipant();
      this.MenuItem = new MenuItem();
      this.HostFilter = new List<Conditional>();
    }
  }
}
