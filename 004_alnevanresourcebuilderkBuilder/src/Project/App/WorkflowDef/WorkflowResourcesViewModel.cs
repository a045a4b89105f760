/*
 * Builds the "Resources" tree node for a workflow's resource container. The constructor wraps each
 * resource list of the container in a collection view model with an icon, a display name and an
 * "Add ..." menu entry, then appends them to Children alphabetically by display name. Each add
 * handler asks the shell for a name, checks it with IsValidName, builds the model object and its
 * view model, and appends it to the matching collection's Children. The three list properties
 * merge the resources that ApplicationService reports for the app with this container's own,
 * giving sorted, distinct composite names.
 */
using System;
using alnevan.galnelio.app;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityTransform;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityView;
using alnevan.resourcebuilder.kBuilder.Project.App.Event;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.Script;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
using alnevan.resourcebuilder.kBuilder.Project.App.View;
using alnevan.resourcebuilder.kBuilder.Shell;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using alnevan.resourcebuilder.kBuilder.Project.App.PortableView;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using alnevan.galnelio.utility;
using alnevan.galnelio.datasource;
using alnevan.galnelio.reporting;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.entity;
using alnevan.galnelio.portableview;
using alnevan.galnelio.script;
using alnevan.galnelio.appresource;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef
{
	/// <summary>
	/// Resource is the ResourceContainer passed to the constructor. The twelve collection
	/// properties are the only children this node creates.
	/// </summary>
	public class WorkflowResourcesViewModel : ResourceViewModel<ResourceContainer>, IAppResourcesViewModel
	{
		#region Name

		/// <summary>
		/// The name is fixed, and the setter discards any value, so the node cannot be renamed.
		/// ReadOnly(true) from System.ComponentModel also marks the property read-only to property
		/// grids.
		/// </summary>
		[ReadOnly(true)]
		public override string Name
		{
			get { return "Resources"; }
			set { }
		}

		#endregion
		#region IconSource

		public override Uri IconSource
		{
			// The icon is looked up by file name through ImageSourceHelper rather than stored.
			get { return ImageSourceHelper.GetResource("Resources.png"); }
		}

		#endregion
		#region Actions

		/// <summary>
		/// Like every collection property below, this is assigned once in the constructor and has a
		/// private setter, so it never changes for the life of the node.
		/// </summary>
		public CollectionViewModel<ActionViewModel> Actions { get; private set; }

		#endregion
		#region EntityActions

		public CollectionViewModel<EntityActionViewModel> EntityActions { get; private set; }

		#endregion
		#region EntityActionLists

		public CollectionViewModel<EntityActionListViewModel> EntityActionLists { get; private set; }

		#endregion
		#region EntityTransforms

		public CollectionViewModel<EntityTransformViewModel> EntityTransforms { get; private set; }

		#endregion
		#region EntityViews

		public CollectionViewModel<EntityViewViewModel> EntityViews { get; private set; }

		#endregion
		#region Events

		public CollectionViewModel<EventViewModel> Events { get; private set; }

		#endregion
		#region Views

		public CollectionViewModel<ViewViewModel> Views { get; private set; }

		#endregion
		#region DataSources

		/// <summary>
		/// Typed as an interface because ResourceRegistry creates the elements and may return a
		/// different view model class for each concrete DataSourceBase subtype.
		/// </summary>
		public ICollectionViewModel<IResourceViewModel<DataSourceBase>> DataSources
		{
			get;
			private set;
		}

		#endregion
		#region Menus

		public CollectionViewModel<MenuViewModel> Menus { get; private set; }

		#endregion
		#region Reports

		/// <summary>
		/// Typed as an interface for the same reason as DataSources, with elements created per
		/// ReportBase subtype by ResourceRegistry.
		/// </summary>
		public ICollectionViewModel<IResourceViewModel<ReportBase>> Reports
		{
			get;
			private set;
		}

		#endregion
		#region Scripts

		public CollectionViewModel<ScriptViewModel> Scripts { get; private set; }

		#endregion
		#region PortableViews

		public CollectionViewModel<PortableViewViewModel> PortableViews
		{
			get;
			private set;
		}

		#endregion

		#region CanOpen

		/// <summary>
		/// Returning false reports that this grouping node cannot be opened itself. Only its
		/// children hold editable resources.
		/// </summary>
		public override bool CanOpen { get { return false; } }

		#endregion

		#region DataSourceList

		public IEnumerable<string> DataSourceList
		{
			get
			{
				// The query starts with the data sources that ApplicationService gathers for
				// App.Resource, using the selector to read each app's data sources. It then
				// appends this container's own data sources tagged with the current app, and maps
				// each pair to a composite of the app's root name and the resource name. Distinct
				// keeps one copy of a name found in both sources, for example a data source the
				// service already returns that is also in DataSources. The query is deferred, so
				// each enumeration asks the service again and reflects later additions.
				return 
					Shell.ApplicationService
						.GetAllResourcesForApp<DataSourceBase>(App.Resource, a => a.DataSources())
						.Concat(
							DataSources
								.Select(d => new AppResource<DataSourceBase> { Resource = d.Resource, App = App.Resource })
						)
						.Select(
							d => ObjectNameHelper.CreateCompositeObjectName(
								Shell.ApplicationService.GetAppRootName(d.App),
								d.Resource.Name()
							)
						)
						.Distinct()
						.OrderBy(s => s);
			}
		}

		#endregion

		#region ReportList

		public IEnumerable<string> ReportList
		{
			get
			{
				// Same pipeline as DataSourceList, applied to reports: the service selector reads
				// Reports() from each app, and this container's Reports are appended under the
				// current app before names are built, deduplicated and sorted.
				return 
					Shell.ApplicationService
						.GetAllResourcesForApp<ReportBase>(App.Resource, a => a.Reports())
						.Concat(
							Reports
								.Select(r => new AppResource<ReportBase> { Resource = r.Resource, App = App.Resource })
						)
						.Select(
							s => ObjectNameHelper.CreateCompositeObjectName(
								Shell.ApplicationService.GetAppRootName(s.App),
								s.Resource.Name()
							)
						)
						.Distinct()
						.OrderBy(s => s);
			}
		}

		#endregion

		#region ScriptList

		public IEnumerable<string> ScriptList
		{
			get
			{
				// Same pipeline again for scripts. Here Scripts and Name are read as properties
				// rather than called as methods, and the element type is the galnelio Script type.
				return 
					Shell.ApplicationService
						.GetAllResourcesForApp<galnelio.script.Script>(App.Resource, a => a.Scripts)
						.Concat(
							Scripts
								.Select(s => new AppResource<galnelio.script.Script> { Resource = s.Resource, App = App.Resource })
						)
						.Select(
							s => ObjectNameHelper.CreateCompositeObjectName(
								Shell.ApplicationService.GetAppRootName(s.App),
								s.Resource.Name
							)
						)
						.Distinct()
						.OrderBy(s => s);
			}
		}

		#endregion


		#region WorkflowResourcesViewModel

		/// <summary>
		/// For each collection, the constructor passes an icon file, the container's live list and
		/// a factory that wraps one model object in its view model. The order of Children.Add calls
		/// sets the order of child nodes in the tree.
		/// </summary>
		public WorkflowResourcesViewModel(ResourceContainer resourceContainer)
			: base(resourceContainer)
		{
			// Actions is a plain wrapper: each galnelio action in Resource.Actions becomes an
			// ActionViewModel.
			Actions = new ResourceCollectionViewModel<ActionViewModel, galnelio.ui.action.Action>(
				"Action.png",
				Resource.Actions,
				a => new ActionViewModel(a)
			)
			{
				DisplayName = "Actions"
			};
			// The menu entry binds its label to the private handler, which runs when the user
			// picks it on this collection's node.
			Actions.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Action...", ExecuteAction = AddAction });
			Children.Add(Actions);

			// Data sources and reports go through ResourceRegistry so that each concrete subtype
			// gets its matching view model.
			DataSources = new ResourceCollectionViewModel<IResourceViewModel<DataSourceBase>, DataSourceBase>(
				"DataSource.png",
				Resource.DataSources(),
				d => ResourceRegistry<IResourceViewModel<DataSourceBase>, DataSourceBase>.Create(d)
			)
			{
				DisplayName = "Data Sources"
			};
			DataSources.TreeMenuItems.Add(
				new TreeItemMenuViewModel
				{
					Label = "Add Data Source...",
					ExecuteAction = AddDataSource
				}
			);
			Children.Add(DataSources);


			// Entity Action Lists is added before Entity Actions, which keeps the child nodes
			// alphabetical by display name.
			EntityActionLists = new ResourceCollectionViewModel<EntityActionListViewModel, EntityActionList>(
				"EntityActionList.png",
				Resource.EntityActionLists,
				e => new EntityActionListViewModel(e)
			)
			{
				DisplayName = "Entity Action Lists"
			};
			EntityActionLists.TreeMenuItems.Add(
				new TreeItemMenuViewModel
				{
					Label = "Add Entity Action List...",
					ExecuteAction = AddEntityActionList
				}
			);
			Children.Add(EntityActionLists);

			EntityActions = new ResourceCollectionViewModel<EntityActionViewModel, EntityAction>(
				"EntityAction.png",
				Resource.EntityActions,
				e => new EntityActionViewModel(e)
			)
			{
				DisplayName = "Entity Actions"
			};
			EntityActions.TreeMenuItems.Add(
				new TreeItemMenuViewModel
				{
					Label = "Add Entity Action...",
					ExecuteAction = AddEntityAction
				}
			);
			Children.Add(EntityActions);

			EntityTransforms = new ResourceCollectionViewModel<EntityTransformViewModel, galnelio.entity.EntityTransform>(
				"EntityTransform.png",
				Resource.EntityTransforms,
				e => new EntityTransformViewModel(e)
			)
			{
				DisplayName = "Entity Transforms"
			};
			EntityTransforms.TreeMenuItems.Add(
				new TreeItemMenuViewModel
				{
					Label = "Add Entity Transform...",
					ExecuteAction = AddEntityTransform
				}
			);
			Children.Add(EntityTransforms);


			EntityViews = new ResourceCollectionViewModel<EntityViewViewModel, galnelio.entity.EntityView>(
				"EntityView.png",
				Resource.EntityViews,
				e => new EntityViewViewModel(e)
			)
			{
				DisplayName = "Entity Views"
			};
			EntityViews.TreeMenuItems.Add(
				new TreeItemMenuViewModel
				{
					Label = "Add Entity View...",
					ExecuteAction = AddEntityView
				}
			);
			Children.Add(EntityViews);

			Events = new ResourceCollectionViewModel<EventViewModel, galnelio.ui.Event>(
				"Event.png",
				Resource.Events,
				e => new EventViewModel(e)
			)
			{
				DisplayName = "Events"
			};
			Events.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Event...", ExecuteAction = AddEvent });
			Children.Add(Events);


			Menus = new ResourceCollectionViewModel<MenuViewModel, galnelio.ui.Menu>(
				"Menu.png",
				Resource.Menus,
				m => new MenuViewModel(m)
			)
			{
				DisplayName = "Menus"
			};
			Menus.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Menu...", ExecuteAction = AddMenu });
			Children.Add(Menus);

			PortableViews = new ResourceCollectionViewModel<PortableViewViewModel, galnelio.portableview.PortableView>(
				"PortableView.png",
				Resource.PortableViews,
				pv => new PortableViewViewModel(pv)
			)
			{
				DisplayName = "Portable Views"
			};
			PortableViews.TreeMenuItems.Add(
				new TreeItemMenuViewModel
				{
					Label = "Add Portable View...",
					ExecuteAction = AddPortableView
				}
			);
			Children.Add(PortableViews);

			// Reports uses ResourceRegistry like DataSources, so each stored report gets the view
			// model registered for its concrete type.
			Reports = new ResourceCollectionViewModel<IResourceViewModel<ReportBase>, ReportBase>(
				"Report.png",
				Resource.Reports(),
				r => ResourceRegistry<IResourceViewModel<ReportBase>, ReportBase>.Create(r)
			)
			{
				DisplayName = "Reports"
			};
			Reports.TreeMenuItems.Add(
				new TreeItemMenuViewModel
				{
					Label = "Add Report...",
					ExecuteAction = AddReport
				}
			);
			Children.Add(Reports);

			Scripts = new ResourceCollectionViewModel<ScriptViewModel, galnelio.script.Script>(
				"Script.png",
				Resource.Scripts,
				s => new ScriptViewModel(s)
			)
			{
				DisplayName = "Scripts"
			};
			Scripts.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Script...", ExecuteAction = AddScript });
			Children.Add(Scripts);

			Views = new ResourceCollectionViewModel<ViewViewModel, galnelio.ui.View>(
				"View.png",
				Resource.Views,
				v => new ViewViewModel(v)
			)
			{
				DisplayName = "Views"
			};
			Views.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add View...", ExecuteAction = AddView });
			Children.Add(Views);
		}

		#endregion

		#region Overrides

		protected override void OnInitializeViewModel()
		{
			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		#endregion

		#region AddAction

		/// <summary>
		/// ShowInput re-prompts with the error text while the validator rejects the input. A null
		/// or empty result, for example from an empty entry, adds nothing.
		/// </summary>
		private void AddAction()
		{
			var name = Shell.ShowInput("New Action", "Enter a name for the action:", "The name of the action is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				var actionViewModel = new ActionViewModel(new galnelio.ui.action.Action
				{
					Name = name
				});

				// The new view model is appended under the Actions node. The model object carries
				// only its name at this point.
				Actions.Children.Add(actionViewModel);
			}
		}

		#endregion
		#region AddEntityAction

		/// <summary>
		/// Follows the same prompt, check and append pattern as AddAction, creating an
		/// EntityAction.
		/// </summary>
		private void AddEntityAction()
		{
			var name = Shell.ShowInput("New Entity Action", "Enter a name for the entity action:",
				"The name of the entity action is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				var entityActionViewModel = new EntityActionViewModel(new EntityAction
				{
					Name = name
				});

				EntityActions.Children.Add(entityActionViewModel);
			}
		}

		#endregion
		#region AddEntityActionList

		/// <summary>
		/// Same pattern, creating an EntityActionList under the Entity Action Lists node.
		/// </summary>
		private void AddEntityActionList()
		{
			var name = Shell.ShowInput("New Entity Action List", "Enter a name for the entity action list:",
				"The name of the entity action list is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				var entityActionListViewModel = new EntityActionListViewModel(new EntityActionList
				{
					Name = name
				});

				EntityActionLists.Children.Add(entityActionListViewModel);
			}
		}

		#endregion
		#region AddEntityView

		/// <summary>
		/// Same pattern, creating a galnelio EntityView under the Entity Views node.
		/// </summary>
		private void AddEntityView()
		{
			var name = Shell.ShowInput("New Entity View", "Enter a name for the entity view:", "The name of the entity view is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				var entityViewViewModel = new EntityViewViewModel(new galnelio.entity.EntityView
				{
					Name = name
				});

				EntityViews.Children.Add(entityViewViewModel);
			}
		}

		#endregion
		#region AddEntityTransform

		/// <summary>
		/// Same pattern, creating a galnelio EntityTransform under the Entity Transforms node.
		/// </summary>
		private void AddEntityTransform()
		{
			var name = Shell.ShowInput("New Entity Transform", "Enter a name for the entity transform:",
				"The name of the entity transform is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				var entityTransformViewModel = new EntityTransformViewModel(new galnelio.entity.EntityTransform
				{
					Name = name
				});

				EntityTransforms.Children.Add(entityTransformViewModel);
			}
		}

		#endregion
		#region AddEvent

		/// <summary>
		/// Same pattern, creating a galnelio Event under the Events node.
		/// </summary>
		private void AddEvent()
		{
			var name = Shell.ShowInput("New Event", "Enter a name for the event:", "The name of the event is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				var eventViewModel = new EventViewModel(new galnelio.ui.Event
				{
					Name = name
				});

				Events.Children.Add(eventViewModel);
			}
		}

		#endregion
		#region AddDataSource

		/// <summary>
		/// The user picks a concrete data source type as well as a name. The prompt lists every
		/// view model type registered for DataSourceBase, sorted by DisplayName, and
		/// DisplayMemberPath shows that same property in the list.
		/// </summary>
		private void AddDataSource()
		{
			var prompt =
				new PromptSelectionViewModel<IViewModelInfo>(
					ResourceRegistry<IResourceViewModel<DataSourceBase>, DataSourceBase>.GetTypes()
						.OrderBy(vmi => vmi.DisplayName))
				{
					DisplayMemberPath = "DisplayName"
				};

			// The return value of ShowInput is not used here. Whether to add is decided by
			// prompt.Accepted, and what to create by prompt.SelectedItem.
			Shell.ShowInput("New Data Source", "Enter a name for the data source:",
				"The name of the data source is invalid.", n => Shell.ApplicationService.IsValidName(n), prompt);

			if (prompt.Accepted)
			{
				// The selected registry entry builds the view model itself, so the new node's
				// class matches the chosen type. Both Create arguments are passed as null.
				var resourceViewModel = prompt.SelectedItem.Create(null, null);

				DataSources.Children.Add(resourceViewModel);
			}
		}



		#endregion

		#region AddMenu

		/// <summary>
		/// Same pattern as AddAction, creating a galnelio Menu under the Menus node.
		/// </summary>
		private void AddMenu()
		{
			var name = Shell.ShowInput("New Menu", "Enter a name for the menu:", "The name of the menu is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if ((!string.IsNullOrEmpty(name)))
			{
				var menuViewModel = new MenuViewModel(new galnelio.ui.Menu
				{
					Name = name
				});

				Menus.Children.Add(menuViewModel);
			}
		}

		#endregion

		#region AddReport

		/// <summary>
		/// Works like AddDataSource, but the prompt lists registered report types.
		/// </summary>
		private void AddReport()
		{
			var prompt =
				new PromptSelectionViewModel<IViewModelInfo>(
					ResourceRegistry<IResourceViewModel<ReportBase>, ReportBase>.GetTypes()
						.Where(vmi => (vmi.Type != typeof(LegacyReport)))
						.OrderBy(vmi => vmi.DisplayName))
				{
					DisplayMemberPath = "DisplayName"
				};

			Shell.ShowInput("New Report", "Enter a name for the report:", "The name of the report is invalid.",
				n => Shell.ApplicationService.IsValidName(n), prompt);

			if (prompt.Accepted)
			{
				// As for data sources, the chosen registry entry creates the view model with two
				// null arguments, and it is appended under the Reports node.
				var resourceViewModel = prompt.SelectedItem.Create(null, null);

				Reports.Children.Add(resourceViewModel);
			}
		}

		#endregion

		#region AddScript

		/// <summary>
		/// Same pattern, creating a galnelio Script under the Scripts node.
		/// </summary>
		private void AddScript()
		{
			var name = Shell.ShowInput("New Script", "Enter a name for the script:", "The name of the script is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				var scriptViewModel = new ScriptViewModel(new galnelio.script.Script
				{
					Name = name
				});

				Scripts.Children.Add(scriptViewModel);
			}
		}

		#endregion
		#region AddView

		/// <summary>
		/// Same pattern, creating a galnelio View under the Views node.
		/// </summary>
		private void AddView()
		{
			var name = Shell.ShowInput("New View", "Enter a name for the view:", "The name of the view is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				var viewViewModel = new ViewViewModel(new galnelio.ui.View
				{
					Name = name
				});

				Views.Children.Add(viewViewModel);
			}
		}

		#endregion

		#region AddPortableView

		/// <summary>
		/// Unlike the other handlers, this one stores portable view names in composite form,
		/// qualified by the app.
		/// </summary>
		private void AddPortableView()
		{
			var name = Shell.ShowInput("New Portable View", "Enter a name for the portable view:",
				"The name of the portable view is invalid.", n => Shell.ApplicationService.IsValidName(n));

			if (((!string.IsNullOrEmpty(name))))
			{
				// A plain entry such as "Orders" in an app whose Name is "Sales" becomes
				// CreateCompositeObjectName("Sales", "Orders"). A name that is already composite
				// is kept as entered, so it is never qualified twice. The prefix is App.Name,
				// whereas the list properties use GetAppRootName.
				if (!ObjectNameHelper.IsCompositeName(name))
				{
					name = ObjectNameHelper.CreateCompositeObjectName(App.Name, name);
				}

				var portableViewViewModel = new PortableViewViewModel(new galnelio.portableview.PortableView
				{
					Name = name
				});

				PortableViews.Children.Add(portableViewViewModel);
			}
		}

		#endregion
	}
}
