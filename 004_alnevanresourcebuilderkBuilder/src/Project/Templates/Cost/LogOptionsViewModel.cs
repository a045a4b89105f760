/*
 * Runs the last page of a wizard that builds a cost application. On this page the user picks which
 * list-view attributes appear as columns, in what order, and which attribute and direction the
 * data view sorts by. When the page activates, it reads its sibling pages through the parent
 * navigation prompt and syncs its column list with the flagged attributes of the first entity.
 * Finish then builds a whole application definition from every page: labels, configuration,
 * operations, groups, roles, a hub definition with log, step and views, and a menu.
 * BuildEditVisual and BuildPreviewVisual turn each entity attribute into a visual control,
 * recursing into nested item entities. Persist and Hydrate save and restore the page's choices as
 * XML keyed by attribute name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.configuration;
using alnevan.galnelio.culture;
using alnevan.galnelio.entity;
using alnevan.galnelio.group;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.visual;
using Panel = alnevan.galnelio.hub.definition.visual.Panel;
using alnevan.galnelio.hub.definition.visual.behavior;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.AutoNumberConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.Group;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log.Field;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Start;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.Role;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.MenuItem;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using alnevan.resourcebuilder.kBuilder.Project.GroupApp.Group.GroupApp;
using alnevan.resourcebuilder.kBuilder.Shell;
using Label = alnevan.galnelio.culture.Label;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost;

/// <summary>
/// Wizard page view model. It gates the Next button on a chosen sort attribute, confirms
/// replacement of a same-named application before finishing, generates the application on Finish,
/// and round-trips its selections through XML.
/// </summary>
public class LogOptionsViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
{
	/// <summary>
	/// Backing field for the sort attribute. It must be non-null before the wizard can move on, and
	/// Finish and Persist both read its Name.
	/// </summary>
	private EntityAttributeViewModel _selectedOrderAttribute;

	/// <summary>
	/// Backing field for the sort direction. It starts at the enum's default value until the user
	/// or Hydrate sets it.
	/// </summary>
	private SortDirection _selectedSortOrder;

	/// <summary>
	/// Row currently selected in the column list. Only MoveUp, MoveDown and their guards use it.
	/// </summary>
	private EntityAttributeViewModel _selectedAttribute;

	/// <summary>
	/// Fixed page title; the setter discards any assigned value, so the title cannot be changed
	/// from outside.
	/// </summary>
	public override string Name
	{
		get
		{
			return "Data View Options";
		}
		set
		{
		}
	}

	public EntityAttributeViewModel SelectedOrderAttribute
	{
		get
		{
			return _selectedOrderAttribute;
		}
		set
		{
			// The equality guard skips notifications when OnActivate or Hydrate reassign the same
			// instance, so an unchanged selection does not mark the page dirty.
			if (_selectedOrderAttribute != value)
			{
				_selectedOrderAttribute = value;
				DirtyNotifyOfPropertyChange("SelectedOrderAttribute");
				// The Next gate depends only on this value, so it is re-evaluated on every change.
				NotifyOfPropertyChange(() => CanNavigationMoveNext);
			}
		}
	}

	public SortDirection SelectedSortOrder
	{
		get
		{
			return _selectedSortOrder;
		}
		set
		{
			if (_selectedSortOrder != value)
			{
				_selectedSortOrder = value;
				DirtyNotifyOfPropertyChange("SelectedSortOrder");
			}
		}
	}

	/// <summary>
	/// Lists every member of SortDirection in declaration order as the choice source for the
	/// direction picker; it is recomputed on each read.
	/// </summary>
	public IEnumerable<SortDirection> SortOrders => Enum.GetValues(typeof(SortDirection)).Cast<SortDirection>();

	public EntityAttributeViewModel SelectedAttribute
	{
		get
		{
			return _selectedAttribute;
		}
		set
		{
			if (_selectedAttribute != value)
			{
				_selectedAttribute = value;
				DirtyNotifyOfPropertyChange("SelectedAttribute");
				// Both move guards depend on the selection, so they must be refreshed together
				// with it.
				NotifyOfPropertyChange(() => CanMoveUp);
				NotifyOfPropertyChange(() => CanMoveDown);
			}
		}
	}

	/// <summary>
	/// True only when the selection sits in the list at a position above zero. IndexOf returns -1
	/// for an item that is not in the list, and -1 &gt; 0 is false. Example with three rows:
	/// selection at index 0 gives false, index 2 gives true.
	/// </summary>
	public bool CanMoveUp
	{
		get
		{
			if (SelectedAttribute != null)
			{
				return ListViewAttributes.IndexOf(SelectedAttribute) > 0;
			}
			return false;
		}
	}

	/// <summary>
	/// The Contains check is needed because IndexOf would return -1 for a missing item, and -1 &lt;
	/// Count - 1 would wrongly enable the button. Example with three rows: index 2 gives 2 &lt; 2,
	/// false; index 1 gives true.
	/// </summary>
	public bool CanMoveDown
	{
		get
		{
			if (SelectedAttribute != null && ListViewAttributes.Contains(SelectedAttribute))
			{
				return ListViewAttributes.IndexOf(SelectedAttribute) < ListViewAttributes.Count - 1;
			}
			return false;
		}
	}

	/// <summary>
	/// The wizard may advance only after a sort attribute is chosen; no other field on this page
	/// affects the gate.
	/// </summary>
	public bool CanNavigationMoveNext
	{
		get
		{
			if (SelectedOrderAttribute == null)
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Alphabetical copy of ListViewAttributes, used as the choice list for the sort attribute. It
	/// is cleared and refilled on every activation.
	/// </summary>
	public OwnerObservableCollection<EntityAttributeViewModel> ListOrderAttributes { get; private set; } = new OwnerObservableCollection<EntityAttributeViewModel>();

	/// <summary>
	/// User-ordered column list. Its order becomes the log field order in Finish and the order
	/// written by Persist.
	/// </summary>
	public OwnerObservableCollection<EntityAttributeViewModel> ListViewAttributes { get; private set; } = new OwnerObservableCollection<EntityAttributeViewModel>();

	/// <summary>
	/// Syncs the column list with the entity page each time this page is shown. It keeps the user's
	/// existing order and rebuilds the sort choices.
	/// </summary>
	protected override void OnActivate()
	{
		// Deferred query over the first entity on the entities page, keeping only attributes
		// flagged for the list view. It is re-evaluated on every Contains call below, so it
		// reflects the entity page's current flags.
		IEnumerable<EntityAttributeViewModel> listAttributes = from a in GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First()
			.GetChildren<AddEntityViewModel>()
			.First()
			.GetChildren<EntityAttributeViewModel>()
			where a.InListView
			select a;
		// Iterates a snapshot taken with ToArray because removing from the collection while
		// enumerating it directly would throw. It drops rows that were unflagged or that no longer
		// belong to the entity; the surviving rows keep their relative order.
		foreach (EntityAttributeViewModel existing in ListViewAttributes.ToArray())
		{
			if (!existing.InListView || !listAttributes.Contains(existing))
			{
				ListViewAttributes.Remove(existing);
			}
		}
		// Newly flagged attributes are appended at the end, so earlier reordering survives.
		// Example: current list [A, C] and flagged attributes A, B, C give [A, C, B].
		foreach (EntityAttributeViewModel attribute in listAttributes)
		{
			if (!ListViewAttributes.Contains(attribute))
			{
				ListViewAttributes.Add(attribute);
			}
		}
		// The selection is captured before the sort choices are cleared so it can be reapplied
		// only if the same instance is still offered.
		EntityAttributeViewModel selectedOrderAttribute = SelectedOrderAttribute;
		ListOrderAttributes.Clear();
		// Sorted by attribute Name with the default string comparer, independent of the column
		// order.
		ListOrderAttributes.AddRange(ListViewAttributes.OrderBy((EntityAttributeViewModel a) => a.Name));
		// If the previous sort attribute is no longer offered, it is not reapplied here.
		if (selectedOrderAttribute != null && ListOrderAttributes.Contains(selectedOrderAttribute))
		{
			SelectedOrderAttribute = selectedOrderAttribute;
		}
		// The list contents may have changed, so the move guards are refreshed even though the
		// selection did not change.
		NotifyOfPropertyChange(() => CanMoveUp);
		NotifyOfPropertyChange(() => CanMoveDown);
		base.OnActivate();
	}

	/// <summary>
	/// Moves the selected row one place up. With Caliburn.Micro conventions, CanMoveUp guards this
	/// action, which keeps the index at 1 or more. Example: index 2 becomes Move(2, 1).
	/// </summary>
	public void MoveUp()
	{
		int index = ListViewAttributes.IndexOf(SelectedAttribute);
		ListViewAttributes.Move(index, index - 1);
		// Moving changes the selection's index, so both guards need to be refreshed.
		NotifyOfPropertyChange(() => CanMoveUp);
		NotifyOfPropertyChange(() => CanMoveDown);
	}

	/// <summary>
	/// Moves the selected row one place down; CanMoveDown keeps the index below Count - 1. Example
	/// with three rows: index 1 becomes Move(1, 2).
	/// </summary>
	public void MoveDown()
	{
		int index = ListViewAttributes.IndexOf(SelectedAttribute);
		ListViewAttributes.Move(index, index + 1);
		NotifyOfPropertyChange(() => CanMoveUp);
		NotifyOfPropertyChange(() => CanMoveDown);
	}

	/// <summary>
	/// Returns false unconditionally, whatever the page state.
	/// </summary>
	bool IFinishNavigation.FinishNavigation()
	{
		return false;
	}

	/// <summary>
	/// Looks for an application in the open project whose name exactly matches the one entered on
	/// the application info page. If one exists, it asks the user and returns false on refusal; it
	/// returns true when there is no clash or the user agrees. It does not remove the existing
	/// application itself.
	/// </summary>
	bool IFinishNavigation.BeforeFinish()
	{
		ApplicationInfoViewModel appInfo = GetParentViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>().First();
		// The project explorer is resolved through the Caliburn.Micro IoC container. The match is
		// ordinal string equality, so names that differ only in case do not count as a clash.
		IAppViewModel appViewModel = IoC.Get<ProjectExplorer.IProjectExplorer>().Project.GetChildren<IAppViewModel>().FirstOrDefault((IAppViewModel a) => a.Name == appInfo.ApplicationName);
		if (appViewModel != null && !Shell.ShowQuestion("Application Exists", "An application with this name already exists in the project. Replace the existing application?"))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Builds the whole application into appInfo.App in this order: labels, configuration,
	/// operations, groups, roles, the hub feature and definition, views and menu. The template is
	/// marked complete last. Several parts reference each other by name, so matching strings must
	/// stay in sync.
	/// </summary>
	void IFinishNavigation.Finish()
	{
		// Each First call throws if that wizard page is absent from the parent navigation prompt.
		ApplicationInfoViewModel appInfo = GetParentViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>().First();
		CostInfoViewModel costInfo = GetParentViewModel<NavigationPromptViewModel>().GetChildren<CostInfoViewModel>().First();
		AddEntitiesViewModel addEntitiesVM = GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First();
		AddEntityViewModel entityVM = addEntitiesVM.GetChildren<AddEntityViewModel>().First();
		IEnumerable<AnchorSectionViewModel> anchorSections = GetParentViewModel<NavigationPromptViewModel>().GetChildren<AnchorSectionsViewModel>().First()
			.GetChildren<AnchorSectionViewModel>();
		// The culture import is set to a fixed module name rather than one derived from the
		// application.
		appInfo.App.ImportCultures = "alnevan_Cost";
		// Each label key added here is used later as a bracketed token, for example
		// "[MenuAppLabel]" on the menu item, "[LogLabel]" on the log and "[NewLabelCaps]" on the
		// start.
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = "MenuAppLabel",
			Value = appInfo.ApplicationLabel
		}));
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = "LogLabel",
			Value = "Default"
		}));
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = "NewLabelCaps",
			Value = "NEW"
		}));
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = "ConfigurationLabel",
			Value = "Cost Units & Statuses"
		}));
		// Entity-specific keys for the view titles built further down. Example: entity name
		// "Budget" gives key "BudgetPreviewLabel", referenced as "[BudgetPreviewLabel]". A null
		// entity label becomes an empty value.
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = entityVM.EntityName + "PreviewLabel",
			Value = entityVM.EntityLabel ?? ""
		}));
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = entityVM.EntityName + "EditViewLabel",
			Value = entityVM.EntityLabel ?? ""
		}));
		// These three keys are the header tokens of the Details, Funding and Expense column
		// groupings created inside the Items grids.
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = "ColumnGroupDetailsLabelCapitalized",
			Value = "DETAILS"
		}));
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = "ColumnGroupFundingLabelCapitalized",
			Value = "FUNDING"
		}));
		appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
		{
			Key = "ColumnGroupExpenseLabelCapitalized",
			Value = "EXPENSE"
		}));
		// Two labels per anchor section, matching the Label and LabelUpper tokens of the sections
		// built later. Example: section "Summary" labelled "Cost summary" gives SummaryLabel =
		// "Cost summary" and SummaryLabelCaps = "COST SUMMARY"; ToUpper uses the current culture.
		foreach (AnchorSectionViewModel section in anchorSections)
		{
			appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
			{
				Key = section.Name + "LabelCaps",
				Value = section.Label.ToUpper()
			}));
			appInfo.App.Labels.Add(new Project.App.Label.LabelViewModel(new Label
			{
				Key = section.Name + "Label",
				Value = section.Label
			}));
		}
		// A single configuration object is attached to the application and filled with auto
		// numbers and config entities below.
		AppConfigurationViewModel appConfigurationViewModel = new AppConfigurationViewModel(new AppConfiguration());
		appInfo.App.AppConfigurations.Add(appConfigurationViewModel);
		// Unlike the rest of Finish, this loop scans every entity, not only the first. Each
		// AutoNumber attribute gets its own configuration.
		foreach (AddEntityViewModel entity in addEntitiesVM.GetChildren<AddEntityViewModel>())
		{
			foreach (EntityAttributeViewModel attribute in from a in entity.GetChildren<EntityAttributeViewModel>()
				where a.DataType.Type == EntityAttributeDataType.AutoNumber
				select a)
			{
				// Each auto number starts at 1 with type Auto and width 4. It is tied to the
				// attribute name and to the composite name of application and entity, the same
				// composite form the hub definition uses for the entity.
				AutoNumberConfigurationViewModel autoNumberConfigurationViewModel = new AutoNumberConfigurationViewModel(new alnevan.galnelio.autonumber.AutoNumber().EntityDefAttributeName(attribute.Name).EntityDefName(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entity.EntityName))
					.StartingNumber(1L)
					.Type(AutoNumberType.Auto)
					.Width(4L));
				appConfigurationViewModel.AutoNumberConfigurations.Add(autoNumberConfigurationViewModel);
			}
		}
		// Two fixed configuration entries. Only the second is bound to this application's name and
		// carries override, preview and label settings.
		appConfigurationViewModel.Resource.ConfigEntities.AddRange(new alnevan.galnelio.configuration.ConfigEntityConfiguration[2]
		{
			new alnevan.galnelio.configuration.ConfigEntityConfiguration
			{
				EntityDefName = "alnevan_Cost.CalculationTemplateConfiguration",
				EntityDataSource = "alnevan_Cost.CalculationTemplateConfigurationData"
			},
			new alnevan.galnelio.configuration.ConfigEntityConfiguration
			{
				AppName = appInfo.ApplicationName,
				EntityDefName = "alnevan_Cost.CostUnitConfiguration",
				OverrideView = "alnevan_Cost.CostItemStatusConfigurationEdit",
				PreviewView = "alnevan_Cost.CostItemStatusConfigurationPreview",
				ConfigurationLabel = "[ConfigurationLabel]",
				EntityDataSource = "alnevan_Cost.ConfigurationData"
			}
		});
		// Declares eleven application operations. The roles below grant them by matching Ref to
		// these Names, so a rename here must be mirrored there.
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "Add",
			Description = "[AppOperationAddDescription]",
			Label = "[AppOperationAddLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "Configure",
			Description = "[AppOperationConfigureDescription]",
			Label = "[AppOperationConfigureLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "CreateList",
			Description = "[AppOperationCreateListDescription]",
			Label = "[AppOperationCreateListLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "Delete",
			Description = "[AppOperationDeleteDescription]",
			Label = "[AppOperationDeleteLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "Edit",
			Description = "[AppOperationEditDescription]",
			Label = "[AppOperationEditLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "Export",
			Description = "[AppOperationExportDescription]",
			Label = "[AppOperationExportLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "Import",
			Description = "[AppOperationImportDescription]",
			Label = "[AppOperationImportLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "OpenApp",
			Description = "[AppOperationOpenAppDescription]",
			Label = "[AppOperationOpenAppLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "Send",
			Description = "[AppOperationSendDescription]",
			Label = "[AppOperationSendLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "Share",
			Description = "[AppOperationShareDescription]",
			Label = "[AppOperationShareLabel]"
		}));
		appInfo.App.Operations.Add(new OperationViewModel(new AppOperation
		{
			Name = "View",
			Description = "[AppOperationViewDescription]",
			Label = "[AppOperationViewLabel]"
		}));
		// Gives the domain administrator group the Administrator role in this application; the
		// GroupApp Ref is the application name.
		GroupViewModel groupViewModel = new GroupViewModel(new alnevan.galnelio.group.Group
		{
			Ref = "alnevan_DomainAdministrator"
		});
		GroupAppViewModel groupAppViewModel = new GroupAppViewModel(new alnevan.galnelio.group.GroupApp
		{
			Ref = appInfo.ApplicationName
		});
		groupAppViewModel.Roles.Add(new RoleViewModel(new AppRole
		{
			Command = AppRoleCommand.Grant,
			Type = AppRoleType.Application,
			Name = "Administrator",
			Ref = "Administrator"
		}));
		groupViewModel.GroupApps.Add(groupAppViewModel);
		appInfo.App.Groups.Add(groupViewModel);
		// The group variables are reused for the domain user group, which gets the Contributor
		// role.
		groupViewModel = new GroupViewModel(new alnevan.galnelio.group.Group
		{
			Ref = "alnevan_DomainUser"
		});
		groupAppViewModel = new GroupAppViewModel(new alnevan.galnelio.group.GroupApp
		{
			Ref = appInfo.ApplicationName
		});
		groupAppViewModel.Roles.Add(new RoleViewModel(new AppRole
		{
			Command = AppRoleCommand.Grant,
			Type = AppRoleType.Application,
			Name = "Contributor",
			Ref = "Contributor"
		}));
		groupViewModel.GroupApps.Add(groupAppViewModel);
		appInfo.App.Groups.Add(groupViewModel);
		// Administrator role: granted all eleven declared operations.
		RoleViewModel roleViewModel = new RoleViewModel(new AppRole
		{
			Name = "Administrator",
			Label = "[AppRoleAdministratorLabel]",
			Type = AppRoleType.Application
		});
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Add",
			Ref = "Add"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Configure",
			Ref = "Configure"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "CreateList",
			Ref = "CreateList"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Delete",
			Ref = "Delete"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Edit",
			Ref = "Edit"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Export",
			Ref = "Export"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Import",
			Ref = "Import"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "OpenApp",
			Ref = "OpenApp"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Send",
			Ref = "Send"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Share",
			Ref = "Share"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "View",
			Ref = "View"
		}));
		appInfo.App.Roles.Add(roleViewModel);
		// Contributor role: five operations (Add, Edit, OpenApp, Send, View) and nothing
		// administrative.
		roleViewModel = new RoleViewModel(new AppRole
		{
			Name = "Contributor",
			Label = "[AppRoleContributorLabel]",
			Type = AppRoleType.Application
		});
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Add",
			Ref = "Add"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Edit",
			Ref = "Edit"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "OpenApp",
			Ref = "OpenApp"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Send",
			Ref = "Send"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "View",
			Ref = "View"
		}));
		appInfo.App.Roles.Add(roleViewModel);
		// Moderator role: nine operations, everything except Configure and CreateList.
		roleViewModel = new RoleViewModel(new AppRole
		{
			Name = "Moderator",
			Label = "[AppRoleModeratorLabel]",
			Type = AppRoleType.Application
		});
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Add",
			Ref = "Add"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Delete",
			Ref = "Delete"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Edit",
			Ref = "Edit"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Export",
			Ref = "Export"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Import",
			Ref = "Import"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "OpenApp",
			Ref = "OpenApp"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Send",
			Ref = "Send"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Share",
			Ref = "Share"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "View",
			Ref = "View"
		}));
		appInfo.App.Roles.Add(roleViewModel);
		// Observer role: only OpenApp, Send and View.
		roleViewModel = new RoleViewModel(new AppRole
		{
			Name = "Observer",
			Label = "[AppRoleObserverLabel]",
			Type = AppRoleType.Application
		});
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "OpenApp",
			Ref = "OpenApp"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "Send",
			Ref = "Send"
		}));
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "View",
			Ref = "View"
		}));
		appInfo.App.Roles.Add(roleViewModel);
		// Referencer role: View only.
		roleViewModel = new RoleViewModel(new AppRole
		{
			Name = "Referencer",
			Label = "[AppRoleReferencerLabel]",
			Type = AppRoleType.Application
		});
		roleViewModel.Operations.Add(new OperationViewModel(new AppOperation
		{
			Command = AppOperationCommand.Grant,
			Name = "View",
			Ref = "View"
		}));
		appInfo.App.Roles.Add(roleViewModel);
		// The hub feature refers to the definition by the name "NoWorkflow", which must equal the
		// Name given to the hub definition on the next line.
		appInfo.App.Features.Add(new DynamicViewModel<alnevan.galnelio.feature.Hub>(new alnevan.galnelio.feature.Hub().Def("NoWorkflow").HideLegacy(true)));
		// The hub definition is bound to the first entity only, using the application-and-entity
		// composite name.
		HubDefViewModel hubDefViewModel = new HubDefViewModel(new HubDef().Name("NoWorkflow").EntityDef(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityVM.EntityName)));
		appInfo.App.HubDefs.Add(hubDefViewModel);
		// Import and export permissions are created disabled.
		hubDefViewModel.ImportPermission = new PermissionViewModel(new alnevan.galnelio.hub.definition.visual.Permission())
		{
			DisplayName = "Import Permission",
			Disabled = true
		};
		hubDefViewModel.ExportPermission = new PermissionViewModel(new alnevan.galnelio.hub.definition.visual.Permission())
		{
			DisplayName = "Export Permission",
			Disabled = true
		};
		// Runs after all five roles have been added, so each gets an actor. The actor is named
		// with a "Role" suffix, for example "ObserverRole".
		foreach (RoleViewModel role in appInfo.App.Roles)
		{
			hubDefViewModel.Actors.Add(new DynamicViewModel<RoleActor>((RoleActor)new RoleActor().RoleName(role.Name).Name(role.Name + "Role")));
		}
		// Field definitions come from attributes flagged InDataView, a different flag from the
		// InListView filter this page uses for its columns.
		foreach (EntityAttributeViewModel attribute in from a in entityVM.GetChildren<EntityAttributeViewModel>()
			where a.InDataView
			select a)
		{
			// OutwardReferences is exposed as field "References" and gets an explicit label. Every
			// other attribute gets a data tag instead, and the computed label is then not applied.
			// Example: entity "Budget", attribute "Amount" gives field "Amount", path "Amount",
			// tag "Budget_Amount".
			string fieldName = ((attribute.Name == "OutwardReferences") ? "References" : attribute.Name);
			string label = $"[{entityVM.EntityName}_{attribute.Name}Label]";
			if (attribute.Name == "OutwardReferences")
			{
				label = "[Attribute" + fieldName + "Label]";
			}
			// A non-empty override label replaces both default label forms.
			if (!string.IsNullOrEmpty(attribute.OverrideLabel))
			{
				label = "[" + attribute.OverrideLabel + "]";
			}
			FieldDef def = new FieldDef().Name(fieldName).Path(attribute.Name);
			if (attribute.Name == "OutwardReferences")
			{
				def.Label(label);
			}
			else
			{
				def.DataTag(entityVM.EntityName + "_" + fieldName);
			}
			hubDefViewModel.LogDef.FieldDefs.Add(new DynamicViewModel<FieldDef>(def));
		}
		// One log labelled with the "[LogLabel]" token added earlier.
		LogViewModel logViewModel = new LogViewModel(new alnevan.galnelio.hub.definition.Log().Label("[LogLabel]"));
		hubDefViewModel.Logs.Add(logViewModel);
		// One log field per column in the user's order. A field names its field definition, so
		// OutwardReferences is mapped to "References" to match the definition name chosen above.
		foreach (EntityAttributeViewModel listViewAttribute in ListViewAttributes)
		{
			string fieldDef = ((listViewAttribute.Name == "OutwardReferences") ? "References" : listViewAttribute.Name);
			FieldViewModel field = new FieldViewModel(new alnevan.galnelio.hub.definition.Field().FieldDef(fieldDef));
			logViewModel.Fields.Add(field);
		}
		// Dereferences SelectedOrderAttribute, so Finish needs a sort attribute to be set; the
		// Next gate requires one. The sort uses the attribute's Name and the chosen direction.
		logViewModel.Sorts.Add(new DynamicViewModel<alnevan.galnelio.hub.query.sort.Sort>(new alnevan.galnelio.hub.query.sort.Sort(SelectedOrderAttribute.Name, SelectedSortOrder)));
		// The start's Step value "Start" must equal the Name of the step created next.
		hubDefViewModel.Starts.Add(new StartViewModel(new Start().Label("[NewLabelCaps]").Step("Start")));
		StepViewModel stepViewModel = new StepViewModel(new Step().Name("Start").Save(new alnevan.galnelio.hub.definition.StepAction("Save")));
		hubDefViewModel.Steps.Add(stepViewModel);
		// Three step views: EditView with no action, EditView for the Edit action and Preview for
		// the Preview action. Their ViewDef names must match the view definitions built below.
		stepViewModel.Views.Add(new StepViewViewModel(new StepView().ViewDef("EditView")));
		stepViewModel.Views.Add(new StepViewViewModel(new StepView().ViewDef("EditView").Action("Edit")));
		stepViewModel.Views.Add(new StepViewViewModel(new StepView().ViewDef("Preview").Action("Preview")));
		// Shared across every edit visual so that each reference query is added to the hub
		// definition once, keyed by the type's plural name.
		HashSet<string> queries = new HashSet<string>();
		// The preview view gets a cost behavior and a header showing a total. Its title token
		// matches the PreviewLabel key added earlier.
		ViewDefViewModel previewViewDef = new ViewDefViewModel(new alnevan.galnelio.hub.definition.visual.ViewDef().Name("Preview").Title("[" + entityVM.EntityName + "PreviewLabel]"));
		previewViewDef.GetCollection<IResourceViewModel<VisualBehavior>>("Behaviors").Children.Add(new DynamicViewModel<CostBehavior>(new CostBehavior()));
		DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Header> header = new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Header>(new alnevan.galnelio.hub.definition.visual.Header());
		previewViewDef.SetPropertyValue("Header", header);
		// The header total path depends on the cost type: when its underlying value is 0 it reads
		// the cost items total, otherwise the budget items total.
		header.Visuals.Children.Add(new DynamicViewModel<CostValueText>(new CostValueText().DataTag("AttributeTotalLabel").Path(((int)costInfo.SelectedCostType == 0) ? "CostItemsTotalTotalValue" : "BudgetItemsTotalTotalValue")));
		hubDefViewModel.ViewDefs.Children.Add(previewViewDef);
		// The edit view mirrors the preview view's behavior and header, with the EditViewLabel
		// title token.
		ViewDefViewModel editViewDef = new ViewDefViewModel(new alnevan.galnelio.hub.definition.visual.ViewDef().Name("EditView").Title("[" + entityVM.EntityName + "EditViewLabel]"));
		editViewDef.GetCollection<IResourceViewModel<VisualBehavior>>("Behaviors").Children.Add(new DynamicViewModel<CostBehavior>(new CostBehavior()));
		header = new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Header>(new alnevan.galnelio.hub.definition.visual.Header());
		editViewDef.SetPropertyValue("Header", header);
		header.Visuals.Children.Add(new DynamicVisualViewModel<CostValueText>(new CostValueText().DataTag("AttributeTotalLabel").Path(((int)costInfo.SelectedCostType == 0) ? "CostItemsTotalTotalValue" : "BudgetItemsTotalTotalValue")));
		hubDefViewModel.ViewDefs.Children.Add(editViewDef);
		// For each anchor section, a same-named section is added to both views. Its label tokens
		// match the Label and LabelCaps keys added in the label loop.
		foreach (AnchorSectionViewModel anchorSection in anchorSections)
		{
			DynamicVisualViewModel<Section> previewSection = new DynamicVisualViewModel<Section>(new Section().Name(anchorSection.Name).Label("[" + anchorSection.Name + "Label]").LabelUpper("[" + anchorSection.Name + "LabelCaps]"));
			previewViewDef.Visuals.Children.Add(previewSection);
			DynamicVisualViewModel<Section> editSection = new DynamicVisualViewModel<Section>(new Section().Name(anchorSection.Name).Label("[" + anchorSection.Name + "Label]").LabelUpper("[" + anchorSection.Name + "LabelCaps]"));
			editViewDef.Visuals.Children.Add(editSection);
			// Attributes are matched to the section by reference equality on AnchorSection, and
			// only attributes of the first entity are considered.
			IEnumerable<EntityAttributeViewModel> sectionAttributes = from ea in entityVM.GetChildren<EntityAttributeViewModel>()
				where ea.AnchorSection == anchorSection
				select ea;
			foreach (EntityAttributeViewModel attribute in sectionAttributes)
			{
				previewSection.Visuals.Children.Add(BuildPreviewVisual(appInfo, entityVM, attribute));
			}
			sectionAttributes = from ea in entityVM.GetChildren<EntityAttributeViewModel>()
				where ea.AnchorSection == anchorSection
				select ea;
			foreach (EntityAttributeViewModel attribute in sectionAttributes)
			{
				// Edit visuals also receive the hub definition and the shared query set, so
				// reference attributes can register their queries during this loop.
				editSection.Visuals.Children.Add(BuildEditVisual(appInfo, entityVM, hubDefViewModel, queries, attribute));
			}
		}
		// Adds the application's menu under the parent menu named here, with one item labelled
		// through the "[MenuAppLabel]" token.
		MenuViewModel menuViewModel = new MenuViewModel(new alnevan.galnelio.ui.Menu
		{
			Name = "AppMainMenu",
			ParentMenu = "alnevan_Domain.MainMenu"
		});
		appInfo.App.Menus.Add(menuViewModel);
		MenuItemViewModel menuItemViewModel = new MenuItemViewModel(new alnevan.galnelio.ui.MenuItem
		{
			Name = "App",
			Label = "[MenuAppLabel]"
		});
		menuViewModel.MenuItems.Add(menuItemViewModel);
		// The menu item's action opens the application, identified by the AppName parameter added
		// below.
		menuItemViewModel.Action = new Project.App.Action.ActionViewModel(new alnevan.galnelio.ui.action.Action
		{
			TargetType = TargetType.Application,
			Operation = Operation.Open,
			Scope = TargetType.Application
		});
		menuItemViewModel.Action.Parameters.Add(new ParameterViewModel(new alnevan.galnelio.parameter.Parameter("AppName", appInfo.ApplicationName)));
		// Marks the selected template complete only after every part of the application has been
		// built.
		GetParentViewModel<NavigationPromptViewModel>().GetChildren<TemplateSelectionViewModel>().First().SelectedTemplate.Complete();
	}

	/// <summary>
	/// Returns the editable visual for one attribute, chosen by its data type; types without a case
	/// throw NotImplementedException. Reference attributes are tried against a fixed sequence of
	/// special cases before falling back to a tag box backed by a query. Grids of nested items
	/// recurse into this method for their panel.
	/// </summary>
	private IResourceViewModel<alnevan.galnelio.hub.definition.visual.Visual> BuildEditVisual(ApplicationInfoViewModel appInfo, AddEntityViewModel entityVM, HubDefViewModel hubDef, HashSet<string> queries, EntityAttributeViewModel item)
	{
		// The cost info page is read here only for the cost summary path.
		CostInfoViewModel costInfo = GetParentViewModel<NavigationPromptViewModel>().GetChildren<CostInfoViewModel>().First();
		// The default label token is "[Entity_AttributeLabel]"; OutwardReferences uses a shared
		// key instead, and a non-empty override wins over both. Only the References and Items
		// visuals apply this label.
		string label = $"[{entityVM.EntityName}_{item.Name}Label]";
		if (item.Name == "OutwardReferences")
		{
			label = "[AttributeReferencesLabel]";
		}
		if (!string.IsNullOrEmpty(item.OverrideLabel))
		{
			label = "[" + item.OverrideLabel + "]";
		}
		// Scalar types share one pattern: Name and Path are the attribute name, and the data tag
		// is EntityName_AttributeName.
		switch (item.DataType.Type)
		{
		case EntityAttributeDataType.AutoNumber:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.AutoNumber>(new alnevan.galnelio.hub.definition.visual.AutoNumber().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		case EntityAttributeDataType.UnlimitedText:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.TextBlock>(new alnevan.galnelio.hub.definition.visual.TextBlock().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		case EntityAttributeDataType.Boolean:
			return new DynamicVisualViewModel<CheckBox>(new CheckBox().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		case EntityAttributeDataType.Date:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Date>(new alnevan.galnelio.hub.definition.visual.Date().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		case EntityAttributeDataType.DateTime:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.DateTime>(new alnevan.galnelio.hub.definition.visual.DateTime().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		case EntityAttributeDataType.Time:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Time>(new alnevan.galnelio.hub.definition.visual.Time().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		// Integer and Float both map to the Number visual, while LongInteger maps to the Integer
		// visual.
		case EntityAttributeDataType.Integer:
		case EntityAttributeDataType.Float:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Number>(new alnevan.galnelio.hub.definition.visual.Number().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		case EntityAttributeDataType.LongInteger:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Integer>(new alnevan.galnelio.hub.definition.visual.Integer().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		case EntityAttributeDataType.Currency:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Currency>(new alnevan.galnelio.hub.definition.visual.Currency().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
		// The lookup list name is the composite of the application name and
		// "Entity_AttributeLookup". Example: entity "Item" with attribute "Category" gives
		// "Item_CategoryLookup" under the application.
		case EntityAttributeDataType.Lookup:
			return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Lookup>(new alnevan.galnelio.hub.definition.visual.Lookup().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name)
				.List(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityVM.EntityName + "_" + item.Name + "Lookup")));
		// Text gets a five-line box and String a single line.
		case EntityAttributeDataType.String:
		case EntityAttributeDataType.Text:
			return new DynamicVisualViewModel<TextBox>(new TextBox().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name)
				.Lines(item.DataType.Type == EntityAttributeDataType.Text ? 5 : 1));
		// Reference checks run in this order: reference base, one-to-many nested entity, comment,
		// work breakdown item, cost item status, calculation template, cost unit, cost summary,
		// and finally the generic tag box.
		case EntityAttributeDataType.Reference:
			if (item.DataType.Name == "alnevan_Reference.alnevan_ReferenceBase")
			{
				return new DynamicVisualViewModel<References>(new References().Name(item.DataType.PluralName).Label(label).Path(item.Name));
			}
			// A one-to-many reference to a non-composite type name is treated as an entity defined
			// in this wizard. It is found by EntityName, and First throws if no entity matches.
			if (item.Cardinality == EntityAttributeViewModel.AttributeCardinality.OneToMany && !ObjectNameHelper.IsCompositeName(item.DataType.Name))
			{
				AddEntityViewModel nestedEntityVM = GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First()
					.GetChildren<AddEntityViewModel>()
					.First((AddEntityViewModel e) => e.EntityName == item.DataType.Name);
				alnevan.galnelio.hub.definition.visual.Items items = new alnevan.galnelio.hub.definition.visual.Items().Name(item.DataType.PluralName).Label(label).Path(item.Name);
				((IBuild)items).Prepare();
				DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Items> itemsViewModel = new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Items>(items);
				CostInfoViewModel costInfo2 = GetParentViewModel<NavigationPromptViewModel>().GetChildren<CostInfoViewModel>().First();
				// Groupings are created lazily, at most one of each kind per Items grid, and only
				// when a column needs them.
				DynamicViewModel<ItemsFieldGrouping> detailsGrouping = null;
				DynamicViewModel<ItemsFieldGrouping> fundingGrouping = null;
				DynamicViewModel<ItemsFieldGrouping> expenseGrouping = null;
				// Only a read-only attribute named Items puts its ungrouped columns into a Details
				// grouping.
				bool groupDetails = item.Name == "Items" && item.IsReadOnly;
				// Nested attributes appear if they are flagged either as grid columns or as panel
				// content.
				IEnumerable<EntityAttributeViewModel> nestedAttributes = from a in nestedEntityVM.GetChildren<EntityAttributeViewModel>()
					where a.IsOnItemsFields || a.IsOnItemsPanel
					select a;
				// A read-only Markups grid cannot insert or delete rows, and its columns come from
				// the five fixed definitions below instead of the nested entity's own attributes.
				if (item.Name == "Markups" && item.IsReadOnly)
				{
					items.Delete(new ItemsDelete().Disabled(true));
					items.Insert(new ItemsInsert().Disabled(true));
					// The five fixed columns are description, activity code, status, a computed
					// total and an is-manual flag. The total uses the CostValueText pseudo type
					// and a templated path. The description is marked non-editable, so the edit
					// grid shows it as a text block, and all five have panel placement turned off.
					nestedAttributes = new EntityAttributeViewModel[5]
					{
						new EntityAttributeViewModel
						{
							Label = "Description",
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Name = EntityAttributeDataType.String.ToString(),
								Label = EntityAttributeDataType.String.ToString(),
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.String
							},
							AddAttribute = false,
							CanRemove = true,
							IsReadOnly = true,
							IsEditable = false,
							IsOnItemsFieldsEnabled = false,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeDescriptionLabel",
							OverrideLabelCapitalized = "AttributeDescriptionAbbvLabelCapitalized"
						},
						new EntityAttributeViewModel
						{
							Label = "Activity Code",
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Name = "alnevan_WorkBreakdown.Item",
								Label = "WorkBreakdown Item",
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.Reference
							},
							Name = "WorkBreakdownItem",
							AddAttribute = false,
							CanRemove = false,
							IsReadOnly = true,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeActivityCodeLabel",
							OverrideLabelCapitalized = "AttributeActivityCodeLabelCapitalized"
						},
						new EntityAttributeViewModel
						{
							Label = "Status",
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Name = "alnevan_Cost.CostItemStatus",
								Label = "Cost Item Status",
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.Reference
							},
							AddAttribute = false,
							CanRemove = false,
							IsReadOnly = true,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeStatusLabel",
							OverrideLabelCapitalized = "AttributeStatusLabelCapitalized"
						},
						new EntityAttributeViewModel
						{
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Name = "CostValueText",
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.Reference
							},
							AddAttribute = false,
							Name = "{Status.ActiveCostUnitSetting.CostUnitName}TotalValue",
							CanRemove = false,
							IsReadOnly = true,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeTotalLabel",
							OverrideLabelCapitalized = "AttributeTotalLabelCapitalized"
						},
						new EntityAttributeViewModel
						{
							Label = "Is Manual",
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.Boolean
							},
							Name = "IsManual",
							AddAttribute = false,
							CanRemove = false,
							IsReadOnly = true,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeIsManualLabel",
							OverrideLabelCapitalized = "AttributeIsManualLabelCapitalized"
						}
					};
				}
				// A nested attribute can produce a grid column, a panel visual or both, depending
				// on its two flags.
				foreach (EntityAttributeViewModel nestedAttribute in nestedAttributes)
				{
					if (nestedAttribute.IsOnItemsFields)
					{
						IItemsField itemsField = null;
						// Edit-grid headers use the "LabelCaps" token. OutwardReferences has a
						// shared key, and a non-empty capitalized override wins.
						string headerLabel = $"[{nestedEntityVM.EntityName}_{nestedAttribute.Name}LabelCaps]";
						if (nestedAttribute.Name == "OutwardReferences")
						{
							headerLabel = "[FieldReferencesLabelCapitalized]";
						}
						if (!string.IsNullOrEmpty(nestedAttribute.OverrideLabelCapitalized))
						{
							headerLabel = "[" + nestedAttribute.OverrideLabelCapitalized + "]";
						}
						// Types without a case here, such as Float, and references with unlisted
						// type names leave itemsField null, so no column is added.
						switch (nestedAttribute.DataType.Type)
						{
						case EntityAttributeDataType.AutoNumber:
							itemsField = new AutoNumberItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.UnlimitedText:
							itemsField = new TextBlockItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Boolean:
							itemsField = new CheckBoxItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Date:
							itemsField = new DateItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.DateTime:
							itemsField = new DateTimeItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Time:
							itemsField = new TimeItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Lookup:
							itemsField = new LookupItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel).List(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, nestedEntityVM.EntityName + "_" + nestedAttribute.Name + "Lookup"));
							break;
						case EntityAttributeDataType.String:
						case EntityAttributeDataType.Text:
							// Editable strings and texts become text boxes; non-editable ones
							// become read-only text blocks.
							itemsField = ((!nestedAttribute.IsEditable) ? ((IItemsField)new TextBlockItemsField().HeaderLabel(headerLabel).Path(nestedAttribute.Name)) : ((IItemsField)new TextBoxItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel)));
							break;
						case EntityAttributeDataType.LongInteger:
							itemsField = new IntegerItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Currency:
							itemsField = new CurrencyItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Integer:
							itemsField = new NumberItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Reference:
							switch (nestedAttribute.DataType.Name)
							{
							case "alnevan_WorkBreakdown.Item":
								itemsField = new WorkBreakdownItemSelectItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel).ItemType(WorkBreakdownItemType.Activity);
								break;
							case "CostValueText":
								itemsField = new CostValueTextItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel).SaveToCalculateLabel("[SaveToCalculate]")
									.DataType(EntityAttributeDataType.Currency);
								break;
							case "alnevan_Cost.CostItemStatus":
								// The status column binds to the fixed path "Status" whatever the
								// attribute is named, and shows each option's Name.
								itemsField = new CostItemStatusSelectItemsField().Path("Status").HeaderLabel(headerLabel).ItemsSource(new ItemsSource().DisplayPath("Name"));
								break;
							case "CostUnit":
							{
								// The cost unit column's grouping starts as the nested attribute's
								// Label and is replaced when a Funding or Expense grouping
								// applies.
								CostUnitItemsField costUnitItemsField = new CostUnitItemsField().HeaderLabel(headerLabel).FieldGrouping(nestedAttribute.Label).StatusPath("Status")
									.QuantityHeaderLabel("[AttributeQuantityAbbvLabelCapitalized]")
									.UnitOfMeasureHeaderLabel("[AttributeUnitOfMeasurementLabelCapitalized]")
									.UnitPriceHeaderLabel("[AttributeUnitPriceLabelCapitalized]")
									.StatusHeaderLabel("[AttributeStatusLabelCapitalized]")
									.TotalHeaderLabel("[AttributeTotalLabelCapitalized]");
								// A Funding attribute on a funding-item entity goes into one
								// shared Funding grouping, created on first use.
								if (nestedAttribute.Name == "Funding" && nestedEntityVM.EntityType == EntityType.FundingItem)
								{
									if (fundingGrouping == null)
									{
										fundingGrouping = new DynamicViewModel<ItemsFieldGrouping>(new ItemsFieldGrouping().Name("Funding").HeaderLabel("[ColumnGroupFundingLabelCapitalized]"));
										itemsViewModel.GetCollection<IResourceViewModel<ItemsFieldGrouping>>("FieldGroupings").Children.Add(fundingGrouping);
									}
									costUnitItemsField.FieldGrouping(fundingGrouping.Name);
								}
								else if (nestedAttribute.Name == "Expense" && (nestedEntityVM.EntityType == EntityType.ExpenseItem || costInfo2.SelectedCostType == CostInfoViewModel.CostType.Both))
								{
									// An Expense attribute goes into the Expense grouping when the
									// entity is an expense item or the cost type is Both.
									if (expenseGrouping == null)
									{
										expenseGrouping = new DynamicViewModel<ItemsFieldGrouping>(new ItemsFieldGrouping().Name("Expense").HeaderLabel("[ColumnGroupExpenseLabelCapitalized]"));
										itemsViewModel.GetCollection<IResourceViewModel<ItemsFieldGrouping>>("FieldGroupings").Children.Add(expenseGrouping);
									}
									costUnitItemsField.FieldGrouping(expenseGrouping.Name);
									// With cost type Both, the expense cost unit reads from the
									// "Items" path.
									if (costInfo2.SelectedCostType == CostInfoViewModel.CostType.Both)
									{
										costUnitItemsField.Path("Items");
									}
								}
								itemsField = costUnitItemsField;
								break;
							}
							}
							break;
						}
						// Under groupDetails, only columns without a grouping are moved into
						// Details, so cost unit columns keep Funding, Expense or their label
						// grouping. Example: a read-only Items grid with a description column and
						// a Funding cost unit puts description under Details and leaves Funding
						// alone.
						if (itemsField != null)
						{
							if (groupDetails)
							{
								if (detailsGrouping == null)
								{
									detailsGrouping = new DynamicViewModel<ItemsFieldGrouping>(new ItemsFieldGrouping().Name("Details").HeaderLabel("[ColumnGroupDetailsLabelCapitalized]"));
									itemsViewModel.GetCollection<IResourceViewModel<ItemsFieldGrouping>>("FieldGroupings").Children.Add(detailsGrouping);
								}
								if (string.IsNullOrEmpty(itemsField.FieldGrouping()))
								{
									itemsField.SetFieldGrouping(detailsGrouping.Name);
								}
							}
							// The registry wraps the field in its matching resource view model
							// before it is added to the grid's Fields collection.
							itemsViewModel.GetCollection<IResourceViewModel<IItemsField>>("Fields").Children.Add(ResourceRegistry<IResourceViewModel<IItemsField>, IItemsField>.Create(itemsField));
						}
					}
					if (nestedAttribute.IsOnItemsPanel)
					{
						// The panel is created the first time a nested attribute needs it and
						// reused for the rest.
						if (itemsViewModel.GetPropertyValue<DynamicVisualViewModel<Panel>>("Panel") == null)
						{
							itemsViewModel.SetPropertyValue("Panel", new DynamicVisualViewModel<Panel>(new Panel())
							{
								DisplayName = "Panel"
							});
						}
						// Recurses with the nested entity and the same query set, so queries
						// needed inside the panel are added to the hub definition as well.
						itemsViewModel.GetPropertyValue<DynamicVisualViewModel<Panel>>("Panel").Visuals.Children.Add(BuildEditVisual(appInfo, nestedEntityVM, hubDef, queries, nestedAttribute));
					}
				}
				return itemsViewModel;
			}
			if (item.DataType.Name == "alnevan_Core.alnevan_Comment")
			{
				// Comment references become a comments visual named by the type's plural name.
				return new DynamicVisualViewModel<Comments>(new Comments().Name(item.DataType.PluralName).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
			}
			if (item.DataType.Name == "alnevan_WorkBreakdown.Item")
			{
				// Work breakdown references bind to the fixed path "WorkBreakdownItem" and offer
				// activity items.
				return new DynamicVisualViewModel<WorkBreakdownItemSelect>(new WorkBreakdownItemSelect().Name(item.Name).Path("WorkBreakdownItem").DataTag(entityVM.EntityName + "_" + item.Name)
					.ItemType(WorkBreakdownItemType.Activity));
			}
			if (item.DataType.Name == "alnevan_Cost.CostItemStatus")
			{
				// Status references bind to the fixed path "Status" and display each option's
				// Name.
				return new DynamicVisualViewModel<CostItemStatusSelect>(new CostItemStatusSelect().Name(item.Name).Path("Status").DataTag(entityVM.EntityName + "_" + item.Name)
					.ItemsSource(new ItemsSource().DisplayPath("Name")));
			}
			if (item.DataType.Name == "alnevan_Cost.CalculationTemplate")
			{
				// The default entity definition comes from the type of this entity's attribute
				// named "Items"; First throws if the entity has no such attribute.
				return new DynamicVisualViewModel<CalculationTemplateSelect>(new CalculationTemplateSelect().Name(item.Name).Path("CalculationTemplate").DataTag(entityVM.EntityName + "_" + item.Name)
					.SummaryPath("SummaryGroups")
					.MarkupsPath("Markups")
					.DefaultEntityDef(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityVM.Children.OfType<EntityAttributeViewModel>().First((EntityAttributeViewModel a) => a.Name == "Items").DataType.Name)));
			}
			if (item.DataType.Name == "CostUnit")
			{
				// Cost unit visuals get no Name. Their path is set to "Items" only for an Expense
				// attribute on a funding-item entity when the cost type is Both.
				CostUnit costUnit = new CostUnit().StatusPath("Status").QuantityHeaderLabel("[AttributeQuantityAbbvLabelCapitalized]").UnitOfMeasureHeaderLabel("[AttributeUnitOfMeasurementLabelCapitalized]")
					.UnitPriceHeaderLabel("[AttributeUnitPriceLabelCapitalized]")
					.StatusLabel("[AttributeStatusLabelCapitalized]")
					.TotalHeaderLabel("[AttributeTotalLabelCapitalized]");
				if (entityVM.EntityType == EntityType.FundingItem && item.Name == "Expense" && GetParentViewModel<NavigationPromptViewModel>().GetChildren<CostInfoViewModel>().First()
					.SelectedCostType == CostInfoViewModel.CostType.Both)
				{
					costUnit.Path("Items");
				}
				return new DynamicVisualViewModel<CostUnit>(costUnit);
			}
			if (item.DataType.Name == "CostSummary")
			{
				// The summary path follows the same cost-type rule as the view headers: underlying
				// value 0 reads the cost items total, any other value the budget items total.
				return new DynamicVisualViewModel<CostSummary>(new CostSummary().Name(item.Name).Path((int)costInfo.SelectedCostType == 0 ? "CostItemsTotalTotalValue" : "BudgetItemsTotalTotalValue").TotalLabel("[AttributeTotalLabelCapitalized]")
					.SaveToCalculateLabel("[SaveToCalculate]"));
			}
			// Generic references get a tag box backed by a query named after the type's plural
			// name. The set ensures that two attributes referencing the same type share one query
			// instead of adding duplicates to the hub definition.
			if (!queries.Contains(item.DataType.PluralName))
			{
				// The query searches by ShortLabel containing the search text, sorted ascending,
				// within the partition scope of the referenced type.
				Query value = new Query().Name(item.DataType.PluralName).Partition(new Partition().Scope(item.DataType.Scope)).EntityDef(item.DataType.Name)
					.Sort("ShortLabel")
					.Ascending()
					.Condition(new DataCondition().Path("ShortLabel").ConditionType(DataConditionType.Contains).Value("{Search.Text}"));
				// Message participant references switch the query to its dedicated type.
				if (item.DataType.Name == "alnevan_MessageManager.alnevan_MessageParticipant")
				{
					value.Type(QueryType.MessageParticipant);
				}
				DynamicViewModel<Query> queryViewModel = new DynamicViewModel<Query>(value);
				hubDef.Queries.Children.Add(queryViewModel);
				queries.Add(item.DataType.PluralName);
			}
			return new DynamicVisualViewModel<TagBox>(new TagBox().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name)
				.Query(item.DataType.PluralName));
		default:
			throw new NotImplementedException("Unknown type: " + item.DataType.Type);
		}
	}

	/// <summary>
	/// Read-only counterpart of BuildEditVisual. It builds no queries and takes no hub definition.
	/// Anything that is not a matched Reference case falls through to a text block, so it never
	/// throws for unknown types.
	/// </summary>
	private IResourceViewModel<alnevan.galnelio.hub.definition.visual.Visual> BuildPreviewVisual(ApplicationInfoViewModel appInfo, AddEntityViewModel entityVM, EntityAttributeViewModel item)
	{
		// The cost info page is read here only for the cost summary path.
		CostInfoViewModel costInfo = GetParentViewModel<NavigationPromptViewModel>().GetChildren<CostInfoViewModel>().First();
		// The label rules match the edit builder: default token, shared key for OutwardReferences,
		// then a non-empty override.
		string label = $"[{entityVM.EntityName}_{item.Name}Label]";
		if (item.Name == "OutwardReferences")
		{
			label = "[AttributeReferencesLabel]";
		}
		if (!string.IsNullOrEmpty(item.OverrideLabel))
		{
			label = "[" + item.OverrideLabel + "]";
		}
		if (item.DataType.Type == EntityAttributeDataType.Reference)
		{
			if (item.DataType.Name == "alnevan_Reference.alnevan_ReferenceBase")
			{
				// References and Items visuals are explicitly flagged read-only in the preview.
				return new DynamicVisualViewModel<References>(new References().Name(item.DataType.PluralName).Label(label).Path(item.Name).IsReadOnly(true));
			}
			if (item.Cardinality == EntityAttributeViewModel.AttributeCardinality.OneToMany && !ObjectNameHelper.IsCompositeName(item.DataType.Name))
			{
				AddEntityViewModel nestedEntityVM = GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First()
					.GetChildren<AddEntityViewModel>()
					.First((AddEntityViewModel e) => e.EntityName == item.DataType.Name);
				alnevan.galnelio.hub.definition.visual.Items items = new alnevan.galnelio.hub.definition.visual.Items().Name(item.DataType.PluralName).Label(label).Path(item.Name).IsReadOnly(true);
				((IBuild)items).Prepare();
				DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Items> itemsViewModel = new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.Items>(items);
				CostInfoViewModel costInfo2 = GetParentViewModel<NavigationPromptViewModel>().GetChildren<CostInfoViewModel>().First();
				DynamicViewModel<ItemsFieldGrouping> detailsGrouping = null;
				DynamicViewModel<ItemsFieldGrouping> fundingGrouping = null;
				DynamicViewModel<ItemsFieldGrouping> expenseGrouping = null;
				// The grouping and Markups rules match the edit builder, so both views show the
				// same column layout.
				bool groupDetails = item.Name == "Items" && item.IsReadOnly;
				IEnumerable<EntityAttributeViewModel> nestedAttributes = from a in nestedEntityVM.GetChildren<EntityAttributeViewModel>()
					where a.IsOnItemsFields || a.IsOnItemsPanel
					select a;
				if (item.Name == "Markups" && item.IsReadOnly)
				{
					items.Delete(new ItemsDelete().Disabled(true));
					items.Insert(new ItemsInsert().Disabled(true));
					nestedAttributes = new EntityAttributeViewModel[5]
					{
						new EntityAttributeViewModel
						{
							Label = "Description",
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Name = EntityAttributeDataType.String.ToString(),
								Label = EntityAttributeDataType.String.ToString(),
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.String
							},
							AddAttribute = false,
							CanRemove = true,
							IsReadOnly = true,
							IsEditable = false,
							IsOnItemsFieldsEnabled = false,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeDescriptionLabel",
							OverrideLabelCapitalized = "AttributeDescriptionAbbvLabelCapitalized"
						},
						new EntityAttributeViewModel
						{
							Label = "Activity Code",
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Name = "alnevan_WorkBreakdown.Item",
								Label = "WorkBreakdown Item",
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.Reference
							},
							Name = "WorkBreakdownItem",
							AddAttribute = false,
							CanRemove = false,
							IsReadOnly = true,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeActivityCodeLabel",
							OverrideLabelCapitalized = "AttributeActivityCodeLabelCapitalized"
						},
						new EntityAttributeViewModel
						{
							Label = "Status",
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Name = "alnevan_Cost.CostItemStatus",
								Label = "Cost Item Status",
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.Reference
							},
							AddAttribute = false,
							CanRemove = false,
							IsReadOnly = true,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeStatusLabel",
							OverrideLabelCapitalized = "AttributeStatusLabelCapitalized"
						},
						new EntityAttributeViewModel
						{
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Name = "CostValueText",
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.Reference
							},
							AddAttribute = false,
							Name = "{Status.ActiveCostUnitSetting.CostUnitName}TotalValue",
							CanRemove = false,
							IsReadOnly = true,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeTotalLabel",
							OverrideLabelCapitalized = "AttributeTotalLabelCapitalized"
						},
						new EntityAttributeViewModel
						{
							Label = "Is Manual",
							DataType = new EntityAttributeViewModel.DataTypeInfo
							{
								Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
								Type = EntityAttributeDataType.Boolean
							},
							Name = "IsManual",
							AddAttribute = false,
							CanRemove = false,
							IsReadOnly = true,
							IsOnItemsPanel = false,
							OverrideLabel = "AttributeIsManualLabel",
							OverrideLabelCapitalized = "AttributeIsManualLabelCapitalized"
						}
					};
				}
				foreach (EntityAttributeViewModel nestedAttribute in nestedAttributes)
				{
					if (nestedAttribute.IsOnItemsFields)
					{
						IItemsField itemsField = null;
						// Preview headers use the plain "Label" token rather than the edit grid's
						// "LabelCaps" token; the OutwardReferences key and capitalized override
						// still apply.
						string headerLabel = $"[{nestedEntityVM.EntityName}_{nestedAttribute.Name}Label]";
						if (nestedAttribute.Name == "OutwardReferences")
						{
							headerLabel = "[FieldReferencesLabelCapitalized]";
						}
						if (!string.IsNullOrEmpty(nestedAttribute.OverrideLabelCapitalized))
						{
							headerLabel = "[" + nestedAttribute.OverrideLabelCapitalized + "]";
						}
						switch (nestedAttribute.DataType.Type)
						{
						case EntityAttributeDataType.AutoNumber:
							itemsField = new AutoNumberItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.UnlimitedText:
							itemsField = new TextBlockItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Boolean:
							itemsField = new CheckBoxItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Date:
							itemsField = new DateItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.DateTime:
							itemsField = new DateTimeItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Time:
							itemsField = new TimeItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Lookup:
							itemsField = new LookupItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel).List(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, nestedEntityVM.EntityName + "_" + nestedAttribute.Name + "Lookup"));
							break;
						// Here strings and texts always become TextBoxItemsField, without the
						// IsEditable check the edit builder makes.
						case EntityAttributeDataType.String:
						case EntityAttributeDataType.Text:
							itemsField = new TextBoxItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.LongInteger:
							itemsField = new IntegerItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Currency:
							itemsField = new CurrencyItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Integer:
							itemsField = new NumberItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel);
							break;
						case EntityAttributeDataType.Reference:
							switch (nestedAttribute.DataType.Name)
							{
							case "alnevan_WorkBreakdown.Item":
								itemsField = new WorkBreakdownItemSelectItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel).ItemType(WorkBreakdownItemType.Activity);
								break;
							case "CostValueText":
								itemsField = new CostValueTextItemsField().Path(nestedAttribute.Name).HeaderLabel(headerLabel).SaveToCalculateLabel("[SaveToCalculate]")
									.DataType(EntityAttributeDataType.Currency);
								break;
							case "alnevan_Cost.CostItemStatus":
								itemsField = new CostItemStatusSelectItemsField().Path("Status").HeaderLabel(headerLabel).ItemsSource(new ItemsSource().DisplayPath("Name"));
								break;
							case "CostUnit":
							{
								CostUnitItemsField costUnitItemsField = new CostUnitItemsField().HeaderLabel(headerLabel).FieldGrouping(nestedAttribute.Label).StatusPath("Status")
									.QuantityHeaderLabel("[AttributeQuantityAbbvLabelCapitalized]")
									.UnitOfMeasureHeaderLabel("[AttributeUnitOfMeasurementLabelCapitalized]")
									.UnitPriceHeaderLabel("[AttributeUnitPriceLabelCapitalized]")
									.StatusHeaderLabel("[AttributeStatusLabelCapitalized]")
									.TotalHeaderLabel("[AttributeTotalLabelCapitalized]");
								if (nestedAttribute.Name == "Funding" && nestedEntityVM.EntityType == EntityType.FundingItem)
								{
									if (fundingGrouping == null)
									{
										fundingGrouping = new DynamicViewModel<ItemsFieldGrouping>(new ItemsFieldGrouping().Name("Funding").HeaderLabel("[ColumnGroupFundingLabelCapitalized]"));
										itemsViewModel.GetCollection<IResourceViewModel<ItemsFieldGrouping>>("FieldGroupings").Children.Add(fundingGrouping);
									}
									costUnitItemsField.FieldGrouping(fundingGrouping.Name);
								}
								else if (nestedAttribute.Name == "Expense" && (nestedEntityVM.EntityType == EntityType.ExpenseItem || costInfo2.SelectedCostType == CostInfoViewModel.CostType.Both))
								{
									if (expenseGrouping == null)
									{
										expenseGrouping = new DynamicViewModel<ItemsFieldGrouping>(new ItemsFieldGrouping().Name("Expense").HeaderLabel("[ColumnGroupExpenseLabelCapitalized]"));
										itemsViewModel.GetCollection<IResourceViewModel<ItemsFieldGrouping>>("FieldGroupings").Children.Add(expenseGrouping);
									}
									costUnitItemsField.FieldGrouping(expenseGrouping.Name);
									if (costInfo2.SelectedCostType == CostInfoViewModel.CostType.Both)
									{
										costUnitItemsField.Path("Items");
									}
								}
								itemsField = costUnitItemsField;
								break;
							}
							}
							break;
						}
						if (itemsField != null)
						{
							if (groupDetails)
							{
								if (detailsGrouping == null)
								{
									detailsGrouping = new DynamicViewModel<ItemsFieldGrouping>(new ItemsFieldGrouping().Name("Details").HeaderLabel("[ColumnGroupDetailsLabelCapitalized]"));
									itemsViewModel.GetCollection<IResourceViewModel<ItemsFieldGrouping>>("FieldGroupings").Children.Add(detailsGrouping);
								}
								if (string.IsNullOrEmpty(itemsField.FieldGrouping()))
								{
									itemsField.SetFieldGrouping(detailsGrouping.Name);
								}
							}
							itemsViewModel.GetCollection<IResourceViewModel<IItemsField>>("Fields").Children.Add(ResourceRegistry<IResourceViewModel<IItemsField>, IItemsField>.Create(itemsField));
						}
					}
					if (nestedAttribute.IsOnItemsPanel)
					{
						if (itemsViewModel.GetPropertyValue<DynamicVisualViewModel<Panel>>("Panel") == null)
						{
							itemsViewModel.SetPropertyValue("Panel", new DynamicVisualViewModel<Panel>(new Panel())
							{
								DisplayName = "Panel"
							});
						}
						// Recurses into the preview builder, so panel content stays read-only.
						itemsViewModel.GetPropertyValue<DynamicVisualViewModel<Panel>>("Panel").Visuals.Children.Add(BuildPreviewVisual(appInfo, nestedEntityVM, nestedAttribute));
					}
				}
				return itemsViewModel;
			}
			if (item.DataType.Name == "alnevan_Core.alnevan_Comment")
			{
				return new DynamicVisualViewModel<Comments>(new Comments().Name(item.DataType.PluralName).DataTag(entityVM.EntityName + "_" + item.Name).IsReadOnly(true)
					.Path(item.Name));
			}
			if (item.DataType.Name == "alnevan_Cost.CostItemStatus")
			{
				// Status is shown as text through its Name sub-path, for example "Status.Name".
				return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.TextBlock>(new alnevan.galnelio.hub.definition.visual.TextBlock().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name + ".Name"));
			}
			if (item.DataType.Name == "alnevan_Cost.CalculationTemplate")
			{
				// A calculation template is shown as text through its Label sub-path.
				return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.TextBlock>(new alnevan.galnelio.hub.definition.visual.TextBlock().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name + ".Label"));
			}
			if (item.DataType.Name == "CostUnit")
			{
				CostUnit costUnit = new CostUnit().StatusPath("Status").QuantityHeaderLabel("[AttributeQuantityAbbvLabelCapitalized]").UnitOfMeasureHeaderLabel("[AttributeUnitOfMeasurementLabelCapitalized]")
					.UnitPriceHeaderLabel("[AttributeUnitPriceLabelCapitalized]")
					.StatusLabel("[AttributeStatusLabelCapitalized]")
					.TotalHeaderLabel("[AttributeTotalLabelCapitalized]");
				if (entityVM.EntityType == EntityType.FundingItem && item.Name == "Expense" && GetParentViewModel<NavigationPromptViewModel>().GetChildren<CostInfoViewModel>().First()
					.SelectedCostType == CostInfoViewModel.CostType.Both)
				{
					costUnit.Path("Items");
				}
				return new DynamicVisualViewModel<CostUnit>(costUnit);
			}
			if (item.DataType.Name == "CostSummary")
			{
				return new DynamicVisualViewModel<CostSummary>(new CostSummary().Name(item.Name).Path((int)costInfo.SelectedCostType == 0 ? "CostItemsTotalTotalValue" : "BudgetItemsTotalTotalValue").TotalLabel("[AttributeTotalLabelCapitalized]")
					.SaveToCalculateLabel("[SaveToCalculate]"));
			}
		}
		// Fallback for every non-reference type and unmatched reference: a text block bound to the
		// attribute path with the EntityName_AttributeName tag.
		return new DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.TextBlock>(new alnevan.galnelio.hub.definition.visual.TextBlock().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
	}

	/// <summary>
	/// Writes a LogOptions element holding the sort attribute's name, the direction, and one
	/// ListAttribute child per column in the current order. It reads SelectedOrderAttribute.Name,
	/// so a sort attribute must be set.
	/// </summary>
	public void Persist(XElement element)
	{
		XElement logOptions = new XElement("LogOptions");
		logOptions.AddAttribute("SelectedOrderAttribute", SelectedOrderAttribute.Name);
		logOptions.AddAttribute("SelectedSortOrder", SelectedSortOrder);
		foreach (EntityAttributeViewModel listViewAttribute in ListViewAttributes)
		{
			XElement listAttribute = new XElement("ListAttribute");
			listAttribute.AddAttribute("Name", listViewAttribute.Name);
			logOptions.Add(listAttribute);
		}
		element.Add(logOptions);
	}

	/// <summary>
	/// Restores the page from its LogOptions element, resolving saved names against the first
	/// entity's list-view attributes. If the element is missing, it returns without changing any
	/// state.
	/// </summary>
	public void Hydrate(XElement element)
	{
		XElement logOptions = element.Element("LogOptions");
		if (logOptions == null)
		{
			return;
		}
		// If the saved name is absent or no longer matches, the lookup yields null and the Next
		// gate stays closed.
		string selectedOrderAttributeName = logOptions.GetString("SelectedOrderAttribute");
		IEnumerable<EntityAttributeViewModel> listAttributes = from a in GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First()
			.GetChildren<AddEntityViewModel>()
			.First()
			.GetChildren<EntityAttributeViewModel>()
			where a.InListView
			select a;
		SelectedOrderAttribute = listAttributes.FirstOrDefault((EntityAttributeViewModel a) => a.Name == selectedOrderAttributeName);
		// Ascending is passed to GetEnum as the default value.
		SelectedSortOrder = logOptions.GetEnum("SelectedSortOrder", SortDirection.Ascending);
		// The list is cleared first so the saved column order fully replaces the current one. A
		// later OnActivate keeps this order and only appends newly flagged attributes.
		ListViewAttributes.Clear();
		foreach (XElement child in logOptions.Elements())
		{
			if (child.Name == "ListAttribute")
			{
				string attributeName = child.GetString("Name");
				EntityAttributeViewModel attribute = listAttributes.FirstOrDefault((EntityAttributeViewModel a) => a.Name == attributeName);
				// Names that no longer resolve to a flagged attribute are silently dropped.
				if (attribute != null)
				{
					ListViewAttributes.Add(attribute);
				}
			}
		}
	}

	/// <summary>
	/// No work after all pages are hydrated; this page resolves its attributes during Hydrate.
	/// </summary>
	public void AllHydrated()
	{
	}

}
