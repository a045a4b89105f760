using System;
using System.ComponentModel;
using alnevan.galnelio.appList;
using alnevan.galnelio.entity;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.applist
{
  [Bindable(true)]
  public class AppList
  {
    /// <summary>
    /// Both keys start non-null so callers can read them without checks.
    /// </summary>
    public AppList()
    {
      Key = new EntityKey();
      HostResourceKey = new EntityKey();
    }

    public AppList(EntityKey key) : this()
    {
      Key = key;
    }

    /// <summary>
    /// Copies every field. With copyKeys false the copy gets a fresh key, giving a new list with
    /// the same settings. HostResourceKey and SourceAppListKey are always cloned, so the copy never
    /// shares key objects with the source.
    /// </summary>
    public AppList(AppList appList, bool copyKeys) : this()
    {
      CreatedDateTime = appList.CreatedDateTime;
      AllowDelete = appList.AllowDelete;
      AllowRename = appList.AllowRename;
      AllowReorder = appList.AllowReorder;
      DisplayOrder = appList.DisplayOrder;
      DomainShareId = appList.DomainShareId;
      EntityType = appList.EntityType;
      IsDefault = appList.IsDefault;
      IsNew = appList.IsNew;
      IsEnabled = appList.IsEnabled;
      AppName = appList.AppName;
      Name = appList.Name;
      Label = appList.Label;
      IsUserLicensedForSharing = appList.IsUserLicensedForSharing;
      if (copyKeys)
        Key = new EntityKey(appList.Key);
      else
        Key = new EntityKey();
      HostResourceKey = new EntityKey(appList.HostResourceKey);
      HostDomainPartitionId = appList.HostDomainPartitionId;
      HostDomainKey = appList.HostDomainKey;
      HostPartitionId = appList.HostPartitionId;
      HostDomainLabel = appList.HostDomainLabel;
      Type = appList.Type;
      ExchangeListType = appList.ExchangeListType;
      IsClosed = appList.IsClosed;
      ClosedDateTime = appList.ClosedDateTime;
      // Left null when the source has none, unlike the other keys, which are always created.
      if (appList.SourceAppListKey != null)
      {
        SourceAppListKey = new EntityKey(appList.SourceAppListKey);
      }
      CustomLabel = appList.CustomLabel;
    }

    [Bindable(false)]
    public DateTime CreatedDateTime { get; set; }

    private bool _allowDelete;
    [Bindable(true)]
    public bool AllowDelete
    {
      get { return _allowDelete; }
      set { _allowDelete = value; }
    }

    private bool _allowRename;
    [Bindable(true)]
    public bool AllowRename
    {
      get { return _allowRename; }
      set { _allowRename = value; }
    }

    private bool _allowReorder;
    [Bindable(true)]
    public bool AllowReorder
    {
      get { return _allowReorder; }
      set { _allowReorder = value; }
    }

    private string _appName;
    [Bindable(true)]
    [AppNameEditor(false)]
    public string AppName
    {
      get { return _appName; }
      set { _appName = value; }
    }

    private long _displayOrder;
    [Bindable(true)]
    public long DisplayOrder
    {
      get { return _displayOrder; }
      set { _displayOrder = value; }
    }

    private string _domainShareId;
    [Bindable(false)]
    public string DomainShareId
    {
      get { return _domainShareId; }
      set { _domainShareId = value; }
    }

    private string _hostDomainKey;
    [Bindable(false)]
    public string HostDomainKey
    {
      get { return _hostDomainKey; }
      set { _hostDomainKey = value; }
    }

    private long _hostDomainPartitionId;
    [Bindable(false)]
    public long HostDomainPartitionId
    {
      get { return _hostDomainPartitionId; }
      set { _hostDomainPartitionId = value; }
    }

    private long _hostPartitionId;
    [Bindable(false)]
    public long HostPartitionId
    {
      get { return _hostPartitionId; }
      set { _hostPartitionId = value; }
    }

    [Bindable(false)]
    public string HostDomainLabel { get; set; }

    private string _entityType;
    [Bindable(false)]
    public string EntityType
    {
      get { return _entityType; }
      set { _entityType = value; }
    }

    private EntityKey _hostResourceKey;
    [Bindable(false)]
    public EntityKey HostResourceKey
    {
      get { return _hostResourceKey; }
      set { _hostResourceKey = value; }
    }

    private bool _isDefault;
    [Bindable(true)]
    public bool IsDefault
    {
      get { return _isDefault; }
      set { _isDefault = value; }
    }

    [Bindable(false)]
    public bool IsHosted
    {
      // Derived only from DomainShareId: any non-empty share id makes the list hosted.
      get { return !String.IsNullOrEmpty(DomainShareId); }
    }

    private bool _isEnabled;
    [Bindable(true)]
    public bool IsEnabled
    {
      get { return _isEnabled; }
      set { _isEnabled = value; }
    }

    [Bindable(true)]
    public AppListType Type { get; set; }

    [Bindable(true)]
    public ExchangeListType ExchangeListType { get; set; }

    private bool _isNew;
    public bool IsNew
    {
      get { return _isNew; }
      set { _isNew = value; }
    }

    private EntityKey _key;
    /// <summary>
    /// Gets or sets the key
    /// </summary>
    [Bindable(false)]
    public EntityKey Key
    {
      get { return _key; }
      set { _key = value; }
    }

    private string _label;
    /// <summary>
    /// Gets or sets the label. This is the label that is displayed in the AppList navigator.
    /// Setting this to null means that the label displayed in the navigator will be determined
    /// by the default settings.
    /// </summary>
    [Bindable(true)]
    [LabelEditor]
    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }

    private string _customLabel;
    /// <summary>
    /// Gets or sets the custom label. This is the label that can be manually set by the user.
    /// When this value is null means that the custom label is being reset either because the
    /// user has clicked the reset know or because the object has been read from the server
    /// and no custom label has not been set for this AppList or its owner (in the case of
    /// hosted lists)
    /// </summary>
    [Bindable(false)]
    public string CustomLabel
    {
      get { return _customLabel; }
      set { _customLabel = value; }
    }

    /// <summary>
    /// Gets the label to be shown in the selector.  This is not a property that is fetched from the data store, rather
    /// it is a convenience property that calculates the appropriate label for the current AppList.
    /// Rules for the label to use:
    ///   1) If the list is hosted then the label is HOST DOMAIN LABEL - LIST LABEL unless there is a custom label set
    ///       in which case the custom label is used instead
    ///   2) In the default partition lists list the list label or custom label is used
    /// </summary>
    [Bindable(false)]
    public string SelectorLabel
    {
      // Not hosted: the custom label wins only for Exchange lists, otherwise Label is used.
      // Hosted: a non-empty custom label wins, otherwise "HostDomain - ListLabel", e.g. "North -
      // Drawings". A null HostDomainLabel gives " - Drawings".
      get
      {
        string label = Label;
        if (!IsHosted)
        {
          if (Type == AppListType.Exchange && !String.IsNullOrEmpty(CustomLabel))
          {
            label = CustomLabel;
          }
        }
        else
        {
          label = !String.IsNullOrEmpty(CustomLabel) ? CustomLabel : (HostDomainLabel + " - " + Label);
        }
        return label;
      }
    }

    private string _name;
    [Bindable(true)]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    [Bindable(false)]
    public bool IsClosed { get; set; }

    [Bindable(false)]
    public DateTime ClosedDateTime { get; set; }

    [Bindable(false)]
    public EntityKey SourceAppListKey { get; set; }

    [Bindable(false)]
    public bool IsUserLicensedForSharing { get; set; }
  }
}
