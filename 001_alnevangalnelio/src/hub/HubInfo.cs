/*
 * Describes a hub definition as a property bag: scalar settings such as names, labels, scopes,
 * permission flags and ids are read and written directly under keys from the nested Names class,
 * with typed defaults when absent. Nested parts such as starts, queries, logs, forms, activities,
 * requests and single sub-objects are kept in cached wrapper fields over nested property sections.
 * onPropertiesSet rebuilds those wrappers from whatever sections are present. Each add method
 * creates its collection lazily through Properties.New on first use. Collection getters return an
 * empty sequence instead of null, and every setter returns this for chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.accessLevel;
using alnevan.galnelio.app;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.activity;
using alnevan.galnelio.hub.definition.navigation;
using alnevan.galnelio.hub.definition.request;
using alnevan.galnelio.hub.delete;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.form;
using alnevan.galnelio.hub.definition.feed;
using alnevan.galnelio.hub.data;
using alnevan.galnelio.data;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
	public class HubInfo : Propertied, IEntityDef
	{
		#region Construction

		public HubInfo() 
			: base( Names.HubInfo )
		{}

		public HubInfo( PropertyCollection properties ) 
			: base( properties )
		{}

		#endregion

		/// <summary>
		/// For each nested section found in Properties, wraps it in its typed object so the getters
		/// can return it directly. Each section is handled on its own, so the order of these blocks
		/// does not matter.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection startsProperties = Properties.Properties( Names.Starts );
			if ( startsProperties != null )
				_starts = new StartCollection( startsProperties );

			PropertyCollection queriesProperties = Properties.Properties( Names.Queries );
			if ( queriesProperties != null )
				_queries = new QueryInfoCollection( queriesProperties );

			PropertyCollection inflowProperties = Properties.Properties( Names.Inflow );
			if ( inflowProperties != null )
				_inflow = new Inflow( inflowProperties );

			PropertyCollection itemsFormProperties = Properties.Properties( Names.ItemsForm );
			if ( itemsFormProperties != null )
				_itemsForm = new ItemsForm( itemsFormProperties );

			PropertyCollection deleteCascadeProperties = Properties.Properties( Names.DeleteCascade );
			if ( deleteCascadeProperties != null )
				_deleteCascade = new DeleteCascade( deleteCascadeProperties );

			PropertyCollection deletePolicyProperties = Properties.Properties( Names.DeletePolicy );
			if ( deletePolicyProperties != null )
				_deletePolicyInfo = new DeletePolicyInfo( deletePolicyProperties );

			// Unlike the blocks around it, this assignment runs whether or not the section exists,
			// so a missing NotificationEntityDefs section sets the field to null instead of
			// leaving its old value.
			_notificationEntityDefs = Properties.Properties( Names.NotificationEntityDefs )?.ToPropertiedCollection<NotificationEntityDef>();

			PropertyCollection logsProperties = Properties.Properties( Names.Logs );
			if ( logsProperties != null )
				_logs = new LogInfoCollection( logsProperties );

			PropertyCollection logActionsProperties = Properties.Properties( Names.LogActions );
			if ( logActionsProperties != null )
				_logActions = new LogActionInfoCollection( logActionsProperties );

			PropertyCollection formsProperties = Properties.Properties( Names.Forms );
			if ( formsProperties != null )
				_forms = new FormInfoCollection( formsProperties );
			
			PropertyCollection accessLevelValueProperties = Properties.Properties( Names.AccessLevelValues );
			if ( accessLevelValueProperties != null )
				_accessLevelValues = new AccessLevelCollection( accessLevelValueProperties );

			// The Explicit section is read here, and Extent() returns it later.
			PropertyCollection extentProperties = Properties.Properties( Names.Explicit );
			if ( extentProperties != null )
				_explicit = new Explicit( extentProperties );

			PropertyCollection activitiesProperties = Properties.Properties( Names.Activities );
			if ( activitiesProperties != null )
				_activities = new ActivityCollection( activitiesProperties );

			PropertyCollection logDefProperties = Properties.Properties( Names.LogDef );
			if ( logDefProperties != null )
				_logDef = new LogDef( logDefProperties );

			PropertyCollection requestsProperties = Properties.Properties( Names.Requests );
			if ( requestsProperties != null )
				_requests = new RequestCollection( requestsProperties );

			PropertyCollection containerProperties = Properties.Properties( Names.Container );
			if ( containerProperties != null )
				_container = new HubContainer( containerProperties );

			// The item navigator is stored as a collection. ItemNavigatorDefFactory.Create builds
			// each element from its properties, so the concrete ItemNavigatorDef type is chosen by
			// the factory rather than fixed here.
			PropertyCollection itemNavigator = Properties.Properties( Names.ItemNavigator );
			if ( itemNavigator != null )
				_itemNavigator = new PropertiedCollection<ItemNavigatorDef>( itemNavigator, ItemNavigatorDefFactory.Create );

			PropertyCollection multiEdit = Properties.Properties( Names.MultiEdit );
			if ( multiEdit != null )
				_multiEdit = new MultiEdit( multiEdit );

			PropertyCollection documentSelectorProperties = Properties.Properties( Names.DocumentSelector );
			if ( documentSelectorProperties != null )
				_documentSelector = new DocumentSelector( documentSelectorProperties );

			PropertyCollection previewDetailViewerProperties = Properties.Properties( Names.PreviewDetailViewer );
			if ( previewDetailViewerProperties != null )
				_previewDetailViewer = new PreviewDetailViewer( previewDetailViewerProperties );

			PropertyCollection entityDefLabellingProperties = Properties.Properties( Names.EntityDefLabeling );
			if ( entityDefLabellingProperties != null )
				_entityDefLabeling = new EntityDefLabeling( entityDefLabellingProperties );
		}

		public string StartsGroupName()
		{
			return Properties.String( Names.StartsGroupName );
		}

		public HubInfo StartsGroupName( string name )
		{
			Properties.String( Names.StartsGroupName, name );
			return this;
		}

		/// <summary>
		/// The first call creates the starts collection from Properties.New(Names.Starts), and
		/// later calls append to that same collection.
		/// </summary>
		public HubInfo Start( Start start )
		{
			if ( _starts == null )
				_starts = new StartCollection( Properties.New( Names.Starts ) );

			_starts.Add( start );
			return this;
		}

		public IEnumerable<Start> Starts()
		{
			// Returns an empty sequence when no starts have been loaded or added, so callers can
			// enumerate without a null check.
			return _starts ?? Enumerable.Empty<Start>();
		}

		public HubInfo Query( QueryInfo query )
		{
			if ( _queries == null )
				_queries = new QueryInfoCollection( Properties.New( Names.Queries ) );

			_queries.Add( query );

			return this;
		}

		public IEnumerable<QueryInfo> Queries()
		{
			return _queries ?? Enumerable.Empty<QueryInfo>();
		}

		/// <summary>
		/// Nullable: LongOrDefault yields null when no Marker is stored.
		/// </summary>
		public long? Marker()
		{
			return Properties.LongOrDefault( Names.Marker );
		}

		public HubInfo Marker( long? marker )
		{
			Properties.Long( Names.Marker, marker );
			return this;
		}

		public HubContainer Container()
		{
			return _container;
		}

		/// <summary>
		/// Accepts null. A null container passes null properties and clears the cached field, which
		/// keeps the two consistent.
		/// </summary>
		public HubInfo Container( HubContainer container )
		{
			Properties.Properties( Names.Container, container?.Properties );
			_container = container;
			return this;
		}

		/// <summary>
		/// inflow must not be null because its Properties are read. A new Inflow wrapper is built
		/// over those properties instead of caching the argument itself, and that wrapper's
		/// properties are what get stored.
		/// </summary>
		public HubInfo Inflow( Inflow inflow )
		{
			_inflow = new Inflow( inflow.Properties );
			Properties.Properties( Names.Inflow, _inflow.Properties );
			return this;
		}

		public IEnumerable<Activity> Activities()
		{
			return _activities ?? Enumerable.Empty<Activity>();
		}

		/// <summary>
		/// Lazily creates the activities collection on first add, in the same way as Start and
		/// Query.
		/// </summary>
		public HubInfo Activity( Activity activity )
		{
			if ( _activities == null )
				_activities = new ActivityCollection( Properties.New( Names.Activities ) );

			_activities.Add( activity );

			return this;
		}

		public Inflow Inflow()
		{
			return _inflow;
		}

		/// <summary>
		/// Null is allowed here and clears both the cache and the stored section.
		/// </summary>
		public HubInfo ItemsForm( ItemsForm itemsForm )
		{
			_itemsForm = itemsForm;
			Properties.Properties( Names.ItemsForm, itemsForm?.Properties );
			return this;
		}

		public ItemsForm ItemsForm()
		{
			return _itemsForm;
		}

		/// <summary>
		/// cascade must not be null because cascade.Properties is read first. As with Inflow, a
		/// fresh wrapper over the passed properties is cached and stored.
		/// </summary>
		public HubInfo DeleteCascade( DeleteCascade cascade )
		{
			_deleteCascade = new DeleteCascade( cascade.Properties );
			Properties.Properties( Names.DeleteCascade, _deleteCascade?.Properties );
			return this;
		}

		public DeleteCascade DeleteCascade()
		{
			return _deleteCascade;
		}

		public DeletePolicyInfo DeletePolicy()
		{
			return _deletePolicyInfo;
		}

		public HubInfo DeletePolicy( DeletePolicyInfo deletePolicy )
		{
			_deletePolicyInfo = deletePolicy;
			Properties.Properties( Names.DeletePolicy, deletePolicy?.Properties );
			return this;
		}

		public IEnumerable<Request> Requests()
		{
			return _requests ?? Enumerable.Empty<Request>();
		}

		/// <summary>
		/// Replaces the contents rather than appending: an existing collection is cleared and then
		/// refilled in enumeration order. An empty sequence leaves an existing but empty
		/// collection, and a null sequence fails at the foreach.
		/// </summary>
		public HubInfo Requests( IEnumerable<Request> requests )
		{
			if ( _requests == null )
				_requests = new RequestCollection( Properties.New( Names.Requests ) );
			else
				_requests.Clear();

			foreach ( Request request in requests )
			{
				_requests.Add( request );
			}

			return this;
		}

		public IEnumerable<NotificationEntityDef> NotificationEntityDefs()
		{
			return _notificationEntityDefs ?? Enumerable.Empty<NotificationEntityDef>();
		}

		public HubInfo NotificationEntityDef( NotificationEntityDef notificationEntityDef )
		{
			if ( _notificationEntityDefs == null )
				_notificationEntityDefs = new PropertiedCollection<NotificationEntityDef>( Properties.New( Names.NotificationEntityDefs ) );

			_notificationEntityDefs.Add( notificationEntityDef );

			return this;
		}

		public IEnumerable<LogInfo> Logs()
		{
			return _logs ?? Enumerable.Empty<LogInfo>();
		}

		/// <summary>
		/// Appends to the logs collection, creating it on first use.
		/// </summary>
		public HubInfo Log( LogInfo logInfo )
		{
			if ( _logs == null )
				_logs = new LogInfoCollection( Properties.New( Names.Logs ) );
			
			_logs.Add( logInfo );
			
			return this;
		}

		/// <summary>
		/// Needs _logs to exist already, either loaded in onPropertiesSet or created by Log. On a
		/// hub with no logs, this dereferences null.
		/// </summary>
		public HubInfo RemoveLog( LogInfo info )
		{
			_logs.Remove( info );
			return this;
		}

		public string Name()
		{
			return Properties.String( Names.Name );
		}

		public HubInfo Name( string name )
		{
			Properties.String( Names.Name, name );
			return this;
		}

		public string Label()
		{
			return Properties.String( Names.Label );
		}

		public HubInfo Label( string label )
		{
			Properties.String( Names.Label, label );
			return this;
		}

		/// <summary>
		/// Falls back to AppScope.Default when no value is stored.
		/// </summary>
		public AppScope AppScope()
		{
			return Properties.EnumOrDefault( Names.AppScope, alnevan.galnelio.app.AppScope.Default );
		}

		public HubInfo AppScope( AppScope scope )
		{
			Properties.Enum( Names.AppScope, scope );
			return this;
		}

		public DataScope DataScope()
		{
			return Properties.EnumOrDefault( Names.DataScope, alnevan.galnelio.app.DataScope.Default );
		}

		public HubInfo DataScope( DataScope scope )
		{
			Properties.Enum( Names.DataScope, scope );
			return this;
		}

		/// <summary>
		/// Falls back to AccessLevelRole.None when no value is stored.
		/// </summary>
		public AccessLevelRole AccessLevelRole()
		{
			return Properties.EnumOrDefault( Names.AccessLevelRole,
				alnevan.galnelio.accessLevel.AccessLevelRole.None );
		}

		public HubInfo AccessLevelRole( AccessLevelRole scope )
		{
			Properties.Enum( Names.AccessLevelRole, scope );
			return this;
		}

		public LogDef LogDef()
		{
			return _logDef;
		}

		public HubInfo LogDef( LogDef logDef )
		{
			Properties.Properties( Names.LogDef, logDef?.Properties );
			_logDef = logDef;
			return this;
		}

		public string EntityDef()
		{
			return Properties.String( Names.EntityDef );
		}

		public HubInfo EntityDef( string entityDef )
		{
			Properties.String( Names.EntityDef, entityDef );
			return this;
		}

		public EntityDefLabeling EntityDefLabeling()
		{
			return _entityDefLabeling;
		}

		public HubInfo EntityDefLabeling( EntityDefLabeling entityDefLabeling )
		{
			_entityDefLabeling = entityDefLabeling;
			Properties.Properties( Names.EntityDefLabeling, entityDefLabeling?.Properties );
			return this;
		}

		public string DefaultNewStep()
		{
			return Properties.String( Names.DefaultNewStep );
		}

		public HubInfo DefaultNewStep( string defaultNewStep )
		{
			Properties.String( Names.DefaultNewStep, defaultNewStep );
			return this;
		}

		/// <summary>
		/// Falls back to HubDefType.Explicit when no type is stored.
		/// </summary>
		public HubDefType Type()
		{
			return Properties.EnumOrDefault( Names.Type, HubDefType.Explicit );
		}

		public HubInfo Type( HubDefType hubDefType )
		{
			Properties.Enum( Names.Type, hubDefType );
			return this;
		}

		/// <summary>
		/// Getter for the Explicit section. It is named Extent, while its setter is named Explicit;
		/// both use _explicit.
		/// </summary>
		public Explicit Extent()
		{
			return _explicit;
		}

		public HubInfo Explicit( Explicit extent )
		{
			Properties.Properties( Names.Explicit, extent?.Properties );
			_explicit = extent;
			return this;
		}

		public string ImportExportConfiguration()
		{
			return Properties.String( Names.ImportExportConfiguration );
		}

		public HubInfo ImportExportConfiguration( string name )
		{
			Properties.String( Names.ImportExportConfiguration, name );
			return this;
		}

		/// <summary>
		/// BoolOrDefault with a false default means .Value never sees null, so an unset flag reads
		/// as false. The other Can* getters below follow the same pattern.
		/// </summary>
		public bool CanShare()
		{
			return Properties.BoolOrDefault( Names.CanShare, false ).Value;
		}

		public HubInfo CanShare( bool canShare )
		{
			Properties.Bool( Names.CanShare, canShare );
			return this;
		}

		public bool CanImport()
		{
			return Properties.BoolOrDefault( Names.CanImport, false ).Value;
		}

		public HubInfo CanImport( bool canImport )
		{
			Properties.Bool( Names.CanImport, canImport );
			return this;
		}

		public bool CanExport()
		{
			return Properties.BoolOrDefault( Names.CanExport, false ).Value;
		}

		public HubInfo CanExport( bool canExport )
		{
			Properties.Bool( Names.CanExport, canExport );
			return this;
		}

		public bool CanConfigure()
		{
			return Properties.BoolOrDefault( Names.CanConfigure, false ).Value;
		}

		public HubInfo CanConfigure( bool canConfigure )
		{
			Properties.Bool( Names.CanConfigure, canConfigure );
			return this;
		}

		public bool CanCreateReport()
		{
			return Properties.BoolOrDefault( Names.CanCreateReport, false ).Value;
		}

		public HubInfo CanCreateReport( bool canCreateReport )
		{
			Properties.Bool( Names.CanCreateReport, canCreateReport );
			return this;
		}

		public bool CanViewReports()
		{
			return Properties.BoolOrDefault( Names.CanViewReports, false ).Value;
		}

		public HubInfo CanViewReports( bool canViewReports )
		{
			Properties.Bool( Names.CanViewReports, canViewReports );
			return this;
		}

		public bool CanViewRequests()
		{
			return Properties.BoolOrDefault( Names.CanViewRequests, false ).Value;
		}

		public HubInfo CanViewRequests( bool canViewRequests )
		{
			Properties.Bool( Names.CanViewRequests, canViewRequests );
			return this;
		}

		public bool CanCreateRequest()
		{
			return Properties.BoolOrDefault( Names.CanCreateRequest, false ).Value;
		}

		public HubInfo CanCreateRequest( bool canCreateRequest )
		{
			Properties.Bool( Names.CanCreateRequest, canCreateRequest );
			return this;
		}

		public bool CanCreateFolder()
		{
			return Properties.BoolOrDefault( Names.CanCreateFolder, false ).Value;
		}

		public HubInfo CanCreateFolder( bool canCreateFolder )
		{
			Properties.Bool( Names.CanCreateFolder, canCreateFolder );
			return this;
		}

		public bool CanEditFolder()
		{
			return Properties.BoolOrDefault( Names.CanEditFolder, false ).Value;
		}

		public HubInfo CanEditFolder( bool canEditFolder )
		{
			Properties.Bool( Names.CanEditFolder, canEditFolder );
			return this;
		}

		public bool CanDeleteFolder()
		{
			return Properties.BoolOrDefault( Names.CanDeleteFolder, false ).Value;
		}

		public HubInfo CanDeleteFolder( bool canDeleteFolder )
		{
			Properties.Bool( Names.CanDeleteFolder, canDeleteFolder );
			return this;
		}

		public bool CanViewFolder()
		{
			return Properties.BoolOrDefault( Names.CanViewFolder, false ).Value;
		}

		public HubInfo CanViewFolder( bool canViewFolder )
		{
			Properties.Bool( Names.CanViewFolder, canViewFolder );
			return this;
		}

		public bool CanSendFolderLink()
		{
			return Properties.BoolOrDefault( Names.CanSendFolderLink, false ).Value;
		}

		public HubInfo CanSendFolderLink( bool canSendFolderLink )
		{
			Properties.Bool( Names.CanSendFolderLink, canSendFolderLink );
			return this;
		}

		public string SendSubject()
		{
			return Properties.String( Names.SendSubject );
		}

		public HubInfo SendSubject( string subject )
		{
			Properties.String( Names.SendSubject, subject );
			return this;
		}

		/// <summary>
		/// Tri-state: returns null when nothing is stored, and the setter accepts null as well.
		/// </summary>
		public bool? IsSuppressed()
		{
			return Properties.BoolOrDefault( Names.IsSuppressed );
		}

		public HubInfo IsSuppressed( bool? isSupppressed )
		{
			Properties.Bool( Names.IsSuppressed, isSupppressed);
			return this;
		}

		/// <summary>
		/// The getter returns false when the value is absent, even though the setter takes a
		/// nullable bool.
		/// </summary>
		public bool UsesApprovalCompositeDocument()
		{
			return Properties.BoolOrDefault( Names.UsesApprovalCompositeDocument, false ).Value;
		}

		public HubInfo UsesApprovalCompositeDocument( bool? usesApprovalCompositeDocument )
		{
			Properties.Bool( Names.UsesApprovalCompositeDocument, usesApprovalCompositeDocument );
			return this;
		}

		/// <summary>
		/// When no log actions exist, returns the shared empty ordered instance rather than null.
		/// </summary>
		public IEnumerable<LogActionInfo> LogActions()
		{
			return _logActions ?? OrderedHelper<LogActionInfo>.Empty;
		}

		/// <summary>
		/// Replaces the whole list: createLogActions makes sure the collection exists, then it is
		/// cleared and filled from logActionInfos in order.
		/// </summary>
		public HubInfo LogActions( IEnumerable<LogActionInfo> logActionInfos )
		{
			createLogActions();
			_logActions.Clear();
			_logActions.AddRange( logActionInfos );
			return this;
		}

		public HubInfo LogAction( LogActionInfo logActionInfo )
		{
			createLogActions();
			_logActions.Add( logActionInfo );
			return this;
		}

		/// <summary>
		/// Shared lazy initialisation for LogActions and LogAction, so both write into the same
		/// stored section.
		/// </summary>
		private void createLogActions()
		{
			if ( _logActions == null )
				_logActions = new LogActionInfoCollection( Properties.New( Names.LogActions ) );
		}

		/// <summary>
		/// Returns an IOrdered view and falls back to an empty one when no forms exist.
		/// </summary>
		public IOrdered<FormInfo> Forms()
		{
			return _forms ?? OrderedHelper<FormInfo>.Empty;
		}

		public HubInfo Form( FormInfo form )
		{
			if ( _forms == null )
				_forms = new FormInfoCollection( Properties.New( Names.Forms ) );
			
			_forms.Add( form );
			
			return this;
		}

		public IOrdered<AccessLevelValue> AccessLevelValues()
		{
			return _accessLevelValues ?? OrderedHelper<AccessLevelValue>.Empty;
		}

		/// <summary>
		/// Creates the access-level collection on first add, then appends.
		/// </summary>
		public HubInfo AccessLevelValue( AccessLevelValue accessLevelValue )
		{
			if ( _accessLevelValues == null )
				_accessLevelValues = new AccessLevelCollection( Properties.New( Names.AccessLevelValues ) );

			_accessLevelValues.Add( accessLevelValue );

			return this;
		}

		/// <summary>
		/// The read is nullable and gives null when absent, while the setter takes a non-nullable
		/// long.
		/// </summary>
		public long? DomainPartitionId()
		{
			return Properties.LongOrDefault( Names.DomainPartitionId );
		}

		public HubInfo DomainPartitionId( long domainPartitionId )
		{
			Properties.Long( Names.DomainPartitionId, domainPartitionId );
			return this;
		}

		public string ProcessSourceLabelPath()
		{
			return Properties.String( Names.ProcessSourceLabelPath );
		}

		public HubInfo ProcessSourceLabelPath( string processSourceLabelPath )
		{
			Properties.String( Names.ProcessSourceLabelPath, processSourceLabelPath );
			return this;
		}

		public string HistoryTitleAttributePath()
		{
			return Properties.String( Names.HistoryTitleAttributePath );
		}

		public HubInfo HistoryTitleAttributePath( string historyTitleAttributePath )
		{
			Properties.String( Names.HistoryTitleAttributePath, historyTitleAttributePath );
			return this;
		}
		/// <summary>
		/// The navigator is kept as a collection, and only its first element is returned. The
		/// result is null when the collection is missing or empty.
		/// </summary>
		public ItemNavigatorDef ItemNavigator()
		{
			return _itemNavigator?.FirstOrDefault();
		}

		/// <summary>
		/// Clears any existing entries first, so the collection holds at most one navigator after
		/// this call. For example, calling with A and then with null leaves an empty collection,
		/// and ItemNavigator() then returns null.
		/// </summary>
		public HubInfo ItemNavigator( ItemNavigatorDef itemNavigator )
		{
			_itemNavigator?.Clear();

			if ( itemNavigator != null )
			{
				if ( _itemNavigator == null )
					_itemNavigator = new PropertiedCollection<ItemNavigatorDef>( Properties.New( Names.ItemNavigator ) );

				_itemNavigator.Add( itemNavigator );
			}
			return this;
		}

		public MultiEdit MultiEdit()
		{
			return _multiEdit;
		}

		/// <summary>
		/// Accepts null, which clears both the stored section and the cache.
		/// </summary>
		public HubInfo MultiEdit( MultiEdit multiEdit )
		{
			Properties.Properties( Names.MultiEdit, multiEdit?.Properties );
			_multiEdit = multiEdit;
			return this;
		}

		/// <summary>
		/// Always returns false. Nothing is read from or stored in Properties.
		/// </summary>
		public bool IncludeProcessors()
		{
			return false;
		}

		public DocumentSelector DocumentSelector()
		{
			return _documentSelector;
		}

		/// <summary>
		/// The cache is set before the properties here, which is the reverse of MultiEdit. Both end
		/// up holding the same object.
		/// </summary>
		public HubInfo DocumentSelector( DocumentSelector documentSelector )
		{
			_documentSelector = documentSelector;
			Properties.Properties( Names.DocumentSelector, documentSelector?.Properties );
			return this;
		}

		public PreviewDetailViewer PreviewDetailViewer()
		{
			return _previewDetailViewer;
		}

		public HubInfo PreviewDetailViewer( PreviewDetailViewer previewDetailViewer )
		{
			_previewDetailViewer = previewDetailViewer;
			Properties.Properties( Names.PreviewDetailViewer, previewDetailViewer?.Properties );
			return this;
		}

		#region Property names

		/// <summary>
		/// Keys under which each value is stored in Properties. Renaming a key means values already
		/// stored under the old name are no longer found.
		/// </summary>
		private static class Names
		{
			public const string HubInfo = "HubInfo";
			public const string Starts                      = "Starts";
			public const string StartsGroupName             = "StartsGroupName";
			public const string Queries                     = "Queries";
			public const string Inflow                      = "Inflow";
			public const string ItemsForm                   = "ItemsForm";
			public const string Name                        = "Name";
			public const string Label                       = "Label";
			public const string EntityDef                   = "EntityDef";
			public const string DefaultNewStep              = "DefaultNewStep";
			public const string Logs                        = "Logs";
			public const string LogDef                      = "LogDef";
			public const string CanShare                    = "CanShare";
			public const string CanImport                   = "CanImport";
			public const string CanExport                   = "CanExport";
			public const string ImportExportConfiguration   = "ImportExportConfiguration";
			public const string CanConfigure                = "CanConfigure";
			public const string SendSubject                 = "SendSubject";
			public const string Forms                       = "Forms";
			public const string AppScope                    = "AppScope";
			public const string DomainPartitionId           = "DomainPartitionId";
			public const string CanCreateReport             = "CanCreateReport";
			public const string CanViewReports              = "CanViewReports";
			public const string CanViewRequests             = "CanViewRequests";
			public const string CanCreateRequest            = "CanCreateRequest";
			public const string CanCreateFolder             = "CanCreateFolder";
			public const string CanDeleteFolder             = "CanDeleteFolder";
			public const string CanEditFolder               = "CanEditFolder";
			public const string CanViewFolder               = "CanViewFolder";
			public const string CanSendFolderLink           = "CanSendFolderLink";
			public const string DeleteCascade               = "DeleteCascade";
			public const string Explicit                    = "Explicit";
			public const string Type                        = "Type";
			public const string IsSuppressed                = "IsSuppressed";
			public const string UsesApprovalCompositeDocument = "UsesApprovalCompositeDocument";
			public const string Activities                  = "Activities";
			public const string Requests                    = "Requests";
			public const string ProcessSourceLabelPath      = "ProcessSourceLabelPath";
			public const string HistoryTitleAttributePath   = "HistoryTitleAttributePath";
			public const string AccessLevelRole				= "AccessLevelRole";
			public const string AccessLevelValues			= "AccessLevelValues";
			public const string Container                   = "Container";
			public const string Marker                      = "Marker";
			public const string DeletePolicy                = "DeletePolicy";
			public const string NotificationEntityDefs      = "NotificationEntityDefs";
			public const string LogActions                  = "LogActions";
			public const string DataScope                   = "DataScope";
			public const string ItemNavigator               = "ItemNavigator";
			public const string MultiEdit                   = "MultiEdit";
			public const string DocumentSelector            = "DocumentSelector";
			public const string PreviewDetailViewer         = "PreviewDetailViewer";
			public const string EntityDefLabeling           = "EntityDefLabeling";
		}

		#endregion

		#region Fields

		/// <summary>
		/// Cached wrappers over nested property sections. Each stays null until onPropertiesSet
		/// finds its section or a setter or add method creates it, and the getters handle that
		/// null.
		/// </summary>
		private AccessLevelCollection _accessLevelValues;
		private LogDef _logDef;
		private StartCollection _starts;
		private QueryInfoCollection _queries;
		private PropertiedCollection<NotificationEntityDef> _notificationEntityDefs;
		private LogInfoCollection _logs;
		private LogActionInfoCollection _logActions;
		private FormInfoCollection _forms;
		private Inflow _inflow;
		private ItemsForm _itemsForm;
		private Explicit _explicit;
		private ActivityCollection _activities;
		private DeleteCascade _deleteCascade;
		private RequestCollection _requests;
		private HubContainer _container;
		private PropertiedCollection<ItemNavigatorDef> _itemNavigator;
		private MultiEdit _multiEdit;
		private DocumentSelector _documentSelector;
		private PreviewDetailViewer _previewDetailViewer; 
		private EntityDefLabeling _entityDefLabeling;
		private DeletePolicyInfo _deletePolicyInfo;

		#endregion
	}
}
