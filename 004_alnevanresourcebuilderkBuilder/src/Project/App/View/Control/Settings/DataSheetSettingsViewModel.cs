/*
 * Wraps DataSheetSettings as a tree node whose children are an optional view panel, an optional
 * edit panel and a Columns collection built over Resource.Columns. The ViewPanel and EditPanel
 * setters keep three things in step: the Children list, the backing fields and the resource's
 * panel references. OnChildrenChanged clears the matching property when a panel node is removed
 * from the tree. Two tree menu items add a missing panel and are enabled only while that panel is
 * null; each setter requeries its item after a change. The constructor registers those menu items
 * before assigning any loaded panels, because the setters look them up by name.
 */
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings
{
    public sealed class DataSheetSettingsViewModel : SettingsViewModel<DataSheetSettings>
    {
        /// <summary>
        /// Backing field for ViewPanel. OnChildrenChanged compares removed children against this
        /// value through the property.
        /// </summary>
        private PanelViewModel _viewPanel;
        private PanelViewModel _editPanel;

        #region Properties

        [ReadOnly(true)]
        public override string Name
        {
            get { return "DataSheet Settings"; }
            set { }
        }

        [DisplayName("Can Add")]
        public bool? CanAdd
        {
            // Shown as a nullable value in the inspector but stored on the resource in the type
            // ToBooleanType returns. The setter compares in that stored form.
            get { return Resource.CanAdd.ToNullableBoolean(); }
            set
            {
                if (Resource.CanAdd != value.ToBooleanType())
                {
                    Resource.CanAdd = value.ToBooleanType();
                    DirtyNotifyOfPropertyChange(nameof(CanAdd));
                }
            }
        }

        [DisplayName("Can Delete")]
        public bool CanDelete
        {
            get { return Resource.CanDelete; }
            set
            {
                if (Resource.CanDelete != value)
                {
                    Resource.CanDelete = value;
                    DirtyNotifyOfPropertyChange(nameof(CanDelete));
                }
            }
        }

        [DisplayName("Can Delete On Panel")]
        public bool CanDeleteOnPanel
        {
            get { return Resource.CanDeleteOnPanel; }
            set
            {
                if (Resource.CanDeleteOnPanel != value)
                {
                    Resource.CanDeleteOnPanel = value;
                    DirtyNotifyOfPropertyChange(nameof(CanDeleteOnPanel));
                }
            }
        }

        [DisplayName("Cascade Currency Changes")]
        public bool? CascadeCurrencyChanges
        {
            // Here the comparison is made on the nullable form before the value is converted back
            // for storage.
            get { return Resource.CascadeCurrencyChanges.ToNullableBoolean(); }
            set
            {
                if (Resource.CascadeCurrencyChanges.ToNullableBoolean() != value)
                {
                    Resource.CascadeCurrencyChanges = value.ToBooleanType();
                    DirtyNotifyOfPropertyChange(nameof(CascadeCurrencyChanges));
                }
            }
        }

        [DisplayName("Initial Default Count")]
        public int InitialDefaultCount
        {
            // Reads through DefaultEntitySettings, which the constructor creates when the resource
            // has none.
            get { return Resource.DefaultEntitySettings.InitialDefaultCount; }
            set
            {
                if (Resource.DefaultEntitySettings.InitialDefaultCount != value)
                {
                    Resource.DefaultEntitySettings.InitialDefaultCount = value;
                    DirtyNotifyOfPropertyChange(nameof(InitialDefaultCount));
                }
            }
        }

        [DisplayName("Horizontal Grid Lines Visible")]
        public bool HorizontalGridLinesVisible
        {
            get { return Resource.HorizontalGridLinesVisible; }
            set
            {
                if (Resource.HorizontalGridLinesVisible != value)
                {
                    Resource.HorizontalGridLinesVisible = value;
                    DirtyNotifyOfPropertyChange(nameof(HorizontalGridLinesVisible));
                }
            }
        }

        public PanelViewModel ViewPanel
        {
            get { return _viewPanel; }
            set
            {
                // Swaps the panel node in Children: the old node is removed, the new one is added
                // and the children are re-sorted. The field and Resource.ViewPanel are then
                // updated so the saved resource matches the tree.
                if (_viewPanel != value)
                {
                    if (_viewPanel != null)
                    {
                        Children.Remove(_viewPanel);
                    }
                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        // A newly set panel takes the tree selection only while IsAppOpening is
                        // false. Panels restored by the constructor during opening therefore leave
                        // the selection alone.
                        if (!ViewModel.Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _viewPanel = value;
                    Resource.ViewPanel = value?.Resource;
                    DirtyNotifyOfPropertyChange(nameof(ViewPanel));
                    // First throws if no menu item has this name, so the menu item must exist
                    // before ViewPanel is assigned. Requerying re-evaluates ViewPanel == null,
                    // which enables or disables "Add View Panel".
                    TreeMenuItems.First(m => m?.Name == nameof(ViewPanel)).RequeryCanExecute();
                }
            }
        }

        public PanelViewModel EditPanel
        {
            get { return _editPanel; }
            set
            {
                // Mirrors ViewPanel for the edit panel: it updates Resource.EditPanel and
                // requeries the "Add Edit Panel" item.
                if (_editPanel != value)
                {
                    if (_editPanel != null)
                    {
                        Children.Remove(_editPanel);
                    }
                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        if (!ViewModel.Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _editPanel = value;
                    Resource.EditPanel = value?.Resource;
                    DirtyNotifyOfPropertyChange(nameof(EditPanel));
                    TreeMenuItems.First(m => m?.Name == nameof(EditPanel)).RequeryCanExecute();
                }
            }
        }

        public CollectionViewModel<GridColumnViewModel> Columns { get; private set; }

        #endregion
        public DataSheetSettingsViewModel(DataSheetSettings dataSheetSettings)
            : base(dataSheetSettings)
        {
            // These items are registered before any panel is assigned below, because both panel
            // setters find them by name.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = nameof(ViewPanel),
                Label = "Add View Panel",
                CanExecuteAction = () => ViewPanel == null,
                ExecuteAction = AddViewPanel
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = nameof(EditPanel),
                Label = "Add Edit Panel",
                CanExecuteAction = () => EditPanel == null,
                ExecuteAction = AddEditPanel
            });

            // Ensures DefaultEntitySettings exists before InitialDefaultCount reads through it. A
            // newly created one gets the Default type.
            if (Resource.DefaultEntitySettings == null)
            {
                Resource.DefaultEntitySettings =
                    new DefaultEntitySettings()
                    {
                        Type = DefaultEntitySettingsType.Default,
                    };
            }

            // Loaded panels are wrapped and assigned through the setters, which add them to
            // Children and store them in the backing fields.
            if (dataSheetSettings.ViewPanel != null)
            {
                ViewPanel = new PanelViewModel(dataSheetSettings.ViewPanel){DisplayName = "View Panel"};
            }
            if (dataSheetSettings.EditPanel != null)
            {
                EditPanel = new PanelViewModel(dataSheetSettings.EditPanel){DisplayName = "Edit Panel"};
            }
            // Column nodes are made from Resource.Columns by the factory. IsSortedCollection is
            // turned off; GridColumnViewModel numbers and moves columns by their index in this
            // collection.
            Columns =
                new ResourceCollectionViewModel<GridColumnViewModel, GridColumn>(
                    "Column.png",
                    Resource.Columns,
                    c => new GridColumnViewModel(c),
                    canPasteType: null,
                    pasteOverride: null,
                    addResource: null,
                    removeResource: null)
                {
                    DisplayName = "Columns",
                    IsSortedCollection = false
                };
            // The "Add Column..." item sits on the Columns node itself and appends a column
            // through AddColumn.
            Columns.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Column...",
                ExecuteAction = AddColumn
            });
            Children.Add(Columns);
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            // When a removed child is one of the panels, the property is set to null. This updates
            // the backing field, Resource.ViewPanel or Resource.EditPanel, and re-enables the
            // matching add-panel menu item.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var i in e.OldItems)
                {
                    if (i == ViewPanel) ViewPanel = null;
                    else if (i == EditPanel) EditPanel = null;
                }
            }

            base.OnChildrenChanged(e);
        }

        private void AddViewPanel()
        {
            // Creates a new empty Panel resource. The setter adds it to the tree, stores it on
            // Resource.ViewPanel and disables "Add View Panel".
            ViewPanel = new PanelViewModel(new Panel())
            {
                Name = "View Panel"
            };
        }

        private void AddEditPanel()
        {
            EditPanel = new PanelViewModel(new Panel())
            {
                Name = "Edit Panel"
            };
        }

        private void AddColumn()
        {
            // The new GridColumn gets a Position from the GridColumnViewModel constructor and is
            // appended after the existing columns.
            Columns.Children.Add(new GridColumnViewModel(new GridColumn()));
        }

    }
}
