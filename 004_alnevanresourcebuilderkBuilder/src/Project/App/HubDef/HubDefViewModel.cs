/*
 * Edits a hub definition resource and also acts as the data source for its flow diagram. Simple
 * properties write straight through to the wrapped Resource and raise dirty notifications.
 * Single-slot children (permissions, parenting, child insert, log def) are kept in Children and in
 * the matching Resource slot at the same time. The diagram reads step view models from _items as
 * nodes and ConnectorNodeViewModel edges from _links; the edges are derived from StepToDirective
 * directives on commands and on-event handlers. Open rebuilds both lists, and change messages from
 * this hub's own subtree rebuild the links while _isBuilding is false.
 */
using System.Threading.Tasks;
using System.Threading;
using Caliburn.Micro;
using static alnevan.resourcebuilder.kBuilder.Core.GroupNotifyCollection;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.activity;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.variable.cost;
using alnevan.galnelio.hub.query;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log.ItemBehavior;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.Command;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.OnEvent;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.TaskDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Start;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.LogDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Variable;
using alnevan.galnelio.hub.definition.form;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.PortableView;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Xml.Linq;
using Telerik.Windows.Diagrams.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
	/// <summary>
	/// The IObservableGraphSource members are implemented explicitly, so the diagram reaches them
	/// only through that interface. Both IHandle implementations receive messages only after
	/// OnInitializeViewModel has subscribed this instance to the event aggregator.
	/// </summary>
	[LocalizedDisplayName(typeof(HubDefViewModel))]
	public
	class HubDefViewModel :
		DynamicViewModel< alnevan.galnelio.hub.definition.HubDef >,
		IObservableGraphSource,
		ICloneableViewModel,
		IProvideResourcesViewModel,
		IProvideEntityDefsViewModel,
		IHandle< ViewModelChangedEventMessage >,
		IHandle< GroupNotifyChangedEventMessage >
	{
		#region Fields

		/// <summary>
		/// Set while this class changes Children, Steps or directives itself. The
		/// ViewModelChangedEventMessage handler skips rebuilding links while it is true. It is a
		/// plain flag, not a counter, so any inner set-and-clear also clears it for an outer scope.
		/// </summary>
		private bool _isBuilding;
		/// <summary>
		/// Backing fields for the single-slot children. Each setter keeps the field, its entry in
		/// Children and the matching slot on Resource in step.
		/// </summary>
		private LogDefViewModel _logDef;
		private PermissionViewModel _sharePermission;
		private PermissionViewModel _sendPermission;
		private PermissionViewModel _editPermission;
		private PermissionViewModel _viewPermission;
		private PermissionViewModel _processPermission;
		private PermissionViewModel _copyPermission;
		private PermissionViewModel _deletePermission;
		private PermissionViewModel _historyPermission;
		private PermissionViewModel _createReportPermission;
		private PermissionViewModel _reportsPermission;
		private PermissionViewModel _importPermission;
		private PermissionViewModel _exportPermission;
		private PermissionViewModel _createFolderPermission;
		private PermissionViewModel _deleteFolderPermission;
		private PermissionViewModel _editFolderPermission;
		private PermissionViewModel _viewFolderPermission;
		private PermissionViewModel _sendFolderLinkPermission;
		private ParentingViewModel _parenting;
		private ChildInsertViewModel _childInsert;
		/// <summary>
		/// Held only in Children, never written to Resource, so a popup is not saved with the hub
		/// definition.
		/// </summary>
		private IViewModel _popup;

		#endregion

		#region Properties

		[Browsable( true )]
		[LocalizedDisplayName( typeof( HubDefViewModel ), nameof( Name ) )]
		[LocalizedDescription( typeof( HubDefViewModel ), nameof( Name ) )]
		public
		override string Name
		{
			// The name lives on the resource, not in a view-model field, so the getter always
			// reflects the stored value.
			get => Resource.Name();
			set
			{
				// Validation runs only on a real change, so re-assigning the current name never
				// throws, even if that name would now fail IsValidName.
				if( Resource.Name() != value )
				{
					if( Shell.ApplicationService.IsValidName( value ) == false )
					{
						// Thrown before anything is written, so a rejected name leaves Resource,
						// DisplayName and the dirty state untouched.
						throw new Exception( "Invalid Name" );
					}

					Resource.Name( value );
					// Keeps the displayed title equal to the stored name after a rename.
					DisplayName = value;
					DirtyNotifyOfPropertyChange( nameof( Name ) );
				}
			}
		}

		/// <summary>
		/// TitleName only decorates the base title; Name and DisplayName stay unsuffixed.
		/// </summary>
		public override string TitleName => base.TitleName + " (BETA)";
		public override Uri IconSource => ImageSourceHelper.GetResource( "HubDef.png" );

		/// <summary>
		/// Stored as a dynamic property value instead of through a Resource accessor. GetEntityDefs
		/// yields it as the hub's own entity def.
		/// </summary>
		[Browsable( false )]
		public string EntityDef
		{
			get => this.GetPropertyValue< string >( nameof( EntityDef ) );
			set => SetPropertyValue( nameof( EntityDef ), value );
		}

		/// <summary>
		/// Hidden from the default grid; CreateInspectableObjectBuilder adds a label editor for it
		/// instead.
		/// </summary>
		[Browsable( false )]
		[LocalizedDisplayName( typeof( HubDefViewModel ), nameof( Label ) )]
		[LocalizedDescription( typeof( HubDefViewModel ), nameof( Label ) )]
		public
		string Label
		{
			get => Resource.Label();
			set
			{
				// Comparing first skips both the write and the dirty notification when the value
				// is unchanged. The same pattern is used by Disabled, DefaultNewStep,
				// ImportExportConfiguration and SendSubject.
				if( Resource.Label() != value )
				{
					Resource.Label( value );
					DirtyNotifyOfPropertyChange( nameof( Label ) );
				}
			}
		}

		/// <summary>
		/// The only flag here left browsable, so it shows in the default property grid.
		/// </summary>
		[LocalizedDisplayName( typeof( HubDefViewModel ), nameof( Disabled ) )]
		[LocalizedDescription( typeof( HubDefViewModel ), nameof( Disabled ) )]
		public
		bool Disabled
		{
			get => Resource.Disabled();
			set
			{
				if( Resource.Disabled() != value )
				{
					Resource.Disabled( value );
					DirtyNotifyOfPropertyChange( nameof( Disabled ) );
				}
			}
		}


		/// <summary>
		/// Edited through a combo box filled from StepList, with an empty entry allowed.
		/// </summary>
		[Browsable( false )]
		[LocalizedDisplayName( typeof( HubDefViewModel ), nameof( DefaultNewStep ) )]
		[LocalizedDescription( typeof( HubDefViewModel ), nameof( DefaultNewStep ) )]
		public
		string DefaultNewStep
		{
			get => Resource.DefaultNewStep();
			set
			{
				if( Resource.DefaultNewStep() != value )
				{
					Resource.DefaultNewStep( value );
					DirtyNotifyOfPropertyChange( nameof( DefaultNewStep ) );
				}
			}
		}

		/// <summary>
		/// Edited through a combo box filled from App.DocumentSheetList, with an empty entry
		/// allowed.
		/// </summary>
		[Browsable( false )]
		[LocalizedDisplayName( typeof( HubDefViewModel ), nameof( ImportExportConfiguration ) )]
		[LocalizedDescription( typeof( HubDefViewModel ), nameof( ImportExportConfiguration ) )]
		public
		string ImportExportConfiguration
		{
			get => Resource.ImportExportConfiguration();
			set
			{
				if( Resource.ImportExportConfiguration() != value )
				{
					Resource.ImportExportConfiguration( value );
					DirtyNotifyOfPropertyChange( nameof( ImportExportConfiguration ) );
				}
			}
		}

		[Browsable( false )]
		[LocalizedDisplayName( typeof( HubDefViewModel ), nameof( SendSubject ) )]
		[LocalizedDescription( typeof( HubDefViewModel ), nameof( SendSubject ) )]
		public
		string SendSubject
		{
			get => Resource.SendSubject();
			set
			{
				if( Resource.SendSubject() != value )
				{
					Resource.SendSubject( value );
					DirtyNotifyOfPropertyChange( nameof( SendSubject ) );
				}
			}
		}

		public override bool CanOpen => true;
		/// <summary>
		/// These name lists are recomputed on every read and sorted with the default string
		/// comparer. Duplicates are kept unless Distinct is called.
		/// </summary>
		public IEnumerable< string > ApprovalList => Approvals.Select( a => a.Name ).OrderBy( s => s );
		public IEnumerable< string > DirectiveSetsList => DirectiveSets.Select( d => d.Name ).OrderBy( s => s );
		public IEnumerable< string > PortableViewUsageModes => Enum.GetValues( typeof(PortableViewUsageMode) ).Cast< PortableViewUsageMode >().Select( o => o.ToString() );
		/// <summary>
		/// Local query names come first, unprefixed and sorted. They are followed by the sorted,
		/// distinct queries of every other hub def found through GetAllResourcesForApp, each
		/// written as the app root name, a colon and the query name. The filter drops this hub def
		/// itself (same app root and same name), so its own queries are not listed twice. For
		/// example, a local "Orders" shows as "Orders", while "Orders" in another hub of an app
		/// rooted at "Sales" shows as "Sales:Orders". ResolveQuery parses the same format.
		/// </summary>
		public IEnumerable< string > QueryList => AppQueryList.Concat( Shell.ApplicationService.GetAllResourcesForApp< alnevan.galnelio.hub.query.Query >( App.Resource, a => a.HubDefs?.Where( hd => Shell.ApplicationService.GetAppRootName( a ) != App.RootName || hd.Name() != Name ).SelectMany( hd => hd.Queries() ) ?? Enumerable.Empty< alnevan.galnelio.hub.query.Query >() ).Select( q => Shell.ApplicationService.GetAppRootName( q.App ) + ":" + q.Resource.Name() ).Distinct().OrderBy( s => s ) );
		public IEnumerable< string > AppQueryList => Queries.Select( s => s.Name ).Distinct().OrderBy( s => s );
		public IEnumerable< string > StepList => Steps.Select( s => s.Name ).OrderBy( s => s );
		public IEnumerable< string > ActorList => Actors.Select( a => a.Name ).OrderBy( s => s );
		public IEnumerable< string > OnEventList => OnEvents.Select( o => o.Name ).OrderBy( s => s );
		public IEnumerable< string > PortableViewList => PortableViews.Select( p => p.Name ).OrderBy( s => s );
		/// <summary>
		/// Only the private setter can change the slot. It follows the permission-slot pattern
		/// except that no tree menu item is re-queried.
		/// </summary>
		public LogDefViewModel LogDef
		{
			get => _logDef;
			private set
			{
				if( _logDef != value )
				{
					if( _logDef != null )
					{
						Children.Remove( _logDef );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_logDef = value;
					Resource.LogDef( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( LogDef ) );
				}
			}
		}

		/// <summary>
		/// Forms are looked up by the collection name "Forms" rather than through a typed property.
		/// </summary>
		public IEnumerable< string > FormList => this.GetCollection< IResourceViewModel< Form > >( "Forms" ).Select( f => f.Name ).OrderBy( s => s );
		public IEnumerable< string > MapDefList => MapDefs.Select( m => m.Name ).OrderBy( s => s );
		/// <summary>
		/// Lists names of every descendant resource view model except variables and cost variable
		/// items. Sorting happens before Distinct, so the result is sorted with duplicates removed.
		/// </summary>
		public IEnumerable< string > VariablesList => this.GetDescendants< IResourceViewModel >( r => !( r.Resource is alnevan.galnelio.hub.definition.variable.Variable ) && !( r.Resource is CostVariableItem ) ).Select( r => r.Name ).OrderBy( s => s ).Distinct();
		/// <summary>
		/// Flattens the variables of all variable sets; the same name can appear more than once if
		/// two sets share it.
		/// </summary>
		public IEnumerable< string > VariableNamesList => VariableSets.SelectMany( vs => vs.Variables ).Select( v => v.Name ).OrderBy( s => s );
		public IEnumerable< string > VariableSetsList => VariableSets.Select( v => v.Name ).OrderBy( s => s );
		public IEnumerable< string > ViewDefList => ViewDefs.GetChildren< ViewDefViewModel >().Select( v => v.Name ).OrderBy( s => s );

		#region Collection View Models

		public CollectionViewModel< ActivityViewModel > Activities
		{
			get; private set;
		}

		public CollectionViewModel< IResourceViewModel< alnevan.galnelio.hub.definition.Actor > > Actors
		{
			get; private set;
		}

		public CollectionViewModel< ApprovalViewModel > Approvals
		{
			get; private set;
		}

		public CollectionViewModel< DirectiveSetViewModel > DirectiveSets
		{
			get; private set;
		}

		public CollectionViewModel< ItemBehaviorViewModel > ItemBehaviors
		{
			get; private set;
		}

		public CollectionViewModel< alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log.LogViewModel > Logs
		{
			get; private set;
		}

		/// <summary>
		/// Computed on each read from the generic collection lookup, not stored like the other
		/// collections.
		/// </summary>
		public
		ICollectionViewModel< IResourceViewModel< alnevan.galnelio.hub.definition.MapDef > > MapDefs => this.GetCollection<IResourceViewModel< alnevan.galnelio.hub.definition.MapDef >>( nameof( MapDefs ) );

		public
		CollectionViewModel< IResourceViewModel< alnevan.galnelio.hub.definition.OnDirective > > OnDirectives
		{
			get; private set;
		}

		public CollectionViewModel< OnEventViewModel > OnEvents
		{
			get; private set;
		}

		public CollectionViewModel< PortableViewViewModel > PortableViews
		{
			get; private set;
		}

		public
		ICollectionViewModel< IResourceViewModel< alnevan.galnelio.hub.query.Query > > Queries => this.GetCollection<IResourceViewModel< alnevan.galnelio.hub.query.Query >>( nameof( Queries ) );

		public CollectionViewModel< StepViewModel > Steps
		{
			get; private set;
		}

		public CollectionViewModel< StartViewModel > Starts
		{
			get; private set;
		}

		public CollectionViewModel< VariableSetViewModel > VariableSets
		{
			get; private set;
		}

		/// <summary>
		/// Uses a derived collection; ViewDefList reads the ViewDefViewModel children from it.
		/// </summary>
		public
		ICollectionDerivedViewModel< ViewDefViewModel > ViewDefs => this.GetCollectionDerived<ViewDefViewModel>( nameof( ViewDefs ) );

		#endregion Collection View Models

		#region Permission View Models

		/// <summary>
		/// Shared pattern for every slot setter. It removes the old child from Children, adds the
		/// new one, re-sorts and selects it unless the app is opening. It then stores the field,
		/// writes the Resource slot and raises a dirty notification. Last, it re-queries the tree
		/// menu item that has the property's name so its add command's enablement follows the slot.
		/// First throws if no such menu item exists, so every slot needs a matching menu entry.
		/// Assigning null empties the slot on the view model and on the resource.
		/// </summary>
		public PermissionViewModel CreateFolderPermission
		{
			get => _createFolderPermission;
			set
			{
				if( _createFolderPermission != value )
				{
					if( _createFolderPermission != null )
					{
						Children.Remove( _createFolderPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_createFolderPermission = value;
					Resource.CreateFolderPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( CreateFolderPermission ) );
					// Re-queried after the field is set, so CanExecute sees the new slot state.
					TreeMenuItems.First( m => m?.Name == nameof( CreateFolderPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel CreateReportPermission
		{
			get => _createReportPermission;
			set
			{
				if( _createReportPermission != value )
				{
					if( _createReportPermission != null )
					{
						Children.Remove( _createReportPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_createReportPermission = value;
					Resource.CreateReportPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( CreateReportPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( CreateReportPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel DeleteFolderPermission
		{
			get => _deleteFolderPermission;
			set
			{
				if( _deleteFolderPermission != value )
				{
					if( _deleteFolderPermission != null )
					{
						Children.Remove( _deleteFolderPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_deleteFolderPermission = value;
					Resource.DeleteFolderPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( DeleteFolderPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( DeleteFolderPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel EditFolderPermission
		{
			get => _editFolderPermission;
			set
			{
				if( _editFolderPermission != value )
				{
					if( _editFolderPermission != null )
					{
						Children.Remove( _editFolderPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_editFolderPermission = value;
					Resource.EditFolderPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( EditFolderPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( EditFolderPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel EditPermission
		{
			get => _editPermission;
			set
			{
				if( _editPermission != value )
				{
					if( _editPermission != null )
					{
						Children.Remove( _editPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_editPermission = value;
					Resource.EditPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( EditPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( EditPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel ExportPermission
		{
			get => _exportPermission;
			set
			{
				if( _exportPermission != value )
				{
					if( _exportPermission != null )
					{
						Children.Remove( _exportPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_exportPermission = value;
					Resource.ExportPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( ExportPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( ExportPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel CopyPermission
		{
			get => _copyPermission;
			set
			{
				if( _copyPermission != value )
				{
					if( _copyPermission != null )
					{
						Children.Remove( _copyPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_copyPermission = value;
					Resource.CopyPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( CopyPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( CopyPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel DeletePermission
		{
			get => _deletePermission;
			set
			{
				if( _deletePermission != value )
				{
					if( _deletePermission != null )
					{
						Children.Remove( _deletePermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_deletePermission = value;
					Resource.DeletePermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( DeletePermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( DeletePermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel HistoryPermission
		{
			get => _historyPermission;
			set
			{
				if( _historyPermission != value )
				{
					if( _historyPermission != null )
					{
						Children.Remove( _historyPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_historyPermission = value;
					Resource.HistoryPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( HistoryPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( HistoryPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel ImportPermission
		{
			get => _importPermission;
			set
			{
				if( _importPermission != value )
				{
					if( _importPermission != null )
					{
						Children.Remove( _importPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_importPermission = value;
					Resource.ImportPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( ImportPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( ImportPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel ProcessPermission
		{
			get => _processPermission;
			set
			{
				if( _processPermission != value )
				{
					if( _processPermission != null )
					{
						Children.Remove( _processPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_processPermission = value;
					Resource.ProcessPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( ProcessPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( ProcessPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel ReportsPermission
		{
			get => _reportsPermission;
			set
			{
				if( _reportsPermission != value )
				{
					if( _reportsPermission != null )
					{
						Children.Remove( _reportsPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_reportsPermission = value;
					Resource.ReportsPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( ReportsPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( ReportsPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel SendFolderLinkPermission
		{
			get => _sendFolderLinkPermission;
			set
			{
				if( _sendFolderLinkPermission != value )
				{
					if( _sendFolderLinkPermission != null )
					{
						Children.Remove( _sendFolderLinkPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_sendFolderLinkPermission = value;
					Resource.SendFolderLinkPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( SendFolderLinkPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( SendFolderLinkPermission ) ).RequeryCanExecute();
				}
			}
		}

		/// <summary>
		/// Private setter: only AddSendPermission and OnChildrenChanged can change this slot.
		/// </summary>
		public PermissionViewModel SendPermission
		{
			get => _sendPermission;
			private set
			{
				if( _sendPermission != value )
				{
					if( _sendPermission != null )
					{
						Children.Remove( _sendPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_sendPermission = value;
					Resource.SendPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( SendPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( SendPermission ) ).RequeryCanExecute();
				}
			}
		}

		/// <summary>
		/// Private setter, like SendPermission, so only AddSharePermission and OnChildrenChanged
		/// assign it.
		/// </summary>
		public PermissionViewModel SharePermission
		{
			get => _sharePermission;
			private set
			{
				if( _sharePermission != value )
				{
					if( _sharePermission != null )
					{
						Children.Remove( _sharePermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_sharePermission = value;
					Resource.SharePermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( SharePermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( SharePermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel ViewFolderPermission
		{
			get => _viewFolderPermission;
			set
			{
				if( _viewFolderPermission != value )
				{
					if( _viewFolderPermission != null )
					{
						Children.Remove( _viewFolderPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_viewFolderPermission = value;
					Resource.ViewFolderPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( ViewFolderPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( ViewFolderPermission ) ).RequeryCanExecute();
				}
			}
		}

		public PermissionViewModel ViewPermission
		{
			get => _viewPermission;
			set
			{
				if( _viewPermission != value )
				{
					if( _viewPermission != null )
					{
						Children.Remove( _viewPermission );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_viewPermission = value;
					Resource.ViewPermission( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( ViewPermission ) );
					TreeMenuItems.First( m => m?.Name == nameof( ViewPermission ) ).RequeryCanExecute();
				}
			}
		}

		#endregion

		#region Service View Models

		/// <summary>
		/// Follows the slot pattern and writes Resource.Parenting, so removing the child also
		/// clears the parenting data from the definition.
		/// </summary>
		public ParentingViewModel Parenting
		{
			get => _parenting;
			set
			{
				if( _parenting != value )
				{
					if( _parenting != null )
					{
						Children.Remove( _parenting );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_parenting = value;
					Resource.Parenting( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( Parenting ) );
					TreeMenuItems.First( m => m?.Name == nameof( Parenting ) ).RequeryCanExecute();
				}
			}
		}

		/// <summary>
		/// Same slot pattern, backed by Resource.ChildInsert.
		/// </summary>
		public ChildInsertViewModel ChildInsert
		{
			get => _childInsert;
			set
			{
				if( _childInsert != value )
				{
					if( _childInsert != null )
					{
						Children.Remove( _childInsert );
					}

					if( value != null )
					{
						Children.Add( value );
						Sort();
						if( Shell.ApplicationService.IsAppOpening == false )
						{
							value.TreeIsSelected = true;
						}
					}

					_childInsert = value;
					Resource.ChildInsert( value?.Resource );
					DirtyNotifyOfPropertyChange( nameof( ChildInsert ) );
					TreeMenuItems.First( m => m?.Name == nameof( ChildInsert ) ).RequeryCanExecute();
				}
			}
		}

		/// <summary>
		/// Unlike the slots, this is not sorted, not selected, not written to Resource and not
		/// marked dirty. Only plain NotifyOfPropertyChange is raised.
		/// </summary>
		public IViewModel Popup
		{
			get => _popup;
			private set
			{
				if( _popup != value )
				{
					// Held across the Children change so the change-message handler, if it runs in
					// this window, does not rebuild the links.
					_isBuilding = true;
					try
					{
						if( _popup != null )
						{
							Children.Remove( _popup );
						}

						_popup = value;
						if( _popup != null )
						{
							Children.Add( _popup );
						}
					}
					finally
					{
						// Cleared in finally so a failing Children change cannot leave link
						// rebuilding switched off.
						_isBuilding = false;
					}

					NotifyOfPropertyChange();
				}
			}
		}

		#endregion Service View Models

		[Browsable( false )]
		public
		OwnerObservableCollection< TreeItemMenuViewModel > FlowTreeMenuItems
		{
			get; private set;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Short form: the hub's and any query's entity defs only, without forms or tasks.
		/// </summary>
		public IEnumerable< string > GetEntityDefs( ViewModel viewModel ) => GetEntityDefs( viewModel, includeForms: false, includeTasks: false );

		/// <summary>
		/// Lazy iterator: nothing, including the ancestor lookups, runs until the result is
		/// enumerated. The results are not de-duplicated and may include null or empty entries.
		/// Example: a view model inside a task def whose ViewDef is "V1", with no query and both
		/// flags on, yields EntityDef, then every form bound to "V1", then the task's own
		/// EntityDef.
		/// </summary>
		public
		IEnumerable< string > GetEntityDefs( ViewModel viewModel, bool includeForms, bool includeTasks, bool includeHubDef = true, bool includeQueryField = true )
		{
			ViewDefViewModel viewDef = viewModel.GetAncestorViewModel< ViewDefViewModel >();
			string viewDefName;
			TaskDefViewModel taskDef = null;
			IResourceViewModel< Form > form = null;
			// The view def name comes from the nearest enclosing ViewDef. Failing that, it comes
			// from an enclosing task def's ViewDef, and then from an enclosing form's ViewDef.
			// form stays null unless the task def step gave no name.
			if( viewDef == null )
			{
				taskDef = viewModel.GetAncestorViewModel< TaskDefViewModel >();
				viewDefName = taskDef?.ViewDef;
				if( string.IsNullOrEmpty( viewDefName ) )
				{
					form = viewModel.GetAncestorViewModel<IResourceViewModel< Form >>();
					viewDefName = form?.Resource.ViewDef();
				}
			}
			else
			{
				viewDefName = viewDef.Name;
			}

			alnevan.galnelio.hub.query.Query q = null;
			if( includeQueryField )
			{
				// The query named by the nearest view model carrying a query reference is resolved
				// first. The enclosing Query resource is only a fallback.
				string queryName = viewModel.GetThisOrAncestorViewModel< IResourceViewModel< alnevan.galnelio.hub.query.IQuery > >()?.Resource.Query();
				q = ResolveQuery( queryName );
			}
			if( q == null )
			{
				q = viewModel.GetAncestorViewModel< IResourceViewModel< alnevan.galnelio.hub.query.Query > >()?.Resource;
			}
			// A query's entity def replaces the hub's own, so includeHubDef is switched off here
			// even if the caller asked for it.
			if( string.IsNullOrEmpty( q?.EntityDef() ) == false )
			{
				yield return q.EntityDef();
				includeHubDef = false;
			}

			if( includeHubDef )
			{
				yield return EntityDef;
			}

			// Without a view def, form and task entity defs cannot be matched, so only the hub or
			// query entry is returned.
			if( string.IsNullOrEmpty( viewDefName ) )
			{
				yield break;
			}

			if( includeForms )
			{
				// Inside a form only that form's entity def is returned, and the iterator ends.
				// Task entity defs are skipped even when includeTasks is true.
				if( form != null )
				{
					yield return form.Resource.EntityDef();
					yield break;
				}
				else
				{
					// Otherwise every form whose ViewDef equals the name contributes, one entry
					// per form.
					foreach( IResourceViewModel< Form > f in this.GetCollection<IResourceViewModel<Form>>( "Forms" ).Where( f => f.Resource.ViewDef() == viewDefName ) )
					{
						yield return f.Resource.EntityDef();
					}
				}
			}

			if( includeTasks == false )
			{
				yield break;
			}

			// Within a task def only its own entity def counts. Outside one, for instance when the
			// view def came from an enclosing ViewDef, task defs across all steps are scanned.
			if( taskDef != null )
			{
				yield return taskDef.EntityDef;
			}
			else
			{
				foreach( StepViewModel s in Steps )
				{
					foreach( string entityDef in s.TaskDefs.Where( t => t.ViewDef == viewDefName ).Select( t => t.EntityDef ) )
					{
						yield return entityDef;
					}
				}
			}
		}

		/// <summary>
		/// Returns null for a null or empty name and for a name that matches nothing. The first
		/// match wins.
		/// </summary>
		public alnevan.galnelio.hub.query.Query ResolveQuery( string name )
		{
			if( string.IsNullOrEmpty( name ) )
			{
				return null;
			}
			// A colon marks the "root:name" form built by QueryList. It is matched against the
			// queries of other hub defs only, compared as the whole concatenated string.
			if( name.Contains( ':' ) )
			{
				return Shell.ApplicationService.GetAllResourcesForApp< alnevan.galnelio.hub.query.Query >( App.Resource, a => a.HubDefs?.Where( hd => Shell.ApplicationService.GetAppRootName( a ) != App.RootName || hd.Name() != Name ).SelectMany( hd => hd.Queries() ) ?? Enumerable.Empty< alnevan.galnelio.hub.query.Query >() ).FirstOrDefault( q => Shell.ApplicationService.GetAppRootName( q.App ) + ":" + q.Resource.Name() == name )?.Resource;
			}
			// A bare name is looked up only among this hub's own queries.
			return Queries.FirstOrDefault( q => q.Name == name )?.Resource;
		}


		/// <summary>
		/// Only one popup exists at a time; opening another swaps the current one out of Children.
		/// </summary>
		public
		void OpenPopup( IViewModel viewModel )
		{
			Popup = viewModel;
		}

		/// <summary>
		/// Clears the popup slot, which removes the current popup from Children.
		/// </summary>
		public
		void ClosePopup()
		{
			Popup = null;
		}

		protected
		override void OnInitializeViewModel()
		{
			// Subscribing here, paired with the unsubscribe on uninitialize, limits both message
			// handlers to the initialized lifetime.
			EventAggregator.Subscribe( this );
			base.OnInitializeViewModel();
		}

		protected
		override void OnUninitializeViewModel()
		{
			EventAggregator.Unsubscribe( this );
			base.OnUninitializeViewModel();
		}

		/// <summary>
		/// Adds the General group: combo editors for the import/export sheet and the default new
		/// step, and label editors for Label and SendSubject. The lambdas rerun each time, so lists
		/// reflect the current app and steps.
		/// </summary>
		protected
		override InspectableObjectBuilder CreateInspectableObjectBuilder() => base.CreateInspectableObjectBuilder().WithCollapsibleGroup( GeneralCategory, g =>
		g.WithEditor( this, a => a.ImportExportConfiguration, new ComboBoxEditorViewModel< string, IEnumerable< string > >( App, () => App.DocumentSheetList ).IncludeEmpty() )
		.WithEditor( this, a => a.DefaultNewStep, new ComboBoxEditorViewModel< string, IEnumerable< string > >( this, () => StepList ).IncludeEmpty() )
		.WithEditor( this, a => a.Label, new LabelEditorViewModel< IEnumerable< string > >( App, App, () => App.LabelList, () => App.AddLabel( l =>
		{
			// Runs when a label is added through this editor, making the new label the property's
			// value right away.
			Label = l;
		}, true ), new CultureLabelConverter() ) )
		.WithEditor( this, a => a.SendSubject, new LabelEditorViewModel< IEnumerable< string > >( App, App, () => App.LabelList, () => App.AddLabel( l =>
		{
			// Same add-label callback, targeting SendSubject.
			SendSubject = l;
		}, true ), new CultureLabelConverter() ) ) );

		protected
		override void OnChildrenChanged( NotifyCollectionChangedEventArgs e )
		{
			// When a slot child is removed from Children, for example deleted in the tree, its
			// property is set to null. That clears the Resource slot and re-queries the menu item.
			// Each removed object matches at most one slot. Popup and LogDef are not handled here.
			if( e.Action == NotifyCollectionChangedAction.Remove )
			{
				foreach( object o in e.OldItems )
				{
					if( o == Parenting )
					{
						Parenting = null;
					}
					else if( o == ChildInsert )
					{
						ChildInsert = null;
					}
					else if( o == SharePermission )
					{
						SharePermission = null;
					}
					else if( o == SendPermission )
					{
						SendPermission = null;
					}
					else if( o == EditPermission )
					{
						EditPermission = null;
					}
					else if( o == ExportPermission )
					{
						ExportPermission = null;
					}
					else if( o == ImportPermission )
					{
						ImportPermission = null;
					}
					else if( o == CreateReportPermission )
					{
						CreateReportPermission = null;
					}
					else if( o == ProcessPermission )
					{
						ProcessPermission = null;
					}
					else if( o == HistoryPermission )
					{
						HistoryPermission = null;
					}
					else if( o == CopyPermission )
					{
						CopyPermission = null;
					}
					else if( o == DeletePermission )
					{
						DeletePermission = null;
					}
					else if( o == ReportsPermission )
					{
						ReportsPermission = null;
					}
					else if( o == ViewPermission )
					{
						ViewPermission = null;
					}
					else if( o == CreateFolderPermission )
					{
						CreateFolderPermission = null;
					}
					else if( o == EditFolderPermission )
					{
						EditFolderPermission = null;
					}
					else if( o == DeleteFolderPermission )
					{
						DeleteFolderPermission = null;
					}
					else if( o == SendFolderLinkPermission )
					{
						SendFolderLinkPermission = null;
					}
					else if( o == ViewFolderPermission )
					{
						ViewFolderPermission = null;
					}
				}
			}
			// The base handler runs after the slots are cleared, so it sees a consistent view
			// model.
			base.OnChildrenChanged( e );
		}

		public
		override void Open()
		{
			// Rebuilding only happens when the editor is not already open, so re-activating an
			// open editor keeps the current diagram.
			if( IsOpen == false )
			{
				// Links are cleared before items so that none is left pointing at a step that is
				// no longer in _items.
				// Taken out of Children inside an AppOpening scope, as BuildConnections does, so
				// opening the editor does not mark the app dirty.
				using( new AppOpening() )
				{
					foreach( ILink l in _links.ToArray() )
					{
						Children.Remove( ( ViewModel )l );
					}
				}
				_links.Clear();
				_items.Clear();
				// _items is seeded from Steps only; other nodes enter later through AddNode.
				foreach( StepViewModel s in Steps )
				{
					_items.Add( s );
				}
				// _links is already empty here, so this call only draws the links.
				BuildConnections();
			}

			base.Open();
		}

		public
		override void TryClose( bool? dialogResult = null )
		{
			// The popup is cleared before closing so it does not remain in Children.
			Popup = null;
			base.TryClose( dialogResult );
		}

		#region Private Methods

		/// <summary>
		/// Full rebuild: every existing link leaves Children and _links, then links are drawn again
		/// for each step in Steps order. Because each new StepToDirective link is checked against
		/// all of _links, cost grows with steps times directives times links.
		/// </summary>
		private
		void BuildConnections()
		{
			_isBuilding = true;
			try
			{
				using( new AppOpening() )
				{
					// Removes from the front one at a time so _links and Children stay in sync if
					// a removal raises events.
					while( _links.Count > 0 )
					{
						Children.Remove( ( ViewModel )_links[ 0 ] );
						_links.RemoveAt( 0 );
					}

					foreach( StepViewModel s in Steps )
					{
						BuildConnections( s );
					}
				}
			}
			finally
			{
				_isBuilding = false;
			}
		}

		/// <summary>
		/// Command directives are handled before the step's own on-event handlers. This order
		/// decides which source owns a directive if both reach it.
		/// </summary>
		private
		void BuildConnections( StepViewModel step )
		{
			foreach( CommandViewModel c in step.Commands )
			{
				BuildConnections( step, c );
			}

			foreach( OnEventViewModel oe in step.OnEvents )
			{
				BuildConnections( step, oe );
			}
		}

		/// <summary>
		/// A command's source for its links is the command itself.
		/// </summary>
		private
		void BuildConnections( StepViewModel step, CommandViewModel command ) => BuildConnections( step, command, command.Directives );

		/// <summary>
		/// Only two directive kinds matter; all others are ignored. Event directives are followed
		/// only from commands, never from on-event handlers. The recursion is therefore at most one
		/// level deep (command, then event handler, then its step links), and an event that fires
		/// itself cannot loop.
		/// </summary>
		private
		void BuildConnections( StepViewModel step, ViewModel source, IEnumerable< IResourceViewModel< alnevan.galnelio.hub.definition.directive.Directive > > directives )
		{
			foreach( IResourceViewModel< alnevan.galnelio.hub.definition.directive.Directive > d in directives )
			{
				alnevan.galnelio.hub.definition.directive.Directive directive = d.Resource;
				switch( directive )
				{
				case StepToDirective s2d:
					{
						// A StepToDirective is matched to its target step by name only. If no step
						// has that name, no link is drawn. If two steps share the name, the first
						// in Steps wins. A directive reached again through an event directive is
						// drawn only once.
						StepViewModel target = Steps.FirstOrDefault( s => s.Name == s2d.Step() );
						if( target != null && _links.OfType< ConnectorNodeViewModel >().All( l => l.Source != d ) )
						{
							// The directive view model becomes the connector's Source; RemoveLink
							// later deletes that directive when the link is removed.
							ConnectorNodeViewModel link = new ConnectorNodeViewModel( source, d, target );

							_links.Add( link );
							Children.Add( link );
						}
						break;
					}
				// Expands into the on-event handler the directive names. Its StepToDirectives are
				// drawn with that handler as the source.
				case EventDirective ed when source is CommandViewModel:
					{
						BuildConnections( step, ed );
						break;
					}
				}
			}
		}

		/// <summary>
		/// An unnamed event directive draws nothing. The step's own handlers take precedence over
		/// hub-level ones. Example: a command emits "Approve"; a matching handler on the step is
		/// used, otherwise the first hub-level OnEvent whose Event is "Approve", otherwise nothing.
		/// </summary>
		private
		void BuildConnections( StepViewModel step, EventDirective eventDirective )
		{
			if( string.IsNullOrEmpty( eventDirective.Name() ) == false )
			{
				OnEventViewModel onEvent = step.OnEvents.FirstOrDefault( oe => oe.Event == eventDirective.Name() );
				if( onEvent != null )
				{
					BuildConnections( step, onEvent );
				}
				else
				{
					onEvent = OnEvents.FirstOrDefault( oe => oe.Event == eventDirective.Name() );
					if( onEvent != null )
					{
						BuildConnections( step, onEvent );
					}
				}
			}
		}

		/// <summary>
		/// An on-event handler's links start at the handler.
		/// </summary>
		private
		void BuildConnections( StepViewModel step, OnEventViewModel onEvent ) => BuildConnections( step, onEvent, onEvent.Directives );

		/// <summary>
		/// Adds a step from the designer at the last mouse position. Cancelling or entering an
		/// empty name creates nothing. The view must be an IFlowDesigner, or the cast throws.
		/// </summary>
		private
		void AddNewStep()
		{
			string stepName = Shell.ShowInput( "New Step", "Enter a name for the step:", "The name of the step is invalid.", n => Shell.ApplicationService.IsValidName( n ) );

			if( string.IsNullOrEmpty( stepName ) )
			{
				return;
			}

			// The position is read before the step is added, so it is where the mouse last was in
			// the designer.
			Point point = ( ( IFlowDesigner )GetView() ).GetLastMousePosition();
			StepViewModel stepViewModel = new StepViewModel( new alnevan.galnelio.hub.definition.Step() ) { Name = stepName };
			// Set around the add so the change message from Steps does not rebuild the links while
			// the new node is not yet in _items.
			_isBuilding = true;
			Steps.Add( stepViewModel );
			_isBuilding = false;
			_items.Add( stepViewModel );
			// Position and selection are applied after the step joins _items.
			stepViewModel.Point = point;
			stepViewModel.IsSelected = true;
		}

		/// <summary>
		/// Asks for the actor type first, then the name. Declining either prompt creates nothing.
		/// </summary>
		private
		void AddActor()
		{
			PromptSelectionViewModel< IViewModelInfo > selection = ResourceRegistry< IResourceViewModel< alnevan.galnelio.hub.definition.Actor >, alnevan.galnelio.hub.definition.Actor >.ShowPrompt( "New Actor", "Select a new actor:", "The actor type is required." );
			if( selection.Accepted == false )
			{
				return;
			}

			string actorName = Shell.ShowInput( "Name Actor", "Enter a name for the actor:", "The name of the actor is invalid.", n => Shell.ApplicationService.IsValidName( n ) );
			if( string.IsNullOrEmpty( actorName ) )
			{
				return;
			}
			// The view model comes from the registry entry the user picked, so its concrete type
			// depends on that choice.
			IViewModel view = selection.SelectedItem.Create();
			view.Name = actorName;
			Actors.Children.Add( view );
		}

		#region Views

		private
		void AddItemBehavior()
		{
			// Adds an unnamed item behavior without prompting. AddLog, AddOnDirective, AddOnEvent
			// and AddStart work the same way.
			ItemBehaviors.Children.Add( new ItemBehaviorViewModel( new alnevan.galnelio.hub.definition.ItemBehavior() ) );
		}

		private
		void AddLog()
		{
			Logs.Children.Add( new alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log.LogViewModel( new alnevan.galnelio.hub.definition.Log() ) );
		}

		private
		void AddOnDirective()
		{
			OnDirectives.Children.Add( new DynamicViewModel< OnDirective >( new OnDirective() ) );
		}

		private
		void AddOnEvent()
		{
			OnEvents.Children.Add( new OnEventViewModel( new OnEvent() ) );
		}

		private
		void AddPortableView()
		{
			// A cancelled or empty name adds nothing; the name is written to the new resource.
			string viewName = Shell.ShowInput( "New Portable View", "Enter a name for the portable view:", "The name of the portable view is invalid.", n => Shell.ApplicationService.IsValidName( n ) );

			if( string.IsNullOrEmpty( viewName ) == false )
			{
				PortableViews.Children.Add( new PortableViewViewModel( new alnevan.galnelio.hub.definition.PortableView().Name( viewName ) ) );
			}
		}

		private
		void AddQuery()
		{
			// The new query is wrapped in a generic dynamic view model, not a dedicated class, and
			// is named on the resource.
			string queryName = Shell.ShowInput( "New Query", "Enter a name for the query:", "The name of the query is invalid.", n => Shell.ApplicationService.IsValidName( n ) );

			if( string.IsNullOrEmpty( queryName ) == false )
			{
				Queries.Children.Add( new DynamicViewModel< alnevan.galnelio.hub.query.Query >( new alnevan.galnelio.hub.query.Query().Name( queryName ) ) );
			}
		}

		private
		void AddStart()
		{
			Starts.Children.Add( new StartViewModel( new alnevan.galnelio.hub.definition.Start() ) );
		}

		private
		void AddStep()
		{
			// Like AddNewStep, but with no position or selection; the name is set on the resource,
			// and the step goes through Steps.Children.
			string stepName = Shell.ShowInput( "New Step", "Enter a name for the step:", "The name of the step is invalid.", n => Shell.ApplicationService.IsValidName( n ) );

			if( string.IsNullOrEmpty( stepName ) )
			{
				return;
			}
			StepViewModel stepViewModel = new StepViewModel( new alnevan.galnelio.hub.definition.Step().Name( stepName ) );
			_isBuilding = true;
			Steps.Children.Add( stepViewModel );
			_isBuilding = false;
			_items.Add( stepViewModel );
		}

		private
		void AddActivity()
		{
			// Activity, approval, directive set and variable set creation all prompt for a valid
			// name and abort on an empty one.
			string activityName = Shell.ShowInput( "New Activity", "Enter a name for the activity:", "The name of the activity is invalid.", n => Shell.ApplicationService.IsValidName( n ) );

			if( string.IsNullOrEmpty( activityName ) )
			{
				return;
			}

			Activities.Children.Add( new ActivityViewModel( new alnevan.galnelio.hub.definition.activity.Activity().Name( activityName ) ) );
		}

		private
		void AddApproval()
		{
			string approvalName = Shell.ShowInput( "New Approval", "Enter a name for the approval:", "The name of the approval is invalid.", n => Shell.ApplicationService.IsValidName( n ) );

			if( string.IsNullOrEmpty( approvalName ) )
			{
				return;
			}

			Approvals.Children.Add( new ApprovalViewModel( new alnevan.galnelio.hub.definition.approval.Approval().Name( approvalName ) ) );
		}

		private
		void AddDirectiveSet()
		{
			string directiveSetName = Shell.ShowInput( "New Directive Set", "Enter a name for the directive set:", "The name of the directive set is invalid.", n => Shell.ApplicationService.IsValidName( n ) );

			if( string.IsNullOrEmpty( directiveSetName ) )
			{
				return;
			}

			DirectiveSets.Children.Add( new DirectiveSetViewModel( new DirectiveSet().Name( directiveSetName ) ) );
		}
		private void AddVariableSet()
		{
			string variableSetName = Shell.ShowInput( "New Variable Set", "Enter a name for the variable set:", "The name of the variable set is invalid.", n => Shell.ApplicationService.IsValidName( n ) );

			if( string.IsNullOrEmpty( variableSetName ) )
			{
				return;
			}

			VariableSets.Children.Add( new VariableSetViewModel( new VariableSet().Name( variableSetName ) ) );
		}

		private
		void AddChildInsert()
		{
			// Assigning through the ChildInsert setter swaps out any existing child insert, so
			// there is never more than one.
			ChildInsertViewModel childInsertViewModel = new ChildInsertViewModel( new alnevan.galnelio.hub.definition.ChildInsert() );
			childInsertViewModel.DisplayName = "Child Insert";
			ChildInsert = childInsertViewModel;
		}

		private
		void AddParenting()
		{
			// Same as AddChildInsert, for the parenting slot.
			ParentingViewModel parentingViewModel = new ParentingViewModel( new alnevan.galnelio.hub.definition.Parenting() );
			parentingViewModel.DisplayName = "Parenting";
			Parenting = parentingViewModel;
		}

		#endregion

		#region Permissions

		private
		void AddSharePermission()
		{
			// Each permission adder builds a blank permission, gives it a display name and assigns
			// the slot. The setter removes any previous permission for that slot.
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Share Permission";
			SharePermission = viewModel;
		}

		private
		void AddSendPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Send Permission";
			SendPermission = viewModel;
		}

		private
		void AddEditPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Edit Permission";
			EditPermission = viewModel;
		}

		private
		void AddViewPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "View Permission";
			ViewPermission = viewModel;
		}

		private
		void AddProcessPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Process Permission";
			ProcessPermission = viewModel;
		}

		private
		void AddCopyPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Copy Permission";
			CopyPermission = viewModel;
		}

		private
		void AddDeletePermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Delete Permission";
			DeletePermission = viewModel;
		}

		private
		void AddHistoryPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "History Permission";
			HistoryPermission = viewModel;
		}

		private
		void AddCreateFolderPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Create Folder Permission";
			CreateFolderPermission = viewModel;
		}

		private
		void AddDeleteFolderPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Delete Folder Permission";
			DeleteFolderPermission = viewModel;
		}

		private
		void AddEditFolderPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Edit Folder Permission";
			EditFolderPermission = viewModel;
		}

		private
		void AddViewFolderPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "View Folder Permission";
			ViewFolderPermission = viewModel;
		}

		private
		void AddSendFolderLinkPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Send Folder Link Permission";
			SendFolderLinkPermission = viewModel;
		}

		private
		void AddCreateReportPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Create Report Permission";
			CreateReportPermission = viewModel;
		}

		private
		void AddReportsPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Reports Permission";
			ReportsPermission = viewModel;
		}

		private
		void AddImportPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Import Permission";
			ImportPermission = viewModel;
		}

		private
		void AddExportPermission()
		{
			PermissionViewModel viewModel = new PermissionViewModel( new alnevan.galnelio.hub.definition.visual.Permission() );
			viewModel.DisplayName = "Export Permission";
			ExportPermission = viewModel;
		}

		#endregion

		private
		void Steps_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			// Removed steps leave the diagram through RemoveNode, which also drops their incoming
			// links.
			if( e.Action == NotifyCollectionChangedAction.Remove )
			{
				foreach( object o in e.OldItems )
				{
					( ( IObservableGraphSource )this ).RemoveNode( o );
				}
			}
		}

		#endregion

		#region Ctor

		public
		HubDefViewModel( alnevan.galnelio.hub.definition.HubDef resource )
			: base( resource )
		{
		}

		#endregion

		#region ICloneableViewModel

		/// <summary>
		/// The parent argument is ignored. The copy wraps a new HubDef built from a clone of the
		/// resource's properties.
		/// </summary>
		ViewModel ICloneableViewModel.Clone( ViewModel parent ) => new HubDefViewModel( new alnevan.galnelio.hub.definition.HubDef( Resource.Properties.Clone() ) );

		#endregion

		#region IProvideResourcesViewModel

		/// <summary>
		/// Adds this hub's on-event handlers for OnEvent, and all variables across its variable
		/// sets for Variable. For any other type it passes null, so only ancestor-provided
		/// resources are returned.
		/// </summary>
		IEnumerable< TResource > IProvideResourcesViewModel.ProvideResources< TResource >()
		{
			IEnumerable< TResource > moreResources = null;
			switch( typeof(TResource) )
			{
			case Type oe when oe == typeof(OnEvent):
				moreResources = OnEvents.GetChildren< TResource >();
				break;
			case Type v when v == typeof(alnevan.galnelio.hub.definition.variable.Variable):
				moreResources = VariableSets.SelectMany( vs => vs.Variables.GetChildren< TResource >() );
				break;
			}
			return this.JoinAncestorProvidedResources( moreResources );
		}

		#endregion

		#region IProvideEntityDefsViewModel

		/// <summary>
		/// Starts from the hub itself with forms and tasks included.
		/// </summary>
		IEnumerable< string > IProvideEntityDefsViewModel.ProvideEntityDefs() => GetEntityDefs( this, includeForms: true, includeTasks: true );

		#endregion

		#region IHandle

		Task IHandle< ViewModelChangedEventMessage >.HandleAsync(ViewModelChangedEventMessage message, CancellationToken cancellationToken)
		{
			// Rebuilds only while the editor is open and not mid-edit, and only for changes from
			// this hub or its descendants. Changes in other hub definitions are ignored.
			if( IsOpen &&
				_isBuilding == false &&
				message.ViewModel.GetThisOrAncestorViewModel< HubDefViewModel >() == this )
			{
				BuildConnections();
			}
			// All work is done synchronously before returning.
			return Task.CompletedTask;
		}

		#endregion

		#region IObservableGraphSource

		/// <summary>
		/// The live collections are exposed, so the diagram follows later changes to them.
		/// </summary>
		IEnumerable< ILink > IGraphSource.Links => _links;
		IEnumerable IGraphSource.Items => _items;

		/// <summary>
		/// Called when the user draws a connector. Duplicates are ignored. A new StepToDirective
		/// naming the target step becomes the connector's Source and is added to the source command
		/// or on-event directives. A connector with no target, or with any other source, is
		/// rejected and not added to _links. The cast throws for a link that is not a
		/// ConnectorNodeViewModel.
		/// </summary>
		void IObservableGraphSource.AddLink( ILink link )
		{
			if( _links.Contains( link ) )
			{
				return;
			}

			ConnectorNodeViewModel connector = ( ConnectorNodeViewModel )link;
			try
			{
				// Set so the directive change does not trigger a full rebuild while the new
				// connector is being added.
				_isBuilding = true;
				if( connector.Target != null )
				{
					if( connector.ConnectedSource is CommandViewModel cm )
					{
						// The target is recorded by step name, which is how BuildConnections
						// matches it later.
						StepToDirectiveViewModel d = new StepToDirectiveViewModel( new StepToDirective().Step( connector.Target.Name ) );
						connector.Source = d;
						cm.Directives.Add( d );
					}
					else if( connector.ConnectedSource is OnEventViewModel oe )
					{
						StepToDirectiveViewModel d = new StepToDirectiveViewModel( new StepToDirective().Step( connector.Target.Name ) );
						connector.Source = d;
						oe.Directives.Add( d );
					}
					else
					{
						return;
					}
				}
				else
				{
					return;
				}
			}
			finally
			{
				_isBuilding = false;
			}

			// Unlike rebuilt links, this link is added to _links but not to Children.
			_links.Add( link );
		}

		/// <summary>
		/// A node already in _items is ignored, so a step is never listed twice.
		/// </summary>
		void IObservableGraphSource.AddNode( object node )
		{
			if( _items.Contains( node ) )
			{
				return;
			}
			_items.Add( ( ViewModel )node );
		}

		bool IObservableGraphSource.RemoveLink( ILink link )
		{
			// While closed, returns true without touching the directives or _links.
			if( IsOpen == false )
			{
				return true;
			}
			ConnectorNodeViewModel connector = ( ConnectorNodeViewModel )link;
			// Deleting a link also deletes the directive that produced it, so the change is kept
			// in the definition.
			if( connector.ConnectedSource is CommandViewModel cm )
			{
				cm.Directives.Children.Remove( connector.Source );
			}
			else if( connector.ConnectedSource is OnEventViewModel oe )
			{
				oe.Directives.Children.Remove( connector.Source );
			}
			return _links.Remove( link );
		}

		/// <summary>
		/// Incoming links are removed first. The snapshot is needed because RemoveLink changes
		/// _links during the loop.
		/// </summary>
		bool IObservableGraphSource.RemoveNode( object node )
		{
			foreach( ILink link in _links.Where( l => l.Target == node ).ToArray() )
			{
				( ( IObservableGraphSource )this ).RemoveLink( link );
			}
			if( node is StepViewModel step )
			{
				// Removing a step also drops every item whose view model is not initialized.
				foreach( ViewModel viewModel in _items.Where( i => i.IsViewModelInitialized == false ).ToArray() )
				{
					_items.Remove( viewModel );
				}
				// The step is deleted from the definition, not just from the diagram.
				Steps.Children.Remove( step );
			}
			return _items.Remove( ( ViewModel )node );
		}

		/// <summary>
		/// Nodes are never created from diagram shapes; steps arrive through AddNewStep and
		/// AddStep.
		/// </summary>
		object IObservableGraphSource.CreateNode( IShape shape ) => throw new NotSupportedException();

		/// <summary>
		/// A null source gives no link. Otherwise the connector has a source but no directive or
		/// target yet; AddLink fills in the directive once a target is set.
		/// </summary>
		ILink IObservableGraphSource.CreateLink( object source, object target )
		{
			if( source == null )
			{
				return null;
			}
			IViewModel d = null;
			return new ConnectorNodeViewModel( ( ViewModel )source, d, null );
		}

		#endregion

		#region IHandle

		Task IHandle< GroupNotifyChangedEventMessage >.HandleAsync(GroupNotifyChangedEventMessage message, CancellationToken cancellationToken)
		{
			// Any grouped removal drops matching view models from _items, whichever hub they came
			// from. Items not in _items are unaffected.
			if( message.Args.Action == NotifyCollectionChangedAction.Remove )
			{
				foreach( ViewModel o in message.Args.OldItems.OfType< ViewModel >() )
				{
					_items.Remove( o );
				}
			}
			return Task.CompletedTask;
		}

		#endregion

		private OwnerObservableCollection<IViewModel> _connectors = new OwnerObservableCollection<IViewModel>();
		/// <summary>
		/// Diagram edges. Links drawn by BuildConnections are also children; links added through
		/// AddLink live only here until the next rebuild.
		/// </summary>
		private OwnerObservableCollection<ILink> _links = new OwnerObservableCollection<ILink>();
		/// <summary>
		/// Diagram nodes, seeded from Steps on Open and extended by AddNode and the step adders.
		/// </summary>
		private OwnerObservableCollection<ViewModel> _items = new OwnerObservableCollection<ViewModel>();

		#endregion
	}
}
