/*
 * Builds a complete application from the choices made across a multi-page wizard, and lets the
 * user pick the log's columns, their order, and the sort attribute and direction. Inputs come from
 * sibling pages reached through the parent NavigationPromptViewModel, and the first entity on the
 * add-entities page is the hub's entity. OnActivate re-syncs the column list with that entity each
 * time the page is shown. Persist and Hydrate save and restore the choices as XML. Finish writes
 * labels, configuration, operations, roles, group maps, a hub definition with log, steps and
 * views, and a menu into the application held by the application info page, using BuildEditVisual
 * and BuildPreviewVisual to map attributes to visuals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Caliburn.Micro;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.parameter;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.AutoNumberConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.Group;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.Role;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.MenuItem;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using alnevan.resourcebuilder.kBuilder.Project.GroupApp.Group.GroupApp;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Shell;
using AutoNumber = alnevan.galnelio.hub.definition.visual.AutoNumber;
using DateTime = alnevan.galnelio.hub.definition.visual.DateTime;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub;

/// <summary>
/// Wizard page model that also builds the generated application when navigation finishes. The two
/// attribute collections both hold the entity's list-view attributes. ListViewAttributes keeps the
/// user's column order. ListOrderAttributes is an alphabetical copy offered for choosing the sort
/// attribute.
/// </summary>
public class LogOptionsViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
{
    /// <summary>
    /// Candidates for the sort attribute, rebuilt by name on every activation. Hydrate and the move
    /// commands never touch it.
    /// </summary>
    public OwnerObservableCollection<EntityAttributeViewModel> ListOrderAttributes { get; private set; } = new();

    /// <summary>
    /// Backing field for SelectedOrderAttribute; its null state is what blocks moving to the next
    /// page.
    /// </summary>
    private EntityAttributeViewModel _selectedOrderAttribute;

    /// <summary>
    /// Backing field for SelectedSortOrder; it starts at the enum's default value until the user or
    /// Hydrate changes it.
    /// </summary>
    private SortDirection _selectedSortOrder;

    /// <summary>
    /// Fixed page title; the setter ignores any value so the title can't be changed from outside.
    /// </summary>
    public override string Name
    {
        get { return "Data View Options"; }
        set { }
    }

    /// <summary>
    /// Attribute used as the key of the single sort that Finish adds to the log. Changing it also
    /// re-raises CanNavigationMoveNext, because that flag depends only on whether this is null.
    /// </summary>
    public EntityAttributeViewModel SelectedOrderAttribute
    {
        get { return _selectedOrderAttribute; }
        set
        {
            if (_selectedOrderAttribute != value)
            {
                _selectedOrderAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(SelectedOrderAttribute));
                NotifyOfPropertyChange(() => CanNavigationMoveNext);
            }
        }
    }

    /// <summary>
    /// Direction paired with SelectedOrderAttribute in the log's sort and written to XML by
    /// Persist.
    /// </summary>
    public SortDirection SelectedSortOrder
    {
        get { return _selectedSortOrder; }
        set
        {
            if (_selectedSortOrder != value)
            {
                _selectedSortOrder = value;
                DirtyNotifyOfPropertyChange(nameof(SelectedSortOrder));
            }
        }
    }

    /// <summary>
    /// Every value of SortDirection, read from the enum each time, so a picker lists all directions
    /// in declaration order.
    /// </summary>
    public IEnumerable<SortDirection> SortOrders => Enum.GetValues(typeof(SortDirection)).Cast<SortDirection>();

    /// <summary>
    /// Columns of the generated log, in display order; Finish adds one log field per entry in this
    /// order, and MoveUp/MoveDown reorder it.
    /// </summary>
    public OwnerObservableCollection<EntityAttributeViewModel> ListViewAttributes { get; private set; } = new();

    /// <summary>
    /// Row selected in the column list; the move commands act on it, so both CanMove flags are
    /// re-raised when it changes.
    /// </summary>
    public EntityAttributeViewModel SelectedAttribute
    {
        get { return _selectedAttribute; }
        set
        {
            if (_selectedAttribute != value)
            {
                _selectedAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(SelectedAttribute));
                NotifyOfPropertyChange(() => CanMoveUp);
                NotifyOfPropertyChange(() => CanMoveDown);
            }
        }
    }

    private EntityAttributeViewModel _selectedAttribute;
    /// <summary>
    /// IndexOf returns -1 for an item not in the list, so the "&gt; 0" test alone also rules out a
    /// selection that is no longer present; the first row (index 0) cannot move up.
    /// </summary>
    public bool CanMoveUp => SelectedAttribute != null && ListViewAttributes.IndexOf(SelectedAttribute) > 0;
    /// <summary>
    /// Contains is checked first because IndexOf's -1 for a missing item would pass "&lt; Count -
    /// 1". Example: with 3 columns, index 2 is last and gives false, while index 1 gives true.
    /// </summary>
    public bool CanMoveDown => SelectedAttribute != null && ListViewAttributes.Contains(SelectedAttribute) && ListViewAttributes.IndexOf(SelectedAttribute) < ListViewAttributes.Count - 1;

    /// <summary>
    /// The wizard may advance only once a sort attribute is chosen, since Finish reads
    /// SelectedOrderAttribute.Name when it builds the log sort.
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

    public LogOptionsViewModel()
    {
    }

    /// <summary>
    /// Reconciles the column list with the current state of the first entity each time the page is
    /// shown, so that edits made on earlier pages show up here. First() throws if the parent has no
    /// add-entities page or that page has no entity.
    /// </summary>
    protected override void OnActivate()
    {
        var addEntity = this.GetParentViewModel<NavigationPromptViewModel>()
            .GetChildren<AddEntitiesViewModel>().First().GetChildren<AddEntityViewModel>().First();

        // A deferred query: every Contains and foreach below re-reads the entity's children and
        // re-tests InListView.
        var attributes = addEntity.GetChildren<EntityAttributeViewModel>().Where(a => a.InListView);

        // Iterates over a snapshot because items are removed from ListViewAttributes inside the
        // loop. A column is dropped if it has left the list view or is no longer a child of the
        // entity.
        foreach (var attribute in ListViewAttributes.ToArray())
        {
            if (!attribute.InListView || !attributes.Contains(attribute))
            {
                ListViewAttributes.Remove(attribute);
            }
        }

        // New list-view attributes are appended at the end, so the order the user already arranged
        // is kept. Example: columns [B, A] plus a newly flagged C gives [B, A, C].
        foreach (var attribute in attributes)
        {
            if (!ListViewAttributes.Contains(attribute))
            {
                ListViewAttributes.Add(attribute);
            }
        }

        // The selection is captured before the sort list is cleared, so it can be reapplied when
        // the same attribute is still offered; if it is not offered, the property is left
        // unchanged here.
        var previousSelection = SelectedOrderAttribute;

        ListOrderAttributes.Clear();
        // The sort candidates are the same attributes as the columns, ordered by Name and not by
        // column position.
        ListOrderAttributes.AddRange(ListViewAttributes.OrderBy(a => a.Name));

        if (previousSelection != null && ListOrderAttributes.Contains(previousSelection))
        {
            SelectedOrderAttribute = previousSelection;
        }

        // Adding and removing columns can change the selected row's index without changing the
        // selection itself, so both move flags are re-raised explicitly.
        NotifyOfPropertyChange(() => CanMoveUp);
        NotifyOfPropertyChange(() => CanMoveDown);

        base.OnActivate();
    }

    /// <summary>
    /// Swaps the selected column with the one above it. Example: in [A, B, C] with C selected,
    /// Move(2, 1) gives [A, C, B]. The selection stays on C, so the flags are recomputed. CanMoveUp
    /// guards the first row, since Move(0, -1) has no valid target.
    /// </summary>
    public void MoveUp()
    {
        int selectedIndex = ListViewAttributes.IndexOf(SelectedAttribute);
        ListViewAttributes.Move(selectedIndex, selectedIndex - 1);
        NotifyOfPropertyChange(() => CanMoveUp);
        NotifyOfPropertyChange(() => CanMoveDown);
    }

    /// <summary>
    /// Mirror of MoveUp. Example: in [A, B, C] with A selected, Move(0, 1) gives [B, A, C].
    /// CanMoveDown guards the last row, where index + 1 would equal Count.
    /// </summary>
    public void MoveDown()
    {
        int selectedIndex = ListViewAttributes.IndexOf(SelectedAttribute);
        ListViewAttributes.Move(selectedIndex, selectedIndex + 1);
        NotifyOfPropertyChange(() => CanMoveUp);
        NotifyOfPropertyChange(() => CanMoveDown);
    }

    /// <summary>
    /// This page always answers false here; finishing is carried out through BeforeFinish and
    /// Finish below.
    /// </summary>
    bool IFinishNavigation.FinishNavigation()
    {
        return false;
    }

    /// <summary>
    /// Looks for an application in the open project with the same name the user gave on the
    /// application info page. If one exists, the user is asked to confirm, and false is returned
    /// when they decline. With no match, or after a yes, it returns true.
    /// </summary>
    bool IFinishNavigation.BeforeFinish()
    {

        var appInfo = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>()
            .First();

        // Matching is by exact, case-sensitive Name equality against every application view model
        // under the project.
        var foundExisting = IoC.Get<IProjectExplorer>().Project.GetChildren<App.IAppViewModel>().FirstOrDefault(a => a.Name == appInfo.ApplicationName) != null;

        if (foundExisting && !Shell.ShowQuestion("Application Exists", "An application with this name already exists in the project. Replace the existing application?"))
        {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Generates the whole application into appInfo.App from the wizard's pages. Many string keys
    /// written here must match keys written elsewhere in this method: label keys match bracketed
    /// label references, step names match starts, and view-def names match step views. Renaming one
    /// side without the other leaves a dangling reference. Only the first entity becomes the hub's
    /// entity, though autonumber configuration covers all entities.
    /// </summary>
    void IFinishNavigation.Finish()
    {
        var appInfo = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>().First();
        var addEntities = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First();

        var addEntity = addEntities.GetChildren<AddEntityViewModel>().First();
        // Anchor sections drive both the section labels and the sections of the preview and edit
        // views below.
        var anchorSections = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<AnchorSectionsViewModel>().First().GetChildren<AnchorSectionViewModel>();

        var app = appInfo.App;

        #region Labels
        // The key "MenuAppLabel" is what the menu item's "[MenuAppLabel]" label points at further
        // down.
        appInfo.App.Labels.Add(new App.Label.LabelViewModel(new alnevan.galnelio.culture.Label()
        {
            Key = "MenuAppLabel",
            Value = appInfo.ApplicationLabel
        }));

        // Backs the log's "[LogLabel]" reference.
        appInfo.App.Labels.Add(new App.Label.LabelViewModel(new alnevan.galnelio.culture.Label()
        {
            Key = "LogLabel",
            Value = "Default"
        }));

        // Backs the start entry's "[NewLabelCaps]" reference.
        appInfo.App.Labels.Add(new App.Label.LabelViewModel(new alnevan.galnelio.culture.Label()
        {
            Key = "NewLabelCaps",
            Value = "NEW"
        }));

        // Keys built as EntityName + "PreviewLabel" and + "EditViewLabel" match the titles of the
        // two view defs. Example: entity "Task" gives "TaskPreviewLabel", referenced as
        // "[TaskPreviewLabel]". A null EntityLabel becomes an empty string.
        appInfo.App.Labels.Add(new App.Label.LabelViewModel(new alnevan.galnelio.culture.Label()
        {
            Key = addEntity.EntityName + "PreviewLabel",
            Value = addEntity.EntityLabel ?? ""
        }));

        appInfo.App.Labels.Add(new App.Label.LabelViewModel(new alnevan.galnelio.culture.Label()
        {
            Key = addEntity.EntityName + "EditViewLabel",
            Value = addEntity.EntityLabel ?? ""
        }));

        // Each anchor section gets two labels: an upper-cased one under Name + "LabelCaps" and the
        // plain one under Name + "Label". These match the Label and LabelUpper references of the
        // sections built in the view defs. Example: section "Details" labelled "Info" yields
        // "DetailsLabelCaps" = "INFO" and "DetailsLabel" = "Info".
        foreach (var section in anchorSections)
        {
            appInfo.App.Labels.Add(new App.Label.LabelViewModel(new alnevan.galnelio.culture.Label()
            {
                Key = section.Name + "LabelCaps",
                Value = section.Label.ToUpper()
            }));
            appInfo.App.Labels.Add(new App.Label.LabelViewModel(new alnevan.galnelio.culture.Label()
            {
                Key = section.Name + "Label",
                Value = section.Label
            }));
        }
        #endregion

        #region Configurations

        // One default configuration holds the autonumber settings for the generated application.
        var defaultAppConfig = new AppConfigurationViewModel(new alnevan.galnelio.configuration.AppConfiguration());
        appInfo.App.AppConfigurations.Add(defaultAppConfig);

        #region Autonumber

        // Every entity on the add-entities page is scanned here, not just the first. Each
        // AutoNumber attribute gets a configuration that starts at 1, is of Auto type and has
        // width 4. It is keyed by the attribute name and the entity's composite name, built from
        // the application name and the entity name.
        foreach (var entity in addEntities.GetChildren<AddEntityViewModel>())
        {
            foreach (var autoNumber in entity.GetChildren<EntityAttributeViewModel>()
                         .Where(a => a.DataType.Type == EntityAttributeDataType.AutoNumber))
            {
                defaultAppConfig.AutoNumberConfigurations.Add(
                    new AutoNumberConfigurationViewModel(
                        new alnevan.galnelio.autonumber.AutoNumber().EntityDefAttributeName(autoNumber.Name)
                            .EntityDefName(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entity.EntityName))
                            .StartingNumber(1).Type(AutoNumberType.Auto).Width(4)));
            }
        }
        #endregion

        #endregion

        #region Roles and Operations

        #region Operations

        // Declares the application's eleven operations. Roles below grant them by Name/Ref, so a
        // role's Ref must spell one of these names exactly.
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "Add",
            Description = "[AppOperationAddDescription]",
            Label = "[AppOperationAddLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "Configure",
            Description = "[AppOperationConfigureDescription]",
            Label = "[AppOperationConfigureLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "CreateList",
            Description = "[AppOperationCreateListDescription]",
            Label = "[AppOperationCreateListLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "Delete",
            Description = "[AppOperationDeleteDescription]",
            Label = "[AppOperationDeleteLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "Edit",
            Description = "[AppOperationEditDescription]",
            Label = "[AppOperationEditLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "Export",
            Description = "[AppOperationExportDescription]",
            Label = "[AppOperationExportLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "Import",
            Description = "[AppOperationImportDescription]",
            Label = "[AppOperationImportLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "OpenApp",
            Description = "[AppOperationOpenAppDescription]",
            Label = "[AppOperationOpenAppLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "Send",
            Description = "[AppOperationSendDescription]",
            Label = "[AppOperationSendLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "Share",
            Description = "[AppOperationShareDescription]",
            Label = "[AppOperationShareLabel]"
        }));
        appInfo.App.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Name = "View",
            Description = "[AppOperationViewDescription]",
            Label = "[AppOperationViewLabel]"
        }));

        #endregion

        #region Group Maps
        // Maps a fixed group reference to this application by its name and grants it the
        // "Administrator" role. The role is defined in the Roles region below; this only
        // references it by name.
        var ga = new GroupViewModel(new alnevan.galnelio.group.Group() { Ref = "alnevan_DomainAdministrator" });
        var gap = new GroupAppViewModel(new alnevan.galnelio.group.GroupApp() { Ref = appInfo.ApplicationName });
        gap.Roles.Add(new RoleViewModel(new alnevan.galnelio.app.AppRole()
        {
            Command = alnevan.galnelio.app.AppRoleCommand.Grant,
            Type = alnevan.galnelio.app.AppRoleType.Application,
            Name = "Administrator",
            Ref = "Administrator"
        }));
        ga.GroupApps.Add(gap);
        appInfo.App.Groups.Add(ga);

        // The same pattern for a second fixed group, which is granted "Contributor".
        ga = new GroupViewModel(new alnevan.galnelio.group.Group() { Ref = "alnevan_DomainUser" });
        gap = new GroupAppViewModel(new alnevan.galnelio.group.GroupApp() { Ref = appInfo.ApplicationName });
        gap.Roles.Add(new RoleViewModel(new alnevan.galnelio.app.AppRole()
        {
            Command = alnevan.galnelio.app.AppRoleCommand.Grant,
            Type = alnevan.galnelio.app.AppRoleType.Application,
            Name = "Contributor",
            Ref = "Contributor"
        }));
        ga.GroupApps.Add(gap);
        appInfo.App.Groups.Add(ga);
        #endregion

        #region Roles
        // Administrator receives a grant for every one of the eleven operations declared above.
        var r = new RoleViewModel(new alnevan.galnelio.app.AppRole()
        {
            Name = "Administrator",
            Label = "[AppRoleAdministratorLabel]",
            Type = alnevan.galnelio.app.AppRoleType.Application,
        });
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Add",
            Ref = "Add"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Configure",
            Ref = "Configure"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "CreateList",
            Ref = "CreateList"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Delete",
            Ref = "Delete"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Edit",
            Ref = "Edit"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Export",
            Ref = "Export"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Import",
            Ref = "Import"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "OpenApp",
            Ref = "OpenApp"
        }));

        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Send",
            Ref = "Send"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Share",
            Ref = "Share"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "View",
            Ref = "View"
        }));
        appInfo.App.Roles.Add(r);

        // Contributor receives Add, Edit, OpenApp, Send and View. It gets no Delete, Configure,
        // CreateList, Export, Import or Share.
        r = new RoleViewModel(new alnevan.galnelio.app.AppRole()
        {
            Name = "Contributor",
            Label = "[AppRoleContributorLabel]",
            Type = alnevan.galnelio.app.AppRoleType.Application,
        });
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Add",
            Ref = "Add"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Edit",
            Ref = "Edit"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "OpenApp",
            Ref = "OpenApp"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Send",
            Ref = "Send"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "View",
            Ref = "View"
        }));
        appInfo.App.Roles.Add(r);

        // Moderator receives nine operations, everything except Configure and CreateList.
        r = new RoleViewModel(new alnevan.galnelio.app.AppRole()
        {
            Name = "Moderator",
            Label = "[AppRoleModeratorLabel]",
            Type = alnevan.galnelio.app.AppRoleType.Application,
        });
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Add",
            Ref = "Add"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Delete",
            Ref = "Delete"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Edit",
            Ref = "Edit"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Export",
            Ref = "Export"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Import",
            Ref = "Import"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "OpenApp",
            Ref = "OpenApp"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Send",
            Ref = "Send"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Share",
            Ref = "Share"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "View",
            Ref = "View"
        }));
        appInfo.App.Roles.Add(r);

        // Observer receives OpenApp, Send and View.
        r = new RoleViewModel(new alnevan.galnelio.app.AppRole()
        {
            Name = "Observer",
            Label = "[AppRoleObserverLabel]",
            Type = alnevan.galnelio.app.AppRoleType.Application,
        });
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "OpenApp",
            Ref = "OpenApp"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "Send",
            Ref = "Send"
        }));
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "View",
            Ref = "View"
        }));
        appInfo.App.Roles.Add(r);

        // Referencer receives View only.
        r = new RoleViewModel(new alnevan.galnelio.app.AppRole()
        {
            Name = "Referencer",
            Label = "[AppRoleReferencerLabel]",
            Type = alnevan.galnelio.app.AppRoleType.Application,
        });
        r.Operations.Add(new OperationViewModel(new alnevan.galnelio.app.AppOperation()
        {
            Command = alnevan.galnelio.app.AppOperationCommand.Grant,
            Name = "View",
            Ref = "View"
        }));
        appInfo.App.Roles.Add(r);
        #endregion

        #endregion

        #region Features
        // Registers a hub feature that points at the hub definition named "NoWorkflow" created
        // just below; the two names must match.
        appInfo.App.Features.Add(new DynamicViewModel<alnevan.galnelio.feature.Hub>(new alnevan.galnelio.feature.Hub()
            .Def("NoWorkflow")
            .HideLegacy(true)));
        #endregion

        // The hub works on the first entity, referenced by the same composite application/entity
        // name used for autonumbers.
        var hubDef = new HubDefViewModel(new HubDef()
            .Name("NoWorkflow")
            .EntityDef(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, addEntity.EntityName)));

        appInfo.App.HubDefs.Add(hubDef);
        // Import and export permissions are created disabled, with display names only.
        hubDef.ImportPermission = new PermissionViewModel(new Permission())
        {
            DisplayName = "Import Permission",
            Disabled = true
        };
        hubDef.ExportPermission = new PermissionViewModel(new Permission())
        {
            DisplayName = "Export Permission",
            Disabled = true
        };

        #region Workflow

        // Must run after all roles are added: it creates one actor per role currently in the app.
        // Each actor is named role name + "Role", for example "Administrator" becomes
        // "AdministratorRole".
        foreach (var role in appInfo.App.Roles)
        {
            hubDef.Actors.Add(new DynamicViewModel<RoleActor>((RoleActor)new RoleActor().RoleName(role.Name).Name(role.Name + "Role")));
        }

        #region Log

        // Defines one log field for each attribute flagged InDataView, which is a different flag
        // from the InListView that picks columns. An attribute named "OutwardReferences" becomes
        // field "References" with a generic label. Every other attribute gets a data tag of
        // Entity_Attribute. Example: "Title" on "Task" gives field "Title" with data tag
        // "Task_Title".
        foreach (var item in addEntity.GetChildren<EntityAttributeViewModel>().Where(a => a.InDataView))
        {
            var fieldName = item.Name == "OutwardReferences" ? "References" : item.Name;
            // This per-attribute label is only used in the OutwardReferences case, where it is
            // replaced by "[AttributeReferencesLabel]".
            var label = $"[{addEntity.EntityName}_{item.Name}Label]";

            if (item.Name == "OutwardReferences")
            {
                label = "[Attribute" + fieldName + "Label]";
            }
            var fieldDef = new FieldDef().Name(fieldName).Path(item.Name);

            if (item.Name == "OutwardReferences")
            {
                fieldDef.Label(label);
            }
            else
            {
                fieldDef.DataTag(addEntity.EntityName + "_" + fieldName);
            }

            hubDef.LogDef.FieldDefs.Add(new DynamicViewModel<FieldDef>(fieldDef));
        }

        var log = new App.HubDef.Log.LogViewModel(new alnevan.galnelio.hub.definition.Log().Label("[LogLabel]"));

        hubDef.Logs.Add(log);

        // Adds one log column per list-view attribute in the user's order. Each column refers to a
        // field def by name, so it applies the same OutwardReferences-to-References rename as the
        // loop above.
        foreach (var item in ListViewAttributes)
        {
            var fieldName = item.Name == "OutwardReferences" ? "References" : item.Name;

            log.Fields.Add(new App.HubDef.Log.Field.FieldViewModel(new Field().FieldDef(fieldName)));
        }

        // The single sort uses the chosen attribute's raw Name, without the References rename,
        // together with the chosen direction.
        log.Sorts.Add(new DynamicViewModel<alnevan.galnelio.hub.query.sort.Sort>(
            new alnevan.galnelio.hub.query.sort.Sort(SelectedOrderAttribute.Name, SelectedSortOrder)));

        // The "New" entry starts at the step named "Start", which must match the step created on
        // the next lines.
        hubDef.Starts.Add(new App.HubDef.Start.StartViewModel(new alnevan.galnelio.hub.definition.Start().Label("[NewLabelCaps]").Step("Start")));

        // The start step carries a "Save" action.
        var startStep = new App.HubDef.Step.StepViewModel(new Step().Name("Start").Save(new StepAction("Save")));
        hubDef.Steps.Add(startStep);

        // Three views are attached: EditView without an action, EditView for the "Edit" action,
        // and Preview for the "Preview" action. These names match the ViewDefs created below.
        startStep.Views.Add(new StepViewViewModel(new StepView().ViewDef("EditView")));
        startStep.Views.Add(new StepViewViewModel(new StepView().ViewDef("EditView").Action("Edit")));
        startStep.Views.Add(new StepViewViewModel(new StepView().ViewDef("Preview").Action("Preview")));

        #endregion

        #endregion

        #region ViewDefs
        // Shared across every BuildEditVisual call, including recursive ones for child entities,
        // so each reference target type adds its lookup query to the hub at most once.
        var queries = new HashSet<string>();

        // Titles reference the PreviewLabel and EditViewLabel keys added in the Labels region.
        var previewViewDef =
            new ViewDefViewModel(new ViewDef().Name("Preview").Title("[" + addEntity.EntityName + "PreviewLabel]"));
        hubDef.ViewDefs.Children.Add(previewViewDef);

        var editViewDef =
            new ViewDefViewModel(new ViewDef().Name("EditView").Title("[" + addEntity.EntityName + "EditViewLabel]"));
        hubDef.ViewDefs.Children.Add(editViewDef);

        // Builds matching sections in both views for each anchor section and fills them with the
        // attributes anchored to it. Attributes whose AnchorSection matches no section get no
        // visual in either view.
        foreach (var anchorSection in anchorSections)
        {
            var previewSection = new DynamicVisualViewModel<Section>(
                new Section().Name(anchorSection.Name).Label("[" + anchorSection.Name + "Label]")
                    .LabelUpper("[" + anchorSection.Name + "LabelCaps]"));
            previewViewDef.Visuals.Children.Add(previewSection);

            var editSection = new DynamicVisualViewModel<Section>(
                new Section().Name(anchorSection.Name).Label("[" + anchorSection.Name + "Label]")
                    .LabelUpper("[" + anchorSection.Name + "LabelCaps]"));
            editViewDef.Visuals.Children.Add(editSection);

            foreach (var item in addEntity.GetChildren<EntityAttributeViewModel>().Where(ea => ea.AnchorSection == anchorSection))
            {
                // Preview visuals are read-only displays and never add queries.
                previewSection.Visuals.Children.Add(BuildPreviewVisual(appInfo, addEntity, item));
            }

            foreach (var item in addEntity.GetChildren<EntityAttributeViewModel>().Where(ea => ea.AnchorSection == anchorSection))
            {
                // Edit visuals may register queries on hubDef through the shared set.
                editSection.Visuals.Children.Add(BuildEditVisual(appInfo, addEntity, hubDef, queries, item));
            }
        }

        #endregion

        #region Menus

        // Adds a main menu for the application beneath a fixed parent menu.
        var menu = new MenuViewModel(new alnevan.galnelio.ui.Menu()
        {
            Name = "AppMainMenu",
            ParentMenu = "alnevan_Domain.MainMenu"
        });
        appInfo.App.Menus.Add(menu);

        var menuItem = new MenuItemViewModel(new alnevan.galnelio.ui.MenuItem()
        {
            Name = "App",
            Label = "[MenuAppLabel]"
        });
        menu.MenuItems.Add(menuItem);

        // The menu item opens the application. Its AppName parameter carries the generated
        // application's name.
        menuItem.Action = new ActionViewModel(new alnevan.galnelio.ui.action.Action()
        {
            TargetType = alnevan.galnelio.ui.action.TargetType.Application,
            Operation = alnevan.galnelio.ui.action.Operation.Open,
            Scope = alnevan.galnelio.ui.action.TargetType.Application
        });
        menuItem.Action.Parameters.Add(new ParameterViewModel(new Parameter("AppName", appInfo.ApplicationName)));

        #endregion

        // Finally marks the template chosen on the template selection page as complete.
        this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<TemplateSelectionViewModel>().First().SelectedTemplate.Complete();
    }

    /// <summary>
    /// Maps one attribute to an editable visual. Every visual is named after the attribute, bound
    /// by Path, and, for value types, tagged Entity_Attribute. Note that Currency and Float map to
    /// a Number visual, while Money maps to a Currency visual. Reference attributes are split into
    /// several cases in the order tested. Any data type without a case throws
    /// NotImplementedException, so adding a type to EntityAttributeDataType needs a branch here.
    /// </summary>
    private IResourceViewModel<Visual> BuildEditVisual(ApplicationInfoViewModel appInfo, AddEntityViewModel entityVM, HubDefViewModel hubDef, HashSet<string> queries, EntityAttributeViewModel item)
    {
        // Used only by the reference branches, which show a caption instead of a data tag.
        var label = $"[{entityVM.EntityName}_{item.Name}Label]";

        if (item.Name == "OutwardReferences")
        {
            label = "[AttributeReferencesLabel]";
        }
        switch (item.DataType.Type)
        {
            case EntityAttributeDataType.AutoNumber:
                return new DynamicVisualViewModel<AutoNumber>(new AutoNumber().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.UnlimitedText:
                return new DynamicVisualViewModel<TextBlock>(new TextBlock().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.Boolean:
                return new DynamicVisualViewModel<CheckBox>(new CheckBox().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.Date:
                return new DynamicVisualViewModel<Date>(new Date().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.DateTime:
                return new DynamicVisualViewModel<DateTime>(new DateTime().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.Time:
                return new DynamicVisualViewModel<Time>(new Time().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.Currency:
            case EntityAttributeDataType.Float:
                return new DynamicVisualViewModel<Number>(new Number().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.Integer:
                return new DynamicVisualViewModel<Integer>(new Integer().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.Money:
                return new DynamicVisualViewModel<Currency>(new Currency().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name));
            case EntityAttributeDataType.Lookup:
                // The lookup list is a composite name of the application and Entity_Attribute +
                // "Lookup". Example: "Status" on "Task" gives the composite of the app name and
                // "Task_StatusLookup".
                return new DynamicVisualViewModel<Lookup>(new Lookup().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name).List(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityVM.EntityName + "_" + item.Name + "Lookup")));
            case EntityAttributeDataType.String:
            case EntityAttributeDataType.Text:
                // Text gets a five-line box, String a single line.
                return new DynamicVisualViewModel<TextBox>(new TextBox().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name).Path(item.Name).Lines(item.DataType.Type == EntityAttributeDataType.Text ? 5 : 1));
            case EntityAttributeDataType.Reference:
                {
                    // The reference-base type name is matched exactly and takes priority over the
                    // cardinality test below.
                    if (item.DataType.Name == "alnevan_Reference.alnevan_ReferenceBase")
                    {
                        return new DynamicVisualViewModel<References>(new References().Name(item.DataType.PluralName).Label(label).Path(item.Name));
                    }
                    else if (item.Cardinality == EntityAttributeViewModel.AttributeCardinality.OneToMany && !ObjectNameHelper.IsCompositeName(item.DataType.Name))
                    {
                        var childEntityVM = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First()
                            .GetChildren<AddEntityViewModel>().First(e => e.EntityName == item.DataType.Name);

                        var items = new Items().Name(item.DataType.PluralName).Label(label).Path(item.Name);

                        ((alnevan.galnelio.resourcebuilder.IBuild)items).Prepare();

                        var itemsVM = new DynamicVisualViewModel<Items>(items);
                        // A fresh Panel is set as the Items panel so that child attributes flagged
                        // IsOnItemsPanel can be added to it below.
                        itemsVM.SetPropertyValue(nameof(Items.Panel), new DynamicVisualViewModel<Panel>(new Panel()) { DisplayName = "Panel" });

                        // A child attribute can be both a column and a panel visual. Only
                        // attributes with at least one flag are visited.
                        foreach (var childAttribute in childEntityVM.GetChildren<EntityAttributeViewModel>().Where(a => a.IsOnItemsFields || a.IsOnItemsPanel))
                        {
                            if (childAttribute.IsOnItemsFields)
                            {
                                IItemsField field = null;
                                var childLabel = $"[{childEntityVM.EntityName}_{childAttribute.Name}Label]";

                                if (childAttribute.Name == "OutwardReferences")
                                {
                                    childLabel = "[AttributeReferencesLabel]";
                                }
                                // Maps the child's type to a column. Types without a case here,
                                // such as Reference and Currency, leave field null and add no
                                // column.
                                switch (childAttribute.DataType.Type)
                                {
                                    case EntityAttributeDataType.AutoNumber:
                                        field = new AutoNumberItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.UnlimitedText:
                                        field = new TextBlockItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.Boolean:
                                        field = new CheckBoxItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.Date:
                                        field = new DateItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.DateTime:
                                        field = new DateTimeItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.Time:
                                        field = new TimeItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.Lookup:
                                        field = new LookupItemsField().Path(childAttribute.Name).HeaderLabel(childLabel).List(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, childEntityVM.EntityName + "_" + childAttribute.Name + "Lookup"));
                                        break;
                                    case EntityAttributeDataType.String:
                                    case EntityAttributeDataType.Text:
                                        field = new TextBoxItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.Integer:
                                        field = new IntegerItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.Money:
                                        field = new CurrencyItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                    case EntityAttributeDataType.Float:
                                        field = new NumberItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                        break;
                                }

                                if (field != null)
                                {
                                    // The column view model is produced by the resource registry
                                    // for the builder's runtime type, then added to the Items
                                    // Fields collection.
                                    itemsVM.GetCollection<IResourceViewModel<IItemsField>>(nameof(Items.Fields)).Children.Add(
                                        ResourceRegistry<IResourceViewModel<IItemsField>, IItemsField>.Create(
                                            field));
                                }
                            }

                            if (childAttribute.IsOnItemsPanel)
                            {
                                // Recursion: a panel visual is built by BuildEditVisual for the
                                // child entity. Deeper one-to-many references nest further Items,
                                // and queries are still shared through the same set.
                                itemsVM.GetPropertyValue<DynamicVisualViewModel<Panel>>(nameof(Items.Panel)).Visuals.Children.Add(BuildEditVisual(appInfo, childEntityVM, hubDef, queries, childAttribute));
                            }
                        }

                        return itemsVM;
                    }
                    else if (item.DataType.Name == "alnevan_Core.alnevan_Comment")
                    {
                        return new DynamicVisualViewModel<Comments>(new Comments().Name(item.DataType.PluralName)
                            .Label(label).Path(item.Name));
                    }
                    else if (item.DataType.Name == "alnevan_Stamp.alnevan_SignatureStamp")
                    {
                        // The stamp visual takes its name from the type's Label, not its
                        // PluralName.
                        return new DynamicVisualViewModel<Stamp>(new Stamp().Name(item.DataType.Label)
                            .Label(label).Path(item.Name));
                    }
                    else if (!queries.Contains(item.DataType.PluralName))
                    {
                        var query = new alnevan.galnelio.hub.query.Query()
                            .Name(item.DataType.PluralName).Partition(new alnevan.galnelio.hub.query.Partition().Scope(item.DataType.Scope))
                            .EntityDef(item.DataType.Name)
                            .Sort("ShortLabel").Ascending()
                            .Condition(new alnevan.galnelio.hub.condition.DataCondition().Path("ShortLabel")
                                .ConditionType(alnevan.galnelio.hub.condition.DataConditionType.Contains).Value("{Search.Text}"));

                        // One specific target type additionally gets a dedicated query type.
                        if (item.DataType.Name == "alnevan_MessageManager.alnevan_MessageParticipant")
                        {
                            query.Type(alnevan.galnelio.hub.query.QueryType.MessageParticipant);
                        }

                        var queryVM = new DynamicViewModel<alnevan.galnelio.hub.query.Query>(query);
                        hubDef.Queries.Children.Add(queryVM);
                        queries.Add(item.DataType.PluralName);
                    }

                    // Reached whether the query was just created or already existed, since the
                    // TagBox only refers to it by name.
                    return new DynamicVisualViewModel<TagBox>(
                        new TagBox().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name)
                            .Path(item.Name).Query(item.DataType.PluralName));
                }
            default:
                throw new NotImplementedException("Unknown type: " + item.DataType.Type);
        }
    }

    /// <summary>
    /// Read-only counterpart of BuildEditVisual. The special reference cases become read-only
    /// References, Items, Comments and Stamp visuals. Every other attribute, of any type, falls
    /// through to a TextBlock, so this method never throws on an unknown type. It takes no hub or
    /// query set because no queries are needed.
    /// </summary>
    private IResourceViewModel<Visual> BuildPreviewVisual(ApplicationInfoViewModel appInfo,
        AddEntityViewModel entityVM, EntityAttributeViewModel item)
    {
        var label = $"[{entityVM.EntityName}_{item.Name}Label]";

        if (item.Name == "OutwardReferences")
        {
            label = "[AttributeReferencesLabel]";
        }
        if (item.DataType.Type == EntityAttributeDataType.Reference)
        {
            if (item.DataType.Name == "alnevan_Reference.alnevan_ReferenceBase")
            {
                return new DynamicVisualViewModel<References>(new References().Name(item.DataType.PluralName)
                    .Label(label).Path(item.Name).IsReadOnly(true));
            }
            else if (item.Cardinality == EntityAttributeViewModel.AttributeCardinality.OneToMany && !ObjectNameHelper.IsCompositeName(item.DataType.Name))
            {
                // As in the edit path, the child entity must exist among the wizard's entities, or
                // First throws.
                var childEntityVM = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First()
                    .GetChildren<AddEntityViewModel>().First(e => e.EntityName == item.DataType.Name);

                // The Items visual is marked read-only before Prepare is called.
                var items = new Items().Name(item.DataType.PluralName).Label(label).Path(item.Name).IsReadOnly(true);

                ((alnevan.galnelio.resourcebuilder.IBuild)items).Prepare();

                var itemsVM = new DynamicVisualViewModel<Items>(items);
                itemsVM.SetPropertyValue(nameof(Items.Panel), new DynamicVisualViewModel<Panel>(new Panel()) { DisplayName = "Panel" });

                foreach (var childAttribute in childEntityVM.GetChildren<EntityAttributeViewModel>().Where(a => a.IsOnItemsFields || a.IsOnItemsPanel))
                {
                    if (childAttribute.IsOnItemsFields)
                    {
                        // Columns are chosen exactly as in BuildEditVisual; unmatched types add
                        // nothing.
                        IItemsField field = null;
                        var childLabel = $"[{childEntityVM.EntityName}_{childAttribute.Name}Label]";

                        if (childAttribute.Name == "OutwardReferences")
                        {
                            childLabel = "[AttributeReferencesLabel]";
                        }
                        switch (childAttribute.DataType.Type)
                        {
                            case EntityAttributeDataType.AutoNumber:
                                field = new AutoNumberItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.UnlimitedText:
                                field = new TextBlockItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.Boolean:
                                field = new CheckBoxItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.Date:
                                field = new DateItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.DateTime:
                                field = new DateTimeItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.Time:
                                field = new TimeItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.Lookup:
                                field = new LookupItemsField().Path(childAttribute.Name).HeaderLabel(childLabel).List(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, childEntityVM.EntityName + "_" + childAttribute.Name + "Lookup"));
                                break;
                            case EntityAttributeDataType.String:
                            case EntityAttributeDataType.Text:
                                field = new TextBoxItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.Integer:
                                field = new IntegerItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.Money:
                                field = new CurrencyItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                            case EntityAttributeDataType.Float:
                                field = new NumberItemsField().Path(childAttribute.Name).HeaderLabel(childLabel);
                                break;
                        }

                        if (field != null)
                        {
                            itemsVM.GetCollection<IResourceViewModel<IItemsField>>(nameof(Items.Fields)).Children.Add(
                                ResourceRegistry<IResourceViewModel<IItemsField>, IItemsField>.Create(
                                    field));
                        }
                    }

                    if (childAttribute.IsOnItemsPanel)
                    {
                        // Recurses into BuildPreviewVisual, so nested child panels are read-only
                        // too.
                        itemsVM.GetPropertyValue<DynamicVisualViewModel<Panel>>(nameof(Items.Panel)).Visuals.Children.Add(BuildPreviewVisual(appInfo, childEntityVM, childAttribute));
                    }
                }

                return itemsVM;
            }
            else if (item.DataType.Name == "alnevan_Core.alnevan_Comment")
            {
                return new DynamicVisualViewModel<Comments>(new Comments().Name(item.DataType.PluralName)
                    .Label(label).IsReadOnly(true).Path(item.Name));
            }
            else if (item.DataType.Name == "alnevan_Stamp.alnevan_SignatureStamp")
            {
                return new DynamicVisualViewModel<Stamp>(new Stamp().Name(item.DataType.Label)
                    .Label(label).IsReadOnly(true).Path(item.Name));
            }

            // Other references, such as those that would be TagBoxes when editing, are shown as
            // plain text here.
            return new DynamicVisualViewModel<TextBlock>(
                new TextBlock().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name)
                    .Path(item.Name));
        }

        // Every non-reference type is shown as a TextBlock tagged Entity_Attribute.
        return new DynamicVisualViewModel<TextBlock>(
            new TextBlock().Name(item.Name).DataTag(entityVM.EntityName + "_" + item.Name)
                .Path(item.Name));
    }

    /// <summary>
    /// Writes a LogOptions child holding the sort attribute's name, the direction, and one
    /// ListAttribute per column in display order. It reads SelectedOrderAttribute.Name, so a sort
    /// attribute must already be chosen. Attributes are stored by name only and resolved again by
    /// Hydrate.
    /// </summary>
    public void Persist(XElement element)
    {
        var logOptions = new XElement("LogOptions");
        logOptions.AddAttribute("SelectedOrderAttribute", SelectedOrderAttribute.Name);
        logOptions.AddAttribute("SelectedSortOrder", SelectedSortOrder);

        foreach (var item in ListViewAttributes)
        {
            var listAttribute = new XElement("ListAttribute");
            listAttribute.AddAttribute("Name", item.Name);
            logOptions.Add(listAttribute);
        }

        element.Add(logOptions);
    }

    /// <summary>
    /// Restores the state written by Persist. With no LogOptions element, nothing is changed. Names
    /// are resolved against the first entity's current list-view attributes, and names that no
    /// longer match are dropped. Example: saved columns [A, X, B] where X is gone give [A, B].
    /// ListOrderAttributes is not rebuilt here; the next OnActivate rebuilds it and appends any new
    /// list-view attributes after the restored order.
    /// </summary>
    public void Hydrate(XElement element)
    {
        var logOptions = element.Element("LogOptions");

        if (logOptions == null)
        {
            return;
        }

        var selectedOrderAttributeName = logOptions.GetString("SelectedOrderAttribute");
        // The query is deferred, so each FirstOrDefault below re-enumerates the entity's children.
        var attributes = this.GetParentViewModel<NavigationPromptViewModel>()
            .GetChildren<AddEntitiesViewModel>().First().GetChildren<AddEntityViewModel>().First()
            .GetChildren<EntityAttributeViewModel>().Where(a => a.InListView);

        // An unknown saved name yields null, which makes CanNavigationMoveNext false until a new
        // sort attribute is picked.
        SelectedOrderAttribute = attributes.FirstOrDefault(a => a.Name == selectedOrderAttributeName);
        // default(SortDirection) is passed to GetEnum as the fallback value.
        SelectedSortOrder = logOptions.GetEnum("SelectedSortOrder", default(SortDirection));
        ListViewAttributes.Clear();

        // Only ListAttribute children are read, in document order, which preserves the saved
        // column order.
        foreach (var item in logOptions.Elements())
        {
            if (item.Name == "ListAttribute")
            {
                string attributeName = item.GetString("Name");
                var attribute = attributes.FirstOrDefault(a => a.Name == attributeName);

                if (attribute != null)
                {
                    ListViewAttributes.Add(attribute);
                }
            }
        }
    }

    /// <summary>
    /// No work is done after all pages are hydrated; this page finishes its restore in Hydrate and
    /// OnActivate.
    /// </summary>
    public void AllHydrated()
    {
    }
}
