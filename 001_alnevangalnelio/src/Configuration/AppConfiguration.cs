/*
 * Holds one app's configuration as a mutable set of flags, names, counts and child configuration
 * objects, and can make a copy of another instance. The parameterless constructor gives each list
 * and most child configurations an empty instance; AttributeGroupConfiguration and
 * ExportImportConfiguration start null. The copy constructor builds new child objects from the
 * source's children instead of taking the source's references, and its copyKeys flag is passed to
 * every child constructor that accepts one. copyKeys also decides whether the copy keeps the
 * source's Key. AppConfigurationController turns instances into XML and back through
 * AppConfigurationLoader, the type named by the Loader attribute.
 */
using System.Collections.Generic;
using System.ComponentModel;

using alnevan.galnelio.appresource;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.data;
using alnevan.galnelio.dataview;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.eula;
using alnevan.galnelio.loader;
using alnevan.galnelio.publishing;
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration
{
  /// <summary>
  /// Bindable(true) comes from System.ComponentModel and marks the type as bindable. The Loader
  /// attribute names AppConfigurationLoader, the same class the controller uses for CreateXml and
  /// CreateFromXml.
  /// </summary>
  [Bindable(true)]
  [Loader(typeof(AppConfigurationLoader))]
  public class AppConfiguration : AppResourceBase
  {
    /// <summary>
    /// The parameterless constructor sets this to true. Every other bool field keeps the default
    /// false until it is set, or until the copy constructor copies it.
    /// </summary>
    private bool _allowRootItems;
    private string _appName;
    private bool _hideGeneralConfiguration;
    private bool _hideAutoNumberConfiguration;
    private bool _hideWorkflowConfiguration;
    private bool _hideAppImportsConfiguration;
    private bool _hideMediaConfiguration;
    private bool _hideHubConfiguration;
    private bool _hideTextExtraction;
    private bool _hideFieldConfiguration;
    private bool _hasSorts;
    private string _listName;
    private bool _isApplist;
    private alnevan.galnelio.autonumber.AutoNumberCollection _autoNumberConfigs;
    private StampConfigurations _stampConfigurations;
    private AttributeGroupCollection _attributeGroupConfiguration;
    private DataTagConfiguration _dataTagConfiguration;
    private CountType _countType;
    private List<ConfigEntityConfiguration> _configEntities;
    private string _customCountDataSource;
    private List<DataSource> _dataSources;
    private DataViewConfiguration _dataViewConfiguration;
    private string _defaultDataView;
    private string _defaultView;
    private ListVisibilityType _listVisibility;
    private string _defaultList;
    private string _displayName;
    private bool _isDisplayNameEnabled;
    private string _displayNameRaw;
    private List<EntityConfiguration> _entityConfigs;
    private EulaConfiguration _eulaConfig;
    private ExportImportConfiguration _exportImportConfiguration;
    private List<NotificationConfiguration> _notificationConfigurations;
    private List<NotificationMessageConfiguration> _notificationMessageConfigurations;
    private bool _isEnabled;
    /// <summary>
    /// This is a stored value only. Nothing in this class recomputes it from EntityConfigs or
    /// DataSources, so it stays as loaded or as last set.
    /// </summary>
    private long _itemCount;
    private string _itemDisplayName;
    private string _itemDisplayNameRaw;
    /// <summary>
    /// This is the stored identity of the configuration. RemoveAppConfiguration sends its Id, and
    /// the copy constructor keeps it only when copyKeys is true.
    /// </summary>
    private alnevan.galnelio.entity.EntityKey _key;
    private alnevan.galnelio.ui.Menu _menu;
    private PublishingConfiguration _publishingConfiguration;
    private WorkflowConfiguration _workflowConfiguration;
    private SharingConfiguration _sharingConfiguration;
    private ReportConfiguration _reportConfiguration;
    private string _description;
    private string _label;
    private bool _domainAllowsAnonymousFileAccess;
    private bool _allowAnonymousFileAccess;
    private long _anonymousFileExpiration;
    private bool _autoExpireOnUpdate;

    /// <summary>
    /// Like every property in this class, this is a plain pass-through with no checks, so null and
    /// any number are accepted as given.
    /// </summary>
    public bool AllowRootItems
    {
      get
      {
        return _allowRootItems;
      }

      set
      {
        _allowRootItems = value;
      }
    }

    public string AppName
    {
      get
      {
        return _appName;
      }

      set
      {
        _appName = value;
      }
    }

    public bool HideGeneralConfiguration
    {
      get
      {
        return _hideGeneralConfiguration;
      }

      set
      {
        _hideGeneralConfiguration = value;
      }
    }

    public bool HideAutoNumberConfiguration
    {
      get
      {
        return _hideAutoNumberConfiguration;
      }

      set
      {
        _hideAutoNumberConfiguration = value;
      }
    }

    public bool HideWorkflowConfiguration
    {
      get
      {
        return _hideWorkflowConfiguration;
      }

      set
      {
        _hideWorkflowConfiguration = value;
      }
    }

    /// <summary>
    /// This property reads and writes _hideAppImportsConfiguration. The copy constructor copies it
    /// through this property, so the field keeps its value in a copy.
    /// </summary>
    public bool DisplayAppImportsConfiguration
    {
      get
      {
        return _hideAppImportsConfiguration;
      }

      set
      {
        _hideAppImportsConfiguration = value;
      }
    }

    public bool HideMediaConfiguration
    {
      get
      {
        return _hideMediaConfiguration;
      }

      set
      {
        _hideMediaConfiguration = value;
      }
    }

    public bool HideHubConfiguration
    {
      get
      {
        return _hideHubConfiguration;
      }

      set
      {
        _hideHubConfiguration = value;
      }
    }

    public bool HideTextExtraction
    {
      get
      {
        return _hideTextExtraction;
      }

      set
      {
        _hideTextExtraction = value;
      }
    }

    public bool HideFieldConfiguration
    {
      get
      {
        return _hideFieldConfiguration;
      }

      set
      {
        _hideFieldConfiguration = value;
      }
    }

    public bool HasSorts
    {
      get
      {
        return _hasSorts;
      }

      set
      {
        _hasSorts = value;
      }
    }

    public string ListName
    {
      get
      {
        return _listName;
      }

      set
      {
        _listName = value;
      }
    }

    public bool IsApplist
    {
      get
      {
        return _isApplist;
      }

      set
      {
        _isApplist = value;
      }
    }

    /// <summary>
    /// This starts as an empty collection named AutoNumberConfigurations. A copy gets a new
    /// collection with the same name that holds one AutoNumber per source entry, each built with
    /// copyKeys.
    /// </summary>
    public alnevan.galnelio.autonumber.AutoNumberCollection AutoNumberConfigs
    {
      get
      {
        return _autoNumberConfigs;
      }

      set
      {
        _autoNumberConfigs = value;
      }
    }

    /// <summary>
    /// This starts as an empty collection named StampConfigurations. A copy builds each entry from
    /// the source entry's Properties, and copyKeys plays no part.
    /// </summary>
    public StampConfigurations StampConfigurations
    {
      get
      {
        return _stampConfigurations;
      }

      set
      {
        _stampConfigurations = value;
      }
    }

    /// <summary>
    /// This is null after the parameterless constructor. It is also null in a copy whose source has
    /// none; otherwise the copy wraps a Clone of the source's Properties.
    /// </summary>
    public AttributeGroupCollection AttributeGroupConfiguration
    {
      get
      {
        return _attributeGroupConfiguration;
      }

      set
      {
        _attributeGroupConfiguration = value;
      }
    }

    /// <summary>
    /// This starts as a new DataTagConfiguration. A copy is built with copyKeys, or is a fresh
    /// empty instance when the source's is null.
    /// </summary>
    public DataTagConfiguration DataTagConfiguration
    {
      get
      {
        return _dataTagConfiguration;
      }

      set
      {
        _dataTagConfiguration = value;
      }
    }

    public CountType CountType
    {
      get
      {
        return _countType;
      }

      set
      {
        _countType = value;
      }
    }

    /// <summary>
    /// This starts as an empty list and stays non-null in a copy even when the source's list is
    /// null. Each entry is copied with copyKeys.
    /// </summary>
    public List<ConfigEntityConfiguration> ConfigEntities
    {
      get
      {
        return _configEntities;
      }

      set
      {
        _configEntities = value;
      }
    }

    public string CustomCountDataSource
    {
      get
      {
        return _customCountDataSource;
      }

      set
      {
        _customCountDataSource = value;
      }
    }

    /// <summary>
    /// Entries are copied with DataSource(source), which takes no copyKeys, so they are copied the
    /// same way whatever copyKeys is.
    /// </summary>
    public List<DataSource> DataSources
    {
      get
      {
        return _dataSources;
      }

      set
      {
        _dataSources = value;
      }
    }

    /// <summary>
    /// A copy is built with copyKeys. A null source value becomes a new empty
    /// DataViewConfiguration, so a copy never holds null here.
    /// </summary>
    public DataViewConfiguration DataViewConfiguration
    {
      get
      {
        return _dataViewConfiguration;
      }

      set
      {
        _dataViewConfiguration = value;
      }
    }

    public string DefaultDataView
    {
      get
      {
        return _defaultDataView;
      }

      set
      {
        _defaultDataView = value;
      }
    }

    public string DefaultView
    {
      get
      {
        return _defaultView;
      }

      set
      {
        _defaultView = value;
      }
    }

    public ListVisibilityType ListVisibility
    {
      get
      {
        return _listVisibility;
      }

      set
      {
        _listVisibility = value;
      }
    }

    public string DefaultList
    {
      get
      {
        return _defaultList;
      }

      set
      {
        _defaultList = value;
      }
    }

    public string DisplayName
    {
      get
      {
        return _displayName;
      }

      set
      {
        _displayName = value;
      }
    }

    public bool IsDisplayNameEnabled
    {
      get
      {
        return _isDisplayNameEnabled;
      }

      set
      {
        _isDisplayNameEnabled = value;
      }
    }

    public string DisplayNameRaw
    {
      get
      {
        return _displayNameRaw;
      }

      set
      {
        _displayNameRaw = value;
      }
    }

    /// <summary>
    /// This starts as an empty list. A copy always holds a new list, empty when the source's is
    /// null.
    /// </summary>
    public List<EntityConfiguration> EntityConfigs
    {
      get
      {
        return _entityConfigs;
      }

      set
      {
        _entityConfigs = value;
      }
    }

    /// <summary>
    /// This starts as a new EulaConfiguration. A copy keeps it null when the source's is null,
    /// because the copy constructor does not run the parameterless one and only assigns it in the
    /// non-null branch. copyKeys is not passed.
    /// </summary>
    public EulaConfiguration EulaConfig
    {
      get
      {
        return _eulaConfig;
      }

      set
      {
        _eulaConfig = value;
      }
    }

    /// <summary>
    /// This is null by default and is only set in a copy when the source has one. That copy is
    /// built without copyKeys.
    /// </summary>
    public ExportImportConfiguration ExportImportConfiguration
    {
      get
      {
        return _exportImportConfiguration;
      }

      set
      {
        _exportImportConfiguration = value;
      }
    }

    /// <summary>
    /// A copy holds a new list of NotificationConfiguration entries, each built with copyKeys. The
    /// list is empty when the source's is null.
    /// </summary>
    public List<NotificationConfiguration> NotificationConfigurations
    {
      get
      {
        return _notificationConfigurations;
      }

      set
      {
        _notificationConfigurations = value;
      }
    }

    /// <summary>
    /// This is copied in the same way as NotificationConfigurations: a new list, with each entry
    /// built with copyKeys, and empty when the source's list is null.
    /// </summary>
    public List<NotificationMessageConfiguration> NotificationMessageConfigurations
    {
      get
      {
        return _notificationMessageConfigurations;
      }

      set
      {
        _notificationMessageConfigurations = value;
      }
    }

    public bool IsEnabled
    {
      get
      {
        return _isEnabled;
      }

      set
      {
        _isEnabled = value;
      }
    }

    public long ItemCount
    {
      get
      {
        return _itemCount;
      }

      set
      {
        _itemCount = value;
      }
    }

    public string ItemDisplayName
    {
      get
      {
        return _itemDisplayName;
      }

      set
      {
        _itemDisplayName = value;
      }
    }

    public string ItemDisplayNameRaw
    {
      get
      {
        return _itemDisplayNameRaw;
      }

      set
      {
        _itemDisplayNameRaw = value;
      }
    }

    /// <summary>
    /// This starts as a fresh EntityKey. Example: copyKeys false gives a fresh EntityKey even when
    /// the source has a key, and copyKeys true with a null source key also gives a fresh one. Only
    /// copyKeys true with a non-null source key copies it.
    /// </summary>
    public alnevan.galnelio.entity.EntityKey Key
    {
      get
      {
        return _key;
      }

      set
      {
        _key = value;
      }
    }

    /// <summary>
    /// This starts as a new Menu. A copy is built with Menu(source) whatever copyKeys is, and a
    /// null source menu gives a new empty one.
    /// </summary>
    public alnevan.galnelio.ui.Menu Menu
    {
      get
      {
        return _menu;
      }

      set
      {
        _menu = value;
      }
    }

    /// <summary>
    /// A copy is built with copyKeys. A null source value gives a new empty
    /// PublishingConfiguration.
    /// </summary>
    public PublishingConfiguration PublishingConfiguration
    {
      get
      {
        return _publishingConfiguration;
      }

      set
      {
        _publishingConfiguration = value;
      }
    }

    /// <summary>
    /// A copy is built with copyKeys. A null source value gives a new empty WorkflowConfiguration.
    /// </summary>
    public WorkflowConfiguration WorkflowConfiguration
    {
      get
      {
        return _workflowConfiguration;
      }

      set
      {
        _workflowConfiguration = value;
      }
    }

    /// <summary>
    /// A copy is built with copyKeys. A null source value gives a new empty SharingConfiguration.
    /// </summary>
    public SharingConfiguration SharingConfiguration
    {
      get
      {
        return _sharingConfiguration;
      }

      set
      {
        _sharingConfiguration = value;
      }
    }

    /// <summary>
    /// Unlike most children, this is copied without copyKeys. A null source value gives a new empty
    /// ReportConfiguration.
    /// </summary>
    public ReportConfiguration ReportConfiguration
    {
      get
      {
        return _reportConfiguration;
      }

      set
      {
        _reportConfiguration = value;
      }
    }

    public string Description
    {
      get
      {
        return _description;
      }

      set
      {
        _description = value;
      }
    }

    public string Label
    {
      get
      {
        return _label;
      }

      set
      {
        _label = value;
      }
    }

    public bool DomainAllowsAnonymousFileAccess
    {
      get
      {
        return _domainAllowsAnonymousFileAccess;
      }

      set
      {
        _domainAllowsAnonymousFileAccess = value;
      }
    }

    public bool AllowAnonymousFileAccess
    {
      get
      {
        return _allowAnonymousFileAccess;
      }

      set
      {
        _allowAnonymousFileAccess = value;
      }
    }

    /// <summary>
    /// This is a long with no unit or range check in this class. It is copied as it stands.
    /// </summary>
    public long AnonymousFileExpiration
    {
      get
      {
        return _anonymousFileExpiration;
      }

      set
      {
        _anonymousFileExpiration = value;
      }
    }

    public bool AutoExpireOnUpdate
    {
      get
      {
        return _autoExpireOnUpdate;
      }

      set
      {
        _autoExpireOnUpdate = value;
      }
    }

    /// <summary>
    /// This flag is kept apart from RestrictToGroups and is copied apart from it. Nothing in this
    /// class ties it to whether the list has entries.
    /// </summary>
    public bool RestrictToGroupsSet { get; set; }

    /// <summary>
    /// This starts as an empty list. Unlike the other lists, a copy keeps null when the source's
    /// list is null.
    /// </summary>
    public List<long> RestrictToGroups { get; set; }

    /// <summary>
    /// This makes each list, and most child configurations, non-null so callers can add to them at
    /// once. AttributeGroupConfiguration and ExportImportConfiguration stay null.
    /// </summary>
    public AppConfiguration()
    {
      AllowRootItems = true;
      AutoNumberConfigs = new alnevan.galnelio.autonumber.AutoNumberCollection("AutoNumberConfigurations");
      ConfigEntities = new List<ConfigEntityConfiguration>();
      DataTagConfiguration = new DataTagConfiguration();
      DataSources = new List<DataSource>();
      EntityConfigs = new List<EntityConfiguration>();
      EulaConfig = new EulaConfiguration();
      NotificationConfigurations = new List<NotificationConfiguration>();
      NotificationMessageConfigurations = new List<NotificationMessageConfiguration>();
      WorkflowConfiguration = new WorkflowConfiguration();
      DataViewConfiguration = new DataViewConfiguration();
      PublishingConfiguration = new PublishingConfiguration();
      SharingConfiguration = new SharingConfiguration();
      ReportConfiguration = new ReportConfiguration();
      RestrictToGroups = new List<long>();
      StampConfigurations = new StampConfigurations("StampConfigurations");

      Key = new alnevan.galnelio.entity.EntityKey();
      Menu = new alnevan.galnelio.ui.Menu();
    }

    /// <summary>
    /// This copies appConfiguration. Scalars are copied by value, and strings share the same
    /// immutable instance. Children that are null in the source become fresh empty instances,
    /// except AttributeGroupConfiguration, EulaConfig, ExportImportConfiguration and
    /// RestrictToGroups, which stay null. The body reads the source's members directly, so a null
    /// source is not handled here.
    /// </summary>
    public AppConfiguration(
      AppConfiguration appConfiguration,
      bool copyKeys
      )
      : base(appConfiguration)
    {
      HideGeneralConfiguration = appConfiguration.HideGeneralConfiguration;
      HideAutoNumberConfiguration = appConfiguration.HideAutoNumberConfiguration;
      HideHubConfiguration = appConfiguration.HideHubConfiguration;
      HideTextExtraction = appConfiguration.HideTextExtraction;
      HideWorkflowConfiguration = appConfiguration.HideWorkflowConfiguration;
      HideMediaConfiguration = appConfiguration.HideMediaConfiguration;
      DisplayAppImportsConfiguration = appConfiguration.DisplayAppImportsConfiguration;
      AllowRootItems = appConfiguration.AllowRootItems;
      HideFieldConfiguration = appConfiguration.HideFieldConfiguration;
      HasSorts = appConfiguration.HasSorts;
      AppName = appConfiguration.AppName;
      ListName = appConfiguration.ListName;
      IsApplist = appConfiguration.IsApplist;
      CountType = appConfiguration.CountType;
      CustomCountDataSource = appConfiguration.CustomCountDataSource;
      DefaultDataView = appConfiguration.DefaultDataView;
      DefaultView = appConfiguration.DefaultView;
      ListVisibility = appConfiguration.ListVisibility;
      DefaultList = appConfiguration.DefaultList;
      DisplayName = appConfiguration.DisplayName;
      DisplayNameRaw = appConfiguration.DisplayNameRaw;
      IsDisplayNameEnabled = appConfiguration.IsDisplayNameEnabled;
      IsEnabled = appConfiguration.IsEnabled;
      ItemCount = appConfiguration.ItemCount;
      ItemDisplayName = appConfiguration.ItemDisplayName;
      ItemDisplayNameRaw = appConfiguration.ItemDisplayNameRaw;
      Description = appConfiguration.Description;
      Label = appConfiguration.Label;
      AllowAnonymousFileAccess = appConfiguration.AllowAnonymousFileAccess;
      AnonymousFileExpiration = appConfiguration.AnonymousFileExpiration;
      AutoExpireOnUpdate = appConfiguration.AutoExpireOnUpdate;
      DomainAllowsAnonymousFileAccess = appConfiguration.DomainAllowsAnonymousFileAccess;
      // The copy gets its own list, so adding or removing groups on it leaves the source alone.
      RestrictToGroups = appConfiguration.RestrictToGroups == null ? null : new List<long>(appConfiguration.RestrictToGroups);
      RestrictToGroupsSet = appConfiguration.RestrictToGroupsSet;

      // A new collection is made whether or not the source has one, so the copy never holds the
      // source's collection object.
      AutoNumberConfigs = new alnevan.galnelio.autonumber.AutoNumberCollection("AutoNumberConfigurations");
      if (appConfiguration.AutoNumberConfigs != null)
      {
        foreach (alnevan.galnelio.autonumber.AutoNumber sourceAutoNumber in appConfiguration.AutoNumberConfigs)
        {
          AutoNumberConfigs.Add(
            new alnevan.galnelio.autonumber.AutoNumber(sourceAutoNumber, copyKeys)
            );
        }
      }

      // As with AutoNumberConfigs, the collection is always new and is left empty when the
      // source's is null.
      StampConfigurations = new StampConfigurations("StampConfigurations");
      if (appConfiguration.StampConfigurations != null)
      {
        foreach (StampConfiguration sourceStampConfig in appConfiguration.StampConfigurations)
        {
          StampConfigurations.Add(
            new StampConfiguration(sourceStampConfig.Properties)
            );
        }
      }

      // When the source has none, nothing is assigned, so the property stays null.
      if (appConfiguration.AttributeGroupConfiguration != null)
      {
        AttributeGroupConfiguration = new AttributeGroupCollection(appConfiguration.AttributeGroupConfiguration.Properties.Clone());
      }

      if (appConfiguration.DataViewConfiguration != null)
      {
        DataViewConfiguration = new DataViewConfiguration(appConfiguration.DataViewConfiguration, copyKeys);
      }
      else
      {
        DataViewConfiguration = new DataViewConfiguration();
      }

      if (appConfiguration.PublishingConfiguration != null)
      {
        PublishingConfiguration = new PublishingConfiguration(appConfiguration.PublishingConfiguration, copyKeys);
      }
      else
      {
        PublishingConfiguration = new PublishingConfiguration();
      }

      EntityConfigs = new List<EntityConfiguration>();
      if (appConfiguration.EntityConfigs != null)
      {
        foreach (EntityConfiguration sourceEntityConfiguration in appConfiguration.EntityConfigs)
        {
          // Entity configurations pass copyKeys on, so their attribute configs keep their keys
          // only when copyKeys is set.
          EntityConfigs.Add(
            new EntityConfiguration(sourceEntityConfiguration, copyKeys)
            );
        }
      }

      // When the source's EulaConfig is null, nothing is assigned, so the copy's EulaConfig stays
      // null.
      if (appConfiguration.EulaConfig != null)
      {
        EulaConfig = new EulaConfiguration(appConfiguration.EulaConfig);
      }

      if (appConfiguration.ExportImportConfiguration != null)
      {
        ExportImportConfiguration = new ExportImportConfiguration(appConfiguration.ExportImportConfiguration);
      }

      NotificationConfigurations = new List<NotificationConfiguration>();
      if (appConfiguration.NotificationConfigurations != null)
      {
        foreach (NotificationConfiguration sourceNotificationConfiguration in appConfiguration.NotificationConfigurations)
        {
          NotificationConfigurations.Add(
            new NotificationConfiguration(sourceNotificationConfiguration, copyKeys)
            );
        }
      }

      NotificationMessageConfigurations = new List<NotificationMessageConfiguration>();
      if (appConfiguration.NotificationMessageConfigurations != null)
      {
        foreach (NotificationMessageConfiguration sourceNotificationMessageConfiguration in appConfiguration.NotificationMessageConfigurations)
        {
          NotificationMessageConfigurations.Add(
            new NotificationMessageConfiguration(sourceNotificationMessageConfiguration, copyKeys)
            );
        }
      }

      if (appConfiguration.DataTagConfiguration != null)
      {
        DataTagConfiguration = new DataTagConfiguration(appConfiguration.DataTagConfiguration, copyKeys);
      }
      else
      {
        DataTagConfiguration = new DataTagConfiguration();
      }

      if (appConfiguration.SharingConfiguration != null)
      {
        SharingConfiguration = new SharingConfiguration(appConfiguration.SharingConfiguration, copyKeys);
      }
      else
      {
        SharingConfiguration = new SharingConfiguration();
      }

      if (appConfiguration.ReportConfiguration != null)
      {
        ReportConfiguration = new ReportConfiguration(appConfiguration.ReportConfiguration);
      }
      else
      {
        ReportConfiguration = new ReportConfiguration();
      }

      // Both conditions must hold. A source without a key, or copyKeys false, gives the copy a
      // fresh EntityKey.
      if (copyKeys && (appConfiguration.Key != null))
      {
        Key = new alnevan.galnelio.entity.EntityKey(appConfiguration.Key);
      }
      else
      {
        Key = new alnevan.galnelio.entity.EntityKey();
      }

      if (appConfiguration.Menu != null)
      {
        Menu = new alnevan.galnelio.ui.Menu(appConfiguration.Menu);
      }
      else
      {
        Menu = new alnevan.galnelio.ui.Menu();
      }

      if (appConfiguration.WorkflowConfiguration != null)
      {
        WorkflowConfiguration = new WorkflowConfiguration(appConfiguration.WorkflowConfiguration, copyKeys);
      }
      else
      {
        WorkflowConfiguration = new WorkflowConfiguration();
      }

      // This is the last list to be copied. Each entry is built with copyKeys, and the list is
      // empty when the source's is null.
      ConfigEntities = new List<ConfigEntityConfiguration>();
      if (appConfiguration.ConfigEntities != null)
      {
        foreach (ConfigEntityConfiguration sourceConfigEntityConfiguration in appConfiguration.ConfigEntities)
        {
          ConfigEntities.Add(
            new ConfigEntityConfiguration(sourceConfigEntityConfiguration, copyKeys)
            );
        }
      }

      // DataSources are copied without copyKeys, so the copies are the same whatever the flag is.
      DataSources = new List<DataSource>();
      if (appConfiguration.DataSources != null)
      {
        foreach (DataSource sourceDataSource in appConfiguration.DataSources)
        {
          DataSources.Add(
            new DataSource(sourceDataSource)
            );
        }
      }
    }
  }
}
