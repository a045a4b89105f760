/*
 * Wizard step of a legacy project template. The user picks which entity attributes become list
 * columns, sets their order, and chooses the attribute and direction that sort the list. On
 * finishing, the step writes a whole generated application into the app model. Its inputs come
 * from sibling steps found through the parent NavigationPromptViewModel. OnActivate reconciles the
 * column list with the entity step, and CanNavigationMoveNext blocks the wizard until a sort
 * attribute is chosen. BeforeFinish guards against replacing an app by accident, Finish builds the
 * app, and Persist and Hydrate save and restore the step's choices as XML.
 */
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.appresource;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.configuration;
using alnevan.galnelio.data;
using alnevan.galnelio.dataview;
using alnevan.galnelio.datasource;
using alnevan.galnelio.entity;
using alnevan.galnelio.group;
using alnevan.galnelio.message;
using alnevan.galnelio.parameter;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.AutoNumberConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataView;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataView.DataViewColumn;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef.DataViewColumnDef;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Select;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Sort;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityView;
using alnevan.resourcebuilder.kBuilder.Project.App.Event;
using alnevan.resourcebuilder.kBuilder.Project.App.Group;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;
using alnevan.resourcebuilder.kBuilder.Project.App.LoadAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.Role;
using alnevan.resourcebuilder.kBuilder.Project.App.SelectTemplate;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.MenuItem;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using alnevan.resourcebuilder.kBuilder.Project.App.TargetAction;
using alnevan.resourcebuilder.kBuilder.Project.App.View;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control;
using alnevan.resourcebuilder.kBuilder.Project.GroupApp.Group.GroupApp;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Project.Templates;
using alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy;
using alnevan.resourcebuilder.kBuilder.Shell;
using MahApps.Metro.IconPacks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static alnevan.galnelio.data.Sort;
using Action = alnevan.galnelio.ui.action.Action;
using Application = System.Windows.Application;
using Label = alnevan.galnelio.culture.Label;
using LoadAction = alnevan.galnelio.ui.LoadAction;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    /// <summary>
    /// Keeps two lists over the same EntityAttributeViewModel objects. ListViewAttributes holds the
    /// columns in the user's order. ListOrderAttributes holds them sorted by name, for picking the
    /// sort field. Both lists hold the entity step's own attribute objects, not names, so Contains,
    /// IndexOf and Remove work on those objects. Hydrate is the one place that goes from stored
    /// names back to objects, by matching names against the entity step's current attributes.
    /// </summary>
    public class DataViewOptionsViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
    {
        /// <summary>
        /// Backing fields for the three selection properties. Each setter compares the new value
        /// with its field first, so assigning the same value again raises no notifications.
        /// </summary>
        private EntityAttributeViewModel _selectedOrderAttribute;
        private SortOrder _selectedSortOrder;
        private EntityAttributeViewModel _selectedAttribute;

        /// <summary>
        /// Fixed caption for this step. The setter discards whatever is assigned, so the name stays
        /// the same whatever callers or bindings write.
        /// </summary>
        public override string Name
        {
            get { return "Data View Options"; }
            set { }
        }

        /// <summary>
        /// The attribute whose values order the generated list; Finish turns it into the data
        /// source's only sort field. The setter also re-raises CanNavigationMoveNext, because that
        /// property depends solely on this one being non-null.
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
        /// Direction paired with SelectedOrderAttribute in the generated Sort entry, and stored by
        /// Persist under the same name. It has no bearing on CanNavigationMoveNext, so only its own
        /// change is raised.
        /// </summary>
        public SortOrder SelectedSortOrder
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
        /// Every member of the SortOrder enum, produced on each read by Enum.GetValues. A member
        /// added to the enum therefore shows up among the choices with no change here.
        /// </summary>
        public IEnumerable<SortOrder> SortOrders
        {
            get { return Enum.GetValues(typeof(SortOrder)).Cast<SortOrder>(); }
        }

        /// <summary>
        /// ListOrderAttributes is rebuilt on each activation from ListViewAttributes, sorted by
        /// name, and only feeds the sort-attribute choice. ListViewAttributes keeps the user's
        /// column order. Finish emits one column reference per item in that order, and Persist
        /// writes the items in that same order.
        /// </summary>
        public OwnerObservableCollection<EntityAttributeViewModel> ListOrderAttributes { get; private set; } = new OwnerObservableCollection<EntityAttributeViewModel>();
        public OwnerObservableCollection<EntityAttributeViewModel> ListViewAttributes { get; private set; } = new OwnerObservableCollection<EntityAttributeViewModel>();

        /// <summary>
        /// The row currently selected in the column list. CanMoveUp and CanMoveDown are computed
        /// from it, so the setter re-raises both and the move commands follow the selection.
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

        /// <summary>
        /// True only when something is selected and it sits below the first row. IndexOf gives 0
        /// for the top row and -1 for an item not in the list, and both give false. Example: in
        /// [Title, Due, Owner] with Due selected, the index is 1, so moving up is allowed.
        /// </summary>
        public bool CanMoveUp
        {
            get
            {
                return SelectedAttribute != null && ListViewAttributes.IndexOf(SelectedAttribute) > 0;
            }
        }

        /// <summary>
        /// True when something is selected and its index is below the last index, Count - 1.
        /// Example: in [Title, Due, Owner] Count is 3, so Owner at index 2 gives false, while Title
        /// at 0 and Due at 1 give true.
        /// </summary>
        public bool CanMoveDown
        {
            get
            {
                return SelectedAttribute != null && ListViewAttributes.IndexOf(SelectedAttribute) < ListViewAttributes.Count - 1;
            }
        }

        /// <summary>
        /// The wizard may move on only once a sort attribute is chosen. Finish and Persist both
        /// read SelectedOrderAttribute.Name and rely on this check having passed.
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

        public DataViewOptionsViewModel()
        {
        }

        /// <summary>
        /// Runs each time the step becomes active, including after the user goes back and changes
        /// the entity's attributes. The column list is reconciled rather than rebuilt, so the order
        /// set with MoveUp and MoveDown survives. Attributes whose InListView flag was cleared are
        /// removed, and newly flagged ones are appended at the end.
        /// </summary>
        protected override void OnActivate()
        {
            // Only the first entity of the first AddEntitiesViewModel is consulted, and First
            // throws if either step has no children. The Where query is deferred, so it runs when
            // the second loop enumerates it.
            var listAttributes = GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First().GetChildren<AddEntityViewModel>().First()
                .GetChildren<EntityAttributeViewModel>().Where(a => a.InListView);

            // ToArray takes a snapshot, so items can be removed from ListViewAttributes while the
            // loop walks the copy; removing from the collection being enumerated would invalidate
            // its enumerator. Example: [Title, Due] with Due no longer flagged becomes [Title]. If
            // Owner was newly flagged, the next loop then gives [Title, Owner].
            var existingAttributes = ListViewAttributes.ToArray();
            foreach (var existingAttribute in existingAttributes)
            {
                if (!existingAttribute.InListView)
                {
                    ListViewAttributes.Remove(existingAttribute);
                }
            }

            // Contains leaves attributes that are already present in their current position. Only
            // new ones are added, in the entity step's order.
            foreach (var attribute in listAttributes)
            {
                if (!ListViewAttributes.Contains(attribute))
                {
                    ListViewAttributes.Add(attribute);
                }
            }

            // The current sort choice is captured before the name-sorted list is cleared and
            // refilled. It is assigned again only when that same attribute object is still among
            // the choices.
            var viewModel = SelectedOrderAttribute;

            ListOrderAttributes.Clear();
            // OrderBy sorts by Name with the default string comparer, and AddRange comes from
            // OwnerObservableCollection. Example: columns [Title, Due, Owner] give the sort
            // choices [Due, Owner, Title].
            ListOrderAttributes.AddRange(ListViewAttributes.OrderBy(a => a.Name));

            if (viewModel != null && ListOrderAttributes.Contains(viewModel))
            {
                SelectedOrderAttribute = viewModel;
            }

            // The base activation runs last, after both lists are filled.
            base.OnActivate();
        }

        /// <summary>
        /// Swaps the selected column with the one above it. It relies on CanMoveUp having allowed
        /// the call, so index is at least 1 and index - 1 is a valid position. Example: [Title,
        /// Due, Owner] with Owner selected has index 2, and Move(2, 1) gives [Title, Owner, Due].
        /// The selection itself doesn't change, so the setter's notifications don't fire; the two
        /// Can properties are therefore re-raised here.
        /// </summary>
        public void MoveUp()
        {
            var index = ListViewAttributes.IndexOf(SelectedAttribute);
            ListViewAttributes.Move(index, index - 1);

            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        /// <summary>
        /// Mirror of MoveUp, moving the selected column one place down. It relies on CanMoveDown,
        /// so index + 1 is still inside the list. Example: [Title, Due, Owner] with Title selected,
        /// Move(0, 1) gives [Due, Title, Owner]. Both Can properties are refreshed because the
        /// position changed while the selection did not.
        /// </summary>
        public void MoveDown()
        {
            var index = ListViewAttributes.IndexOf(SelectedAttribute);
            ListViewAttributes.Move(index, index + 1);

            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        /// <summary>
        /// Always reports false for this step.
        /// </summary>
        bool IFinishNavigation.FinishNavigation()
        {
            return false;
        }

        /// <summary>
        /// Looks in the open project for an app whose Name equals the application name entered in
        /// the ApplicationInfoViewModel step. C# string equality is ordinal and case-sensitive, so
        /// names differing only in case don't match. If a match exists the user is asked whether to
        /// replace it. Only a result equal to false stops the finish. Any other answer, or no match
        /// at all, returns true.
        /// </summary>
        bool IFinishNavigation.BeforeFinish()
        {
            var appInfo = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>().First();

            // The open project is reached through the Caliburn.Micro IoC container, not through
            // the wizard's parent chain used for the other steps.
            var projectExplorer = IoC.Get<IProjectExplorer>();
            var existingApp = projectExplorer.Project.GetChildren<IAppViewModel>().FirstOrDefault(a => a.Name == appInfo.ApplicationName);

            if (existingApp != null)
            {
                var result = Shell.ShowQuestion("Application Exists", "An application with this name already exists in the project. Replace the existing application?");

                if (result == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the generated application into appInfo.App. The objects are linked by name, not
        /// by object reference. An action, menu, view or data source is created with a plain name,
        /// and others point to it through a Ref, Target or DataViewName made by
        /// ObjectNameHelper.CreateCompositeObjectName from the application name and that plain
        /// name. Renaming one side therefore needs the matching string on the other side changed as
        /// well.
        /// </summary>
        void IFinishNavigation.Finish()
        {
            // The three sibling steps are looked up through the parent prompt each time. First
            // throws if a step is absent, and only the first AddEntityViewModel is used even when
            // more exist.
            var appInfo = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>().First();
            var entityInfo = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First().GetChildren<AddEntityViewModel>().First();
            var anchorSections = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<AnchorSectionsViewModel>().First().GetChildren<AnchorSectionViewModel>();

            // Label keys that later code refers to in square brackets, such as [MenuAppLabel] on
            // the main menu item and [DataViewAllLabel] on the data view. Entity-specific keys are
            // prefixed with the entity name: for an entity named Task, the list view label key is
            // TaskListViewLabel, used later as [TaskListViewLabel]. A null EntityLabel is stored
            // as an empty string for the preview and edit labels.
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = "MenuAppLabel", Value = appInfo.ApplicationLabel }));
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = "DataViewAllLabel", Value = "Default" }));
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = entityInfo.EntityName + "ListViewLabel", Value = "Default" }));
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = entityInfo.EntityName + "PreviewLabel", Value = (entityInfo.EntityLabel ?? "") }));
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = entityInfo.EntityName + "EditViewLabel", Value = (entityInfo.EntityLabel ?? "") }));
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = "ActionNewLabelCaps", Value = "NEW" }));
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = "ActionSaveLabel", Value = "Save" }));
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = "MenuItemEditLabelCaps", Value = "EDIT" }));
            appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = "MenuItemDeleteLabelCaps", Value = "DELETE" }));

            // Two labels per anchor section, both used by the preview's anchor section controls.
            // Name + LabelCaps holds the text upper-cased by ToUpper, which follows the current
            // culture. Name + Label holds the text as entered. Example: a section named Notes with
            // label Notes gives NotesLabelCaps = NOTES and NotesLabel = Notes.
            foreach (var s in anchorSections)
            {
                appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = s.Name + "LabelCaps", Value = s.Label.ToUpper() }));
                appInfo.App.Labels.Add(new LabelViewModel(new Label { Key = s.Name + "Label", Value = s.Label }));
            }

            // The app opens on the list view built near the end of this method, whose plain name
            // is entity name + ListView. It starts on the data view named All, defined next.
            // DataViewConfiguration starts empty and receives one definition and one data view
            // below.
            var appConfiguration = new AppConfigurationViewModel(new AppConfiguration()
            {
                ListVisibility = ListVisibilityType.Visible,
                DefaultView = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListView"),
                DefaultDataView = "All",
                DataViewConfiguration = new DataViewConfiguration()
            });

            // Column definitions are made for every attribute flagged InDataView, in the entity
            // step's order. They don't depend on the column order chosen on this step.
            var dataViewDefViewModel = new DataViewDefViewModel(new DataViewDef
            {
                Name = "All",
                Label = "[DataViewAllLabel]"
            });

            foreach (var attribute in entityInfo.GetChildren<EntityAttributeViewModel>().Where(a => a.InDataView))
            {
                // OutwardReferences is the one attribute name handled specially. It gets the
                // shared label [FieldReferencesLabel] and the FieldReference field type; every
                // other attribute gets an entity-qualified label and Reference. Example: entity
                // Task with attribute Title gives controlName Title and label [Task_TitleLabel].
                // DataSourceField always uses the attribute's real name, so it matches the Select
                // names built for the data source below.
                string attributeName = attribute.Name == "OutwardReferences" ? "References" : attribute.Name;
                string controlName = attribute.Name == "OutwardReferences" ? "FieldReferences" : attributeName;

                // The column is read-only and sortable. The nested initializer sets members on the
                // Control object that already exists after the ColumnDef is constructed, instead
                // of assigning a new one.
                var definitionViewModel = new DataViewColumnDefViewModel(new alnevan.galnelio.dataview.ColumnDef()
                {
                    Label = attribute.Name == "OutwardReferences" ? $"[{controlName}Label]" : $"[{entityInfo.EntityName}_{controlName}Label]",
                    Control =
                    {
                        Type = "GridColumn",
                        FieldType = attribute.Name == "OutwardReferences" ? FieldControlType.FieldReference : FieldControlType.Reference,
                        HeaderLabel = attribute.Name == "OutwardReferences" ? $"[{controlName}Label]" : $"[{entityInfo.EntityName}_{controlName}Label]",
                        DataSourceField = ObjectNameHelper.CreateCompositeObjectName(entityInfo.EntityName, attribute.Name),
                        IsEditable = BooleanType.False,
                        IsSortable = BooleanType.True,
                    }
                });

                // The references column also gets an image control 16 high. It is visible only
                // when the expression on the attribute's Data.Value.TotalRecords equals the string
                // 0. The attribute inside that expression is addressed by the same composite
                // entity and attribute name as the column's DataSourceField.
                if (attribute.Name == "OutwardReferences")
                {
                    var imageControl = new alnevan.resourcebuilder.kBuilder.Project.App.View.Control.ControlViewModel(new galnelio.ui.Control()
                    {
                        Type = "Image",
                        FieldType = FieldControlType.Image,
                        ImageSourceUri = "/appResource;name=alnevan_FileManager.File_Icon",
                    });

                    imageControl.Height = "16";
                    imageControl.VisibleWhen.Add(new alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional.ConditionalViewModel(
                        new alnevan.galnelio.condition.Conditional()
                        {
                            Type = ConditionalType.Expression,
                            Target = "{Data.Entity.Attributes[" + ObjectNameHelper.CreateCompositeObjectName(entityInfo.EntityName, attribute.Name) + "].Data.Value.TotalRecords}",
                            Operator = OperatorType.Equals,
                            Value = "0",
                        }));

                    definitionViewModel.Control.Controls.Add(imageControl);
                }

                dataViewDefViewModel.ColumnDefs.Add(definitionViewModel);
            }

            // The definition and the data view below both point at the data source created later
            // in this method under the plain name entity name + ListData, for example
            // TaskListData.
            dataViewDefViewModel.DataSource.Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListData");
            appConfiguration.DataViewConfiguration.DataViewDefs.Add(dataViewDefViewModel);


            // The data view All takes its columns from the definition All, referenced through the
            // composite of the application name and All.
            var dataViewViewModel = new DataViewViewModel(new DataView
            {
                Name = "All",
                Label = "[DataViewAllLabel]",
                DataViewDef = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, "All")
            });

            // One column reference per entry of ListViewAttributes, in the order set with MoveUp
            // and MoveDown. The reference is the attribute name with _Column appended, with
            // OutwardReferences shortened to References as in the definitions loop. Example:
            // columns [Title, OutwardReferences] give Title_Column and References_Column.
            foreach (var selectedAttribute in ListViewAttributes)
            {
                var columnRef = new DataViewColumnRefViewModel(new DataViewColumnRef());

                string name = selectedAttribute.Name == "OutwardReferences" ? "References" : selectedAttribute.Name;
                columnRef.ColumnDef = name + "_Column";

                dataViewViewModel.Columns.Add(columnRef);
            }

            dataViewViewModel.DataSource.Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListData");
            appConfiguration.DataViewConfiguration.DataViews.Add(dataViewViewModel);

            // Every Integer attribute of the entity gets an automatic number configuration
            // starting at 1 with width 4. Each is tied to its attribute by name and to the entity
            // definition by the composite of application and entity name. An entity without
            // integer attributes gets none.
            var integerAttributes = entityInfo.GetChildren<EntityAttributeViewModel>().Where(a => a.DataType.Type == EntityAttributeDataType.Integer);

            foreach (var attribute in integerAttributes)
            {
                appConfiguration.AutoNumberConfigurations.Add(new AutoNumberConfigurationViewModel(new AutoNumber()
                    .EntityDefAttributeName(attribute.Name)
                    .EntityDefName(ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName))
                    .StartingNumber(1)
                    .Type(AutoNumberType.Auto)
                    .Width(4)));
            }

            // The configuration is added to the app only after its data view definition, data view
            // and auto numbers are in place.
            appInfo.App.AppConfigurations.Add(appConfiguration);

            // The list data source is named entity name + ListData. The Ref values on the data
            // view definition and data view above resolve to it, and so does the delete action's
            // Target below.
            var dataSource = new alnevan.galnelio.data.DataSource()
            {
                Name = entityInfo.EntityName + "ListData",
            };

            var dataSourceViewModel = new DataSourceViewModel(dataSource);

            // Selects the same InDataView attributes that got column definitions, so each column's
            // DataSourceField has a matching Select. EntityLink attributes also carry the select
            // template named by their data type.
            var selectedAttributes = entityInfo.GetChildren<EntityAttributeViewModel>().Where(a => a.InDataView);
            foreach (var selectedAttribute in selectedAttributes)
            {
                var select = new Select
                {
                    Name = ObjectNameHelper.CreateCompositeObjectName(entityInfo.EntityName, selectedAttribute.Name)
                };

                var attributeViewModel = new AttributeViewModel(select);

                if (selectedAttribute.DataType.Type == EntityAttributeDataType.EntityLink)
                {
                    attributeViewModel.SelectTemplate = new SelectTemplateViewModel(new galnelio.data.SelectTemplate()
                    {
                        Ref = selectedAttribute.DataType.SelectTemplate
                    });
                };

                dataSourceViewModel.Attributes.Add(attributeViewModel);
            }

            // Exactly one sort entry, built from the attribute and direction picked on this step.
            // SelectedOrderAttribute must be non-null here, which CanNavigationMoveNext requires
            // before the wizard can advance.
            dataSourceViewModel.Sort.Add(new SortViewModel(new Sort()
            {
                FieldName = ObjectNameHelper.CreateCompositeObjectName(entityInfo.EntityName, SelectedOrderAttribute.Name),
                Direction = SelectedSortOrder
            }));

            // The source reads the entity itself. EntityDef and Name are both the composite of
            // application and entity name, and the alias is the bare entity name.
            dataSourceViewModel.From.EntityDef = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName);
            dataSourceViewModel.From.Name = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName);
            dataSourceViewModel.From.Type = FromSourceType.Entity;
            dataSourceViewModel.From.Alias = entityInfo.EntityName;

            // The data source is wrapped in a DynamicViewModel over LegacyDataSource and assigned
            // through SetPropertyValue with the property name as a string. The compiler doesn't
            // check that string, so renaming the member means changing the string too.
            var dataSourceDynamicViewModel = new DynamicViewModel<LegacyDataSource>(new LegacyDataSource());
            dataSourceDynamicViewModel.SetPropertyValue("DataSource", dataSourceViewModel);

            appInfo.App.DataSources.Children.Add(dataSourceDynamicViewModel);

            // Declares eleven app operations: Add, Configure, CreateList, Delete, Edit, Export,
            // Import, OpenApp, Send, Share and View. The roles further down grant them through a
            // Ref equal to these names, so a name changed here must change there as well.
            // Descriptions and labels are bracketed keys following the pattern AppOperation + name
            // + Description or Label.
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

            // Binds the domain administrator group to this app with the Administrator role, and
            // the domain user group with the Contributor role. Each GroupApp refers to the app by
            // its plain application name. Each granted role's Ref matches the Name of a role
            // defined below.
            var domainAdminGroupViewModel = new GroupViewModel(new galnelio.group.Group()
            {
                Ref = "alnevan_DomainAdministrator",
            });

            var domainAdminGroupAppViewModel = new GroupAppViewModel(new galnelio.group.GroupApp()
            {
                Ref = appInfo.ApplicationName,
            });

            domainAdminGroupAppViewModel.Roles.Add(new RoleViewModel(new AppRole()
            {
                Command = AppRoleCommand.Grant,
                Type = AppRoleType.Application,
                Name = "Administrator",
                Ref = "Administrator",
            }));

            domainAdminGroupViewModel.GroupApps.Add(domainAdminGroupAppViewModel);
            appInfo.App.Groups.Add(domainAdminGroupViewModel);

            var domainUserGroupViewModel = new GroupViewModel(new galnelio.group.Group()
            {
                Ref = "alnevan_DomainUser",
            });

            var domainUserGroupAppViewModel = new GroupAppViewModel(new galnelio.group.GroupApp()
            {
                Ref = appInfo.ApplicationName,
            });

            domainUserGroupAppViewModel.Roles.Add(new RoleViewModel(new AppRole()
            {
                Command = AppRoleCommand.Grant,
                Type = AppRoleType.Application,
                Name = "Contributor",
                Ref = "Contributor",
            }));

            domainUserGroupViewModel.GroupApps.Add(domainUserGroupAppViewModel);
            appInfo.App.Groups.Add(domainUserGroupViewModel);

            // The administrator role grants all eleven operations declared above, each referenced
            // by the operation's name.
            var adminRole = new RoleViewModel(new AppRole()
            {
                Name = "Administrator",
                Label = "[AppRoleAdministratorLabel]",
                Type = AppRoleType.Application,
            });

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Add",
                Ref = "Add"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Configure",
                Ref = "Configure"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "CreateList",
                Ref = "CreateList"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Delete",
                Ref = "Delete"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Edit",
                Ref = "Edit"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Export",
                Ref = "Export"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Import",
                Ref = "Import"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "OpenApp",
                Ref = "OpenApp"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Send",
                Ref = "Send"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Share",
                Ref = "Share"
            }));

            adminRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "View",
                Ref = "View"
            }));

            appInfo.App.Roles.Add(adminRole);

            // Contributors get six operations: Add, Edit, Export, OpenApp, Send and View.
            // Configure, CreateList, Delete, Import and Share are not granted.
            var contributorRole = new RoleViewModel(new AppRole()
            {
                Name = "Contributor",
                Label = "[AppRoleContributorLabel]",
                Type = AppRoleType.Application,
            });

            contributorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Add",
                Ref = "Add"
            }));

            contributorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Edit",
                Ref = "Edit"
            }));

            contributorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Export",
                Ref = "Export"
            }));

            contributorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "OpenApp",
                Ref = "OpenApp"
            }));

            contributorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Send",
                Ref = "Send"
            }));

            contributorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "View",
                Ref = "View"
            }));

            appInfo.App.Roles.Add(contributorRole);

            // Moderators get nine operations: everything the administrator has except Configure
            // and CreateList.
            var moderatorRole = new RoleViewModel(new AppRole()
            {
                Name = "Moderator",
                Label = "[AppRoleModeratorLabel]",
                Type = AppRoleType.Application,
            });

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Add",
                Ref = "Add"
            }));

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Delete",
                Ref = "Delete"
            }));

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Edit",
                Ref = "Edit"
            }));

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Export",
                Ref = "Export"
            }));

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Import",
                Ref = "Import"
            }));

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "OpenApp",
                Ref = "OpenApp"
            }));

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Send",
                Ref = "Send"
            }));

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Share",
                Ref = "Share"
            }));

            moderatorRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "View",
                Ref = "View"
            }));

            appInfo.App.Roles.Add(moderatorRole);

            // Observers get four operations: Export, OpenApp, Send and View.
            var observerRole = new RoleViewModel(new AppRole()
            {
                Name = "Observer",
                Label = "[AppRoleObserverLabel]",
                Type = AppRoleType.Application,
            });

            observerRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Export",
                Ref = "Export"
            }));

            observerRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "OpenApp",
                Ref = "OpenApp"
            }));

            observerRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "Send",
                Ref = "Send"
            }));

            observerRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "View",
                Ref = "View"
            }));

            appInfo.App.Roles.Add(observerRole);

            // Referencers get a single operation, View.
            var referencerRole = new RoleViewModel(new AppRole()
            {
                Name = "Referencer",
                Label = "[AppRoleReferencerLabel]",
                Type = AppRoleType.Application,
            });

            referencerRole.Operations.Add(new OperationViewModel(new AppOperation
            {
                Command = AppOperationCommand.Grant,
                Name = "View",
                Ref = "View"
            }));

            appInfo.App.Roles.Add(referencerRole);

            // The default entity action list refers to entity name + Edit and entity name +
            // Delete, the EntityAction names created below. The preview menu, the list menu and
            // the data view control's menu all use this list by name.
            var entityActionListViewModel = new EntityActionListViewModel(new EntityActionList
            {
                Name = entityInfo.EntityName + "DefaultEntityActions"
            });

            entityActionListViewModel.EntityActions.Add(new EntityActionViewModel(new EntityAction
            {
                Ref = entityInfo.EntityName + "Edit"
            }));

            entityActionListViewModel.EntityActions.Add(new EntityActionViewModel(new EntityAction
            {
                Ref = entityInfo.EntityName + "Delete"
            }));

            appInfo.App.EntityActionLists.Add(entityActionListViewModel);

            // Editview Entity Action List
            entityActionListViewModel = new EntityActionListViewModel(new EntityActionList
            {
                Name = entityInfo.EntityName + "EditViewEntityActions"
            });

            // The edit view's list holds only the save entity action, referenced by entity name +
            // Save.
            entityActionListViewModel.EntityActions.Add(new EntityActionViewModel(new EntityAction
            {
                Ref = entityInfo.EntityName + "Save"
            }));

            appInfo.App.EntityActionLists.Add(entityActionListViewModel);


            // The save entity action applies to an existing entity. Its menu item validates on
            // submit and invokes the action named entity name + SaveAction, declared with the
            // other app actions further down.
            var entityAction = new EntityActionViewModel(new EntityAction()
            {
                Name = entityInfo.EntityName + "Save",
                EntityType = EntityActionEntityType.ExistingEntity,
            });


            entityAction.MenuItem = new MenuItemViewModel(new MenuItem()
            {
                Label = "[ActionSaveLabel]",
                ValidateOnSubmit = true
            });

            var actionViewModel = new ActionViewModel(new Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "SaveAction"),
            });

            entityAction.MenuItem.Action = actionViewModel;

            // The enabling condition is a three-level tree. conditional3 (EntityId view parameter,
            // DoesNotEqual) sits inside conditional2 (NotIsNullOrEmpty), which sits inside
            // conditional1 (View.IsDirty equals True). Only conditional1 is added to EnabledWhen.
            // The children are attached before the root is added to the menu item.
            var conditional1 = new ConditionalViewModel(new alnevan.galnelio.condition.Conditional()
            {
                Type = ConditionalType.Expression,
                Target = "{View.IsDirty}",
                Operator = OperatorType.Equals,
                Value = "True",
            });

            var conditional2 = new ConditionalViewModel(new alnevan.galnelio.condition.Conditional()
            {
                Type = ConditionalType.NotIsNullOrEmpty,
            });

            var conditional3 = new ConditionalViewModel(new alnevan.galnelio.condition.Conditional()
            {
                Type = ConditionalType.Expression,
                Target = "{View.Parameters[EntityId]}",
                Operator = OperatorType.DoesNotEqual,
            });

            conditional2.Conditionals.Add(conditional3);
            conditional1.Conditionals.Add(conditional2);

            entityAction.MenuItem.EnabledWhen.Add(conditional1);

            appInfo.App.EntityActions.Add(entityAction);

            // The Edit and Delete entity actions use the EDIT and DELETE labels added at the
            // start. They point at entity name + EditAction and entity name + DeleteAction,
            // declared below.
            entityAction = new EntityActionViewModel(new EntityAction()
            {
                Name = entityInfo.EntityName + "Edit",
            });

            entityAction.MenuItem = new MenuItemViewModel(new MenuItem()
            {
                Label = "[MenuItemEditLabelCaps]",
            });

            entityAction.MenuItem.Action = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "EditAction"),
            });

            appInfo.App.EntityActions.Add(entityAction);

            entityAction = new EntityActionViewModel(new EntityAction()
            {
                Name = entityInfo.EntityName + "Delete",
            });

            entityAction.MenuItem = new MenuItemViewModel(new MenuItem()
            {
                Label = "[MenuItemDeleteLabelCaps]",
            });

            entityAction.MenuItem.Action = new ActionViewModel(new Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "DeleteAction")
            });

            appInfo.App.EntityActions.Add(entityAction);

            // Main menu entry placed under the domain's main menu. Its item opens the app in a
            // host modal at domain scope, passing the application name as the AppName parameter.
            var mainMenu = new MenuViewModel(new galnelio.ui.Menu
            {
                Name = "AppMainMenu",
                ParentMenu = "alnevan_Domain.MainMenu"
            });

            var menuItem = new MenuItemViewModel(new MenuItem
            {
                Name = "App",
                Label = "[MenuAppLabel]"
            });

            var action = new ActionViewModel(new Action
            {
                TargetType = TargetType.Domain,
                Operation = Operation.OpenHostModal,
                Scope = TargetType.Domain
            });

            action.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "AppName",
                Value = appInfo.ApplicationName
            }));

            menuItem.Action = action;
            mainMenu.MenuItems.Add(menuItem);


            appInfo.App.Menus.Add(mainMenu);


            // Menu holding a single EntityList item. The data view control refers to it by
            // composite name together with the default entity action list.
            var entityMenu = new MenuViewModel(new galnelio.ui.Menu
            {
                Name = "EntityActionsMenu"
            });

            var menuItemViewModel = new MenuItemViewModel(new MenuItem()
            {
                Type = MenuItemType.EntityList
            });

            entityMenu.MenuItems.Add(menuItemViewModel);

            appInfo.App.Menus.Add(entityMenu);

            // Preview menu listing the default entity actions; the preview view refers to it
            // through its Ref.
            var previewMenu = new MenuViewModel(new galnelio.ui.Menu
            {
                Name = entityInfo.EntityName + "PreviewMenu"
            });

            menuItemViewModel = new MenuItemViewModel(new MenuItem()
            {
                Type = MenuItemType.EntityActionList,
                EntityActionListName = entityInfo.EntityName + "DefaultEntityActions",
            });

            previewMenu.MenuItems.Add(menuItemViewModel);

            appInfo.App.Menus.Add(previewMenu);

            // Menu bar of the list view. Items are added in this order: New, opening entity name +
            // NewAction; Reports, opening the report workspace; a More group holding Create Report
            // and Share With; and finally an EntityList item.
            var entityListMenu = new MenuViewModel(new galnelio.ui.Menu
            {
                Name = entityInfo.EntityName + "ListMenu",
                EntityActionListName = entityInfo.EntityName + "DefaultEntityActions"
            });

            var listMenuItemViewModel = new MenuItemViewModel(new MenuItem()
            {
                Name = "Create" + entityInfo.EntityName,
                Label = "[ActionNewLabelCaps]"
            });

            var actionToEdit = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "NewAction"),
            });

            listMenuItemViewModel.Action = actionToEdit;
            entityListMenu.MenuItems.Add(listMenuItemViewModel);

            // Create Menu Item Report
            listMenuItemViewModel = new MenuItemViewModel(new MenuItem()
            {
                Name = "Reports",
                Label = "[ActionReportLabelCapitalized]"
            });

            actionToEdit = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ReportWorkspaceShowAction"),
            });

            // The Reports item passes the application name as App. The report workspace action it
            // references carries the same parameter in its own definition.
            actionToEdit.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "App",
                Value = appInfo.ApplicationName
            }));

            listMenuItemViewModel.Action = actionToEdit;
            entityListMenu.MenuItems.Add(listMenuItemViewModel);
            // End Report

            // Start More Action
            listMenuItemViewModel = new MenuItemViewModel(new MenuItem()
            {
                Name = "MoreGroup",
                Label = "[MenuGroupMoreLabelCapitalized]",
                Type = MenuItemType.Group
            });

            // The More group is a Group item whose entries are added to its own MenuItems, not to
            // the list menu directly.
            var additionalMenuItem = new MenuItemViewModel(new MenuItem()
            {
                Name = "CreateReport",
                Label = "[ActionCreateReportLabelCapitalized]",
            });

            actionToEdit = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "CreateReportAction"),
            });

            additionalMenuItem.Action = actionToEdit;

            listMenuItemViewModel.MenuItems.Add(additionalMenuItem);

            additionalMenuItem = new MenuItemViewModel(new MenuItem()
            {
                Name = "ShareWith",
                Label = "[ActionShareWithLabelCapitalized]",
            });

            // Share With opens the sharing view as a workspace modal. It passes Region List and a
            // PartitionId parameter whose value is the placeholder text {PartitionId}.
            actionToEdit = new ActionViewModel(new galnelio.ui.action.Action
            {
                TargetType = TargetType.Workspace,
                Operation = Operation.OpenModal,
                Scope = TargetType.View,
                Target = "alnevan_Sharing.AppSharingView",
            });

            actionToEdit.Parameters.Add(new ParameterViewModel(new Parameter()
            {
                Name = "Region",
                Value = "List",
            }));

            actionToEdit.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "PartitionId",
                Value = "{PartitionId}",
            }));

            additionalMenuItem.Action = actionToEdit;

            listMenuItemViewModel.MenuItems.Add(additionalMenuItem);

            entityListMenu.MenuItems.Add(listMenuItemViewModel);
            // End More Group Action

            menuItemViewModel = new MenuItemViewModel(new MenuItem()
            {
                Type = MenuItemType.EntityList
            });

            entityListMenu.MenuItems.Add(menuItemViewModel);

            var mdiMenuItem = new MenuItemViewModel(new MenuItem()
            {
                Type = MenuItemType.DataView
            });

            menuItemViewModel = new MenuItemViewModel(new MenuItem()
            {
                Type = MenuItemType.EntityActionList,
                EntityActionListName = entityInfo.EntityName + "DefaultEntityActions",
                EntityActionListSource = "{App.Views[" + ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListView")
                    + "].AllControls[" + entityInfo.EntityName + "DataViewControl].SelectedItem}"
            });

            actionToEdit = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "CreateReportAction"),
            });

            menuItemViewModel.Action = actionToEdit;
            mdiMenuItem.MenuItems.Add(menuItemViewModel);

            appInfo.App.Menus.Add(entityListMenu);

            // Creating a new item opens the entity's edit view in the workspace Detail region,
            // together with the app name. Partition and entity definition come from the source
            // object through placeholders. Unlike the edit, delete and item-select actions, no
            // EntityId parameter is passed.
            var itemSelect = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Name = entityInfo.EntityName + "NewAction",
                Operation = Operation.OpenModal
            });

            itemSelect.Scope = TargetType.View;
            itemSelect.Target = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "EditView");
            itemSelect.TargetType = TargetType.Workspace;

            itemSelect.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "Region",
                Value = "Detail"
            }));

            itemSelect.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityPartitionId",
                Value = "{Source.Key.PartitionId}"
            }));

            itemSelect.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityDefName",
                Value = "{Source.EntityDef}"
            }));

            itemSelect.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "AppName",
                Value = appInfo.ApplicationName
            }));

            appInfo.App.Actions.Add(itemSelect);


            // Editing opens PlatformSelect with EntityView set to the composite of the app name
            // and Edit. That resolves to the EntityView named Edit added below, which points at
            // entity name + EditView. The item's id, partition and entity definition are read from
            // the source through placeholders.
            var editAction = new ActionViewModel(new galnelio.ui.action.Action
            {
                Name = entityInfo.EntityName + "EditAction",
                Operation = Operation.OpenModal,
                Scope = TargetType.View,
                Target = "PlatformSelect",
                TargetType = TargetType.Workspace,
            });

            editAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityView",
                Value = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, "Edit"),
            }));

            editAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "Region",
                Value = "Detail"
            }));

            editAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityPartitionId",
                Value = "{Source.Key.PartitionId}"
            }));

            editAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityDefName",
                Value = "{Source.EntityDef}"
            }));

            editAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityId",
                Value = "{Source.Key.Id}"
            }));

            appInfo.App.Actions.Add(editAction);

            // Deleting runs the Delete operation on the list data source for the source item. It
            // runs only after the user confirms a message saying the item moves to the recycle
            // bin.
            var deleteAction = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Name = entityInfo.EntityName + "DeleteAction",
                Operation = Operation.Delete,
                Scope = TargetType.View,
                Target = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListData"),
                TargetType = TargetType.DataSource
            });

            deleteAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityPartitionId",
                Value = "{Source.Key.PartitionId}"
            }));

            deleteAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityDefName",
                Value = "{Source.EntityDef}"
            }));

            deleteAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityId",
                Value = "{Source.Key.Id}"
            }));

            deleteAction.Confirmation = new ConfirmationMessageViewModel(new ConfirmationMessage("Delete", "Are you sure you want to move this item to the recycle bin?"));

            appInfo.App.Actions.Add(deleteAction);

            // Like the edit action, but with EntityView Preview, so choosing a row opens the
            // preview. The list view's menu bar and data view control use it as SelectAction, and
            // the save event invokes it with parameters of its own.
            var itemSelectAction = new ActionViewModel(new galnelio.ui.action.Action
            {
                Name = entityInfo.EntityName + "ItemSelectAction",
                Operation = Operation.OpenModal,
                Scope = TargetType.View,
                Target = "PlatformSelect",
                TargetType = TargetType.Workspace,
            });

            itemSelectAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityView",
                Value = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName,
                    "Preview"),
            }));

            itemSelectAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "Region",
                Value = "Detail"
            }));

            itemSelectAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityPartitionId",
                Value = "{Source.Key.PartitionId}"
            }));

            itemSelectAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityDefName",
                Value = "{Source.EntityDef}"
            }));

            itemSelectAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityId",
                Value = "{Source.Key.Id}"
            }));

            appInfo.App.Actions.Add(itemSelectAction);

            // Save targets the data source named entity name + Data, the same one the preview's
            // load action reads, not the list data source.
            var saveAction = new ActionViewModel(new galnelio.ui.action.Action
            {
                Name = entityInfo.EntityName + "SaveAction",
                Operation = Operation.Save,
                Scope = TargetType.Workspace,
                Target = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "Data"),
                TargetType = TargetType.DataSource
            });

            appInfo.App.Actions.Add(saveAction);

            // Refreshes the list view, addressed as a control at workspace scope. The save and
            // delete events and the list view's RefreshAction all refer to it.
            var listViewRefreshAction = new ActionViewModel(new galnelio.ui.action.Action
            {
                Name = entityInfo.EntityName + "ListViewRefreshAction",
                Operation = Operation.Refresh,
                Scope = TargetType.Workspace,
                Target = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListView"),
                TargetType = TargetType.Control,
            });

            appInfo.App.Actions.Add(listViewRefreshAction);

            // The two report actions open views from the report module. The report list view gets
            // the app name and Region List. The create report view gets Region Detail and the
            // CreateReport entity view defined below.
            var reportWorkspaceShowAction = new ActionViewModel(new galnelio.ui.action.Action
            {
                Name = entityInfo.EntityName + "ReportWorkspaceShowAction",
                Operation = Operation.OpenModal,
                Scope = TargetType.View,
                Target = "alnevan_Report.ReportListView",
                TargetType = TargetType.Workspace
            });

            reportWorkspaceShowAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "App",
                Value = appInfo.ApplicationName
            }));

            reportWorkspaceShowAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "Region",
                Value = "List"
            }));

            appInfo.App.Actions.Add(reportWorkspaceShowAction);

            var createReportAction = new ActionViewModel(new galnelio.ui.action.Action
            {
                Name = entityInfo.EntityName + "CreateReportAction",
                Operation = Operation.OpenModal,
                Scope = TargetType.View,
                Target = "alnevan_Report.CreateReportView",
                TargetType = TargetType.Workspace
            });

            createReportAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityView",
                Value = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, "CreateReport")
            }));

            createReportAction.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "Region",
                Value = "Detail"
            }));

            appInfo.App.Actions.Add(createReportAction);

            // Entity views map the short names Preview, Edit and CreateReport, used in EntityView
            // parameters, to concrete views. Preview points at the view built at the end of this
            // method, Edit at entity name + EditView, and CreateReport at the report module's
            // view.
            appInfo.App.EntityViews.Add(new EntityViewViewModel(new EntityView
            {
                Name = "Preview",
                View = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "Preview")
            }));

            appInfo.App.EntityViews.Add(new EntityViewViewModel(new EntityView
            {
                Name = "Edit",
                View = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "EditView")
            }));

            appInfo.App.EntityViews.Add(new EntityViewViewModel(new EntityView
            {
                Name = "CreateReport",
                View = "alnevan_Report.CreateReportView"
            }));

            // Raised by the save action and run on the destination. Its target actions run in the
            // order added. First it closes the view that issued the save, {Source.Target.View}.
            // Then it refreshes the list view, and finally it opens the preview of the saved item.
            var saveEvent = new EventViewModel(new Event
            {
                Name = entityInfo.EntityName + "SaveEvent",
                ActionExecutionMode = ActionExecutionMode.OnDestination
            });

            saveEvent.SourceAction = new ActionViewModel(new galnelio.ui.action.Action
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "SaveAction")
            });

            var targetAction = new TargetActionViewModel(new galnelio.ui.action.TargetAction());

            targetAction.Action = new ActionViewModel(new Action()
            {
                TargetType = TargetType.Workspace,
                Target = "{Source.Target.View}",
                Operation = Operation.Close,
                Scope = TargetType.View,
            });

            saveEvent.TargetActions.Add(targetAction);

            targetAction = new TargetActionViewModel(new galnelio.ui.action.TargetAction());

            targetAction.Action = new ActionViewModel(new galnelio.ui.action.Action
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListViewRefreshAction"),
                Scope = TargetType.View
            });

            saveEvent.TargetActions.Add(targetAction);

            targetAction = new TargetActionViewModel(new galnelio.ui.action.TargetAction());

            targetAction.Action = new ActionViewModel(new galnelio.ui.action.Action
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ItemSelectAction"),
                Scope = TargetType.View
            });

            // These parameters read the ids from Source.Result, the outcome of the save. The
            // item-select action itself reads them from Source.Key.
            targetAction.Action.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityView",
                Value = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, "Preview")
            }));

            targetAction.Action.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "Region",
                Value = "Detail"
            }));

            targetAction.Action.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityId",
                Value = "{Source.Result.Key.Id}"
            }));

            targetAction.Action.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityPartitionId",
                Value = "{Source.Result.Key.PartitionId}"
            }));

            targetAction.Action.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "EntityDefName",
                Value = "{Source.Result.EntityDef}"
            }));

            saveEvent.TargetActions.Add(targetAction);

            appInfo.App.Events.Add(saveEvent);

            // Raised by the delete action. It closes the preview and the edit view by their
            // composite names, then refreshes the list view.
            var deleteEvent = new EventViewModel(new Event
            {
                Name = entityInfo.EntityName + "DeleteEvent",
                ActionExecutionMode = ActionExecutionMode.OnDestination
            });

            deleteEvent.SourceAction = new ActionViewModel(new galnelio.ui.action.Action
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "DeleteAction")
            });

            targetAction = new TargetActionViewModel(new galnelio.ui.action.TargetAction());

            targetAction.Action = new ActionViewModel(new Action()
            {
                TargetType = TargetType.Workspace,
                Target = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "Preview"),
                Operation = Operation.Close,
                Scope = TargetType.View,
            });

            deleteEvent.TargetActions.Add(targetAction);
            targetAction = new TargetActionViewModel(new galnelio.ui.action.TargetAction());

            targetAction.Action = new ActionViewModel(new Action()
            {
                TargetType = TargetType.Workspace,
                Target = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "EditView"),
                Operation = Operation.Close,
                Scope = TargetType.View,
            });

            deleteEvent.TargetActions.Add(targetAction);

            targetAction = new TargetActionViewModel(new galnelio.ui.action.TargetAction());

            targetAction.Action = new ActionViewModel(new Action
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListViewRefreshAction"),
                Scope = TargetType.View
            });

            deleteEvent.TargetActions.Add(targetAction);

            appInfo.App.Events.Add(deleteEvent);

            // List view with its label taken from the key added at the start. It has a load action
            // and a layout grid: the menu bar sits in row 1 and the data view in row 2, both in
            // column 1.
            var entityListView = new ViewViewModel(new galnelio.ui.View
            {
                Name = entityInfo.EntityName + "ListView"
            });

            entityListView.Label = "[" + entityInfo.EntityName + "ListViewLabel]";

            // The load action runs LoadPartitions on a Target given as the plain control name, not
            // a composite name. That name must match the Name given to the data view control
            // below.
            var entityListViewLoadAction = new LoadActionViewModel(new LoadAction());

            entityListViewLoadAction.Action = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Operation = Operation.LoadPartitions,
                Scope = TargetType.Workspace,
                Target = entityInfo.EntityName + "DataViewControl",
                TargetType = TargetType.Control,
            });

            entityListView.LoadActions.Add(entityListViewLoadAction);

            var entityListViewLayoutGrid = new ControlViewModel(new galnelio.ui.Control()
            {
                Type = "Grid",
            });

            // Menu bar with margins of 2 on all four sides. It shows the list menu and uses the
            // item-select action when an item is chosen.
            var entityListViewMenubar = new ControlViewModel(new galnelio.ui.Control()
            {
                Type = "MenuBar",
                Position = new galnelio.ui.Position()
                {
                    Row = 1,
                    Column = 1,
                    Margin = new galnelio.ui.Margin(2d, 2d, 2d, 2d)
                }
            });

            entityListViewMenubar.Menu = new MenuViewModel(new galnelio.ui.Menu()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListMenu"),
            });

            entityListViewMenubar.SelectAction = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ItemSelectAction")
            });

            entityListViewLayoutGrid.Controls.Add(entityListViewMenubar);

            // Data view control showing the data view All with a header. Its Settings object is
            // created as DataViewSettings in this initializer, which is why the casts right after
            // it succeed. The casts set the header's search action to SearchInGrid, turn on the
            // settings configuration, and leave printing at the enum's default value.
            var dataViewControl = new galnelio.ui.Control()
            {
                Type = "DataView",
                Position = new galnelio.ui.Position()
                {
                    Row = 2,
                    Column = 1
                },

                DataViewName = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, "All"),
                Settings = new DataViewSettings()
                {
                    ShowHeader = true,
                }
            };

            ((DataViewSettings)dataViewControl.Settings).HeaderSettings.SearchAction = "SearchInGrid";
            ((DataViewSettings)dataViewControl.Settings).HeaderSettings.ShowSettingsConfig = true;
            ((DataViewSettings)dataViewControl.Settings).HeaderSettings.AllowPrinting = default(BooleanType);

            // The name entity name + DataViewControl is what the list view's load action targets.
            // The control stretches to fill its grid cell and uses EntityActionsMenu with the
            // default entity action list.
            var entityListViewDataView = new ControlViewModel(dataViewControl)
            {
                Name = entityInfo.EntityName + "DataViewControl",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
            };

            entityListViewDataView.Menu = new MenuViewModel(new galnelio.ui.Menu()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, "EntityActionsMenu"),
                EntityActionListName = entityInfo.EntityName + "DefaultEntityActions"
            });

            entityListViewDataView.SelectAction = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ItemSelectAction")

            });

            entityListViewLayoutGrid.Controls.Add(entityListViewDataView);

            entityListView.Controls.Add(entityListViewLayoutGrid);

            // The view's own refresh reuses the list view refresh action declared above.
            entityListView.RefreshAction = new ActionViewModel(new galnelio.ui.action.Action()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "ListViewRefreshAction")
            });

            appInfo.App.Views.Add(entityListView);

            // The preview is a window that can be docked and resized. On load it reads the entity
            // by the EntityId and EntityPartitionId view parameters.
            var previewView = new ViewViewModel(new galnelio.ui.View
            {
                Name = entityInfo.EntityName + "Preview"
            });

            // Label and title both use the entity name + PreviewLabel key, whose value is the
            // entity label from the entity step.
            previewView.Label = "[" + entityInfo.EntityName + "PreviewLabel]";
            previewView.Title = "[" + entityInfo.EntityName + "PreviewLabel]";
            previewView.ShowTitle = true;
            previewView.IsAnchorable = true;
            previewView.IsCloseable = true;
            previewView.IsCollapsable = true;
            previewView.IsExpandable = true;
            previewView.IsMovable = true;
            previewView.IsResizable = true;
            previewView.IsWindow = true;

            var previewViewLoadAction = new LoadActionViewModel(new LoadAction());

            // Its Target is entity name + Data, the same data source the save action writes to.
            previewViewLoadAction.Action = new ActionViewModel(new galnelio.ui.action.Action
            {
                Operation = Operation.LoadPartitions,
                Scope = TargetType.Workspace,
                Target = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "Data"),
                TargetType = TargetType.DataSource,
            });

            previewViewLoadAction.Action.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "Id",
                Value = "{View.Parameters[EntityId]}"
            }));

            previewViewLoadAction.Action.Parameters.Add(new ParameterViewModel(new Parameter
            {
                Name = "PartitionId",
                Value = "{View.Parameters[EntityPartitionId]}"
            }));

            previewView.LoadActions.Add(previewViewLoadAction);

            // The preview shows the preview menu, which lists the default Edit and Delete entity
            // actions.
            previewView.Menu = new MenuViewModel(new galnelio.ui.Menu()
            {
                Ref = ObjectNameHelper.CreateCompositeObjectName(appInfo.ApplicationName, entityInfo.EntityName + "PreviewMenu")
            });

            var previewViewLayoutGrid = new ControlViewModel(new galnelio.ui.Control()
            {
                Type = "Grid"
            });

            // An anchor panel in row 1, column 1 of the preview grid holds one AnchorSection
            // control per section from the anchor sections step, in that step's order. Their Label
            // and HeaderLabel use the LabelCaps and Label keys added at the start of Finish. A
            // section named Notes, for instance, uses [NotesLabelCaps] and [NotesLabel].
            var anchorPanelControl = new ControlViewModel(new galnelio.ui.Control()
            {
                Type = "AnchorPanel",
                Position = new galnelio.ui.Position()
                {
                    Column = 1,
                    Row = 1
                }
            });

            foreach (var anchorSection in anchorSections)
            {
                var anchorSectionControl = new ControlViewModel(new galnelio.ui.Control()
                {
                    Type = "AnchorSection"
                });

                anchorSectionControl.Label = "[" + anchorSection.Name + "LabelCaps]";
                anchorSectionControl.HeaderLabel = "[" + anchorSection.Name + "Label]";
                anchorPanelControl.Controls.Add(anchorSectionControl);
            }

            previewViewLayoutGrid.Controls.Add(anchorPanelControl);

            previewView.Controls.Add(previewViewLayoutGrid);

            appInfo.App.Views.Add(previewView);

            // Final step: once the whole app has been added, the selected template in
            // TemplateSelectionViewModel is marked complete.
            var templateInfo = this.GetParentViewModel<NavigationPromptViewModel>().GetChildren<TemplateSelectionViewModel>().First();
            templateInfo.SelectedTemplate.Complete();
        }

        /// <summary>
        /// Writes a DataViewOptions child holding the sort attribute's name, the sort direction,
        /// and one ListAttribute element per column in the current order. Only names are stored,
        /// and Hydrate resolves them back to attribute objects. SelectedOrderAttribute must be set,
        /// since its Name is read. Example: sorting by Due with columns [Title, Due] gives
        /// ListAttribute elements named Title and Due, in that order.
        /// </summary>
        public void Persist(XElement element)
        {
            var filterElement = new XElement("DataViewOptions");
            filterElement.AddAttribute("SelectedOrderAttribute", SelectedOrderAttribute.Name);
            filterElement.AddAttribute("SelectedSortOrder", SelectedSortOrder);

            foreach (var attribute in ListViewAttributes)
            {
                var attributeElement = new XElement("ListAttribute");
                attributeElement.AddAttribute("Name", attribute.Name);
                filterElement.Add(attributeElement);
            }

            element.Add(filterElement);
        }

        /// <summary>
        /// Restores what Persist wrote. Names are matched against the entity step's current
        /// InListView attributes. A saved name with no match leaves a null sort attribute or a
        /// skipped column, and the matched columns return in their saved order. Values go through
        /// the property setters, so their change notifications are raised.
        /// </summary>
        public void Hydrate(XElement element)
        {
            var filterElement = element.Element("DataViewOptions");
            if (filterElement == null)
            {
                // Don't change anything - remain defaults
                return;
            }

            var selectedOrderAttributeName = filterElement.GetString("SelectedOrderAttribute");
            // Same query as in OnActivate. It is deferred, so each FirstOrDefault below walks the
            // entity step's attributes again.
            var listAttributes = GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First().GetChildren<AddEntityViewModel>().First()
                .GetChildren<EntityAttributeViewModel>().Where(a => a.InListView);

            SelectedOrderAttribute = listAttributes.FirstOrDefault(a => a.Name == selectedOrderAttributeName);
            SelectedSortOrder = filterElement.GetEnum<SortOrder>("SelectedSortOrder");

            // The list is cleared and refilled so the saved order replaces the current one. Child
            // elements not named ListAttribute are skipped.
            ListViewAttributes.Clear();

            foreach (var listAttributeElement in filterElement.Elements())
            {
                if (listAttributeElement.Name == "ListAttribute")
                {
                    var attributeName = listAttributeElement.GetString("Name");
                    var listAttribute = listAttributes.FirstOrDefault(a => a.Name == attributeName);

                    if (listAttribute != null)
                    {
                        ListViewAttributes.Add(listAttribute);
                    }
                }
            }
        }

        public void AllHydrated()
        {
        }

    }
}
