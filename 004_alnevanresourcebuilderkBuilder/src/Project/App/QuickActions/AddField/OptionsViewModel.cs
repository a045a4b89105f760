/*
 * Options step of a wizard that adds a new attribute to an entity definition and spreads it
 * through the owning app. On each activation it reads the attribute step (the first
 * AddEntityAttributeViewModel under the NavigationPromptViewModel). When the attribute's data type
 * is "Link", it also loads the linked app's select templates and legacy data sources so the user
 * can pick one of each. The four Add* flags, the chosen local select templates and the linked
 * choices are all read by Finish. Inside an AppChanging scope, Finish appends the attribute to
 * matching data sources, reports, workflow resources, portable views, data store tables,
 * export/import sheets and the chosen templates, and can also add a data tag.
 */
using System.ComponentModel.Composition;
using System.Linq;

using Caliburn.Micro;

using alnevan.galnelio.datasource;
using alnevan.galnelio.datastore;
using alnevan.galnelio.configuration;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.reporting;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet.Field;
using alnevan.resourcebuilder.kBuilder.Project.App.Report;
using alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table;
using alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table.Column;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Select;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using alnevan.resourcebuilder.kBuilder.Project.App.SelectTemplate;
using alnevan.resourcebuilder.kBuilder.Project.App.PortableView;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration.DataTag;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using alnevan.resourcebuilder.kBuilder.Shell;

using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration;

using static alnevan.resourcebuilder.kBuilder.Core.ViewModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddField;

/// <summary>
/// NonShared creation makes MEF hand out a new instance for each import, so option state belongs to
/// a single wizard run.
/// </summary>
[PartCreationPolicy(CreationPolicy.NonShared)]
[Export]
public class OptionsViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation
{
    /// <summary>
    /// All four flags start true, so every propagation target is on unless the user clears it.
    /// </summary>
    private bool _addToDataSources = true;
    private bool _addToExportImport = true;
    private bool _addToDataStore = true;
    private bool _addDataTag = true;

    /// <summary>
    /// The step name is fixed, and assignments to it are ignored.
    /// </summary>
    public override string Name
    {
        get => "Options";
        set
        {
            // read-only
        }
    }

    /// <summary>
    /// Assigned in OnInitializeViewModel; the null-forgiving initializer only covers the time
    /// before that.
    /// </summary>
    public OwnerObservableCollection<SelectTemplate> SelectTemplates { get; private set; } = null!;

    private OwnerObservableCollection<LinkedSelectTemplate>? _linkedSelectTemplates;
    /// <summary>
    /// Built in OnActivate with a blank LinkedSelectTemplate as the first entry; choosing it leaves
    /// SelectTemplate null, so Finish attaches no template reference.
    /// </summary>
    public OwnerObservableCollection<LinkedSelectTemplate>? LinkedSelectTemplates
    {
        get => _linkedSelectTemplates;
        set
        {
            if (_linkedSelectTemplates != value)
            {
                _linkedSelectTemplates = value;
                DirtyNotifyOfPropertyChange();
            }
        }
    }

    private LinkedSelectTemplate? _selectedLinkedSelectTemplate;
    public LinkedSelectTemplate? SelectedLinkedSelectTemplate
    {
        get => _selectedLinkedSelectTemplate;
        set
        {
            if (_selectedLinkedSelectTemplate != value)
            {
                _selectedLinkedSelectTemplate = value;
                DirtyNotifyOfPropertyChange();
                NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
            }
        }
    }

    private bool _isLinkedSelectTemplatesVisible;
    public bool IsLinkedSelectTemplatesVisible
    {
        get => _isLinkedSelectTemplatesVisible;
        set
        {
            if (_isLinkedSelectTemplatesVisible != value)
            {
                _isLinkedSelectTemplatesVisible = value;
                DirtyNotifyOfPropertyChange();
            }
        }
    }

    private OwnerObservableCollection<SelectDataSource>? _linkedDataSources;
    public OwnerObservableCollection<SelectDataSource>? LinkedDataSources
    {
        get => _linkedDataSources;
        set
        {
            if (_linkedDataSources != value)
            {
                _linkedDataSources = value;
                DirtyNotifyOfPropertyChange();
            }
        }
    }

    /// <summary>
    /// Needed when a link attribute is also added to export/import; Finish reads its Name and its
    /// DataSource.Select list to build a sheet for the linked entity.
    /// </summary>
    private SelectDataSource? _selectedLinkedDataSource;
    public SelectDataSource? SelectedLinkedDataSource
    {
        get => _selectedLinkedDataSource;
        set
        {
            if (_selectedLinkedDataSource != value)
            {
                _selectedLinkedDataSource = value;
                DirtyNotifyOfPropertyChange();
                NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
            }
        }
    }

    private bool _isLinkedDataSourcesVisible;
    /// <summary>
    /// Set in OnActivate together with IsLinkedSelectTemplatesVisible; besides controlling
    /// visibility, Finish uses it as the "attribute is a link" flag for export/import fields and
    /// sheets.
    /// </summary>
    public bool IsLinkedDataSourcesVisible
    {
        get => _isLinkedDataSourcesVisible;
        set
        {
            if (_isLinkedDataSourcesVisible != value)
            {
                _isLinkedDataSourcesVisible = value;
                DirtyNotifyOfPropertyChange();
            }
        }
    }

    /// <summary>
    /// Controls more than app data sources: Finish also uses it to add the attribute to report data
    /// sources, workflow data sources, and the data sources of workflow and app portable views.
    /// </summary>
    public bool AddToDataSources
    {
        get => _addToDataSources;
        set
        {
            if (_addToDataSources != value)
            {
                _addToDataSources = value;
                DirtyNotifyOfPropertyChange();
                NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
            }
        }
    }

    public bool AddToExportImport
    {
        get => _addToExportImport;
        set
        {
            if (_addToExportImport != value)
            {
                _addToExportImport = value;
                DirtyNotifyOfPropertyChange();
                NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
            }
        }
    }

    public bool AddToDataStore
    {
        get => _addToDataStore;
        set
        {
            if (_addToDataStore != value)
            {
                _addToDataStore = value;
                DirtyNotifyOfPropertyChange();
                NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
            }
        }
    }
        
    public bool AddDataTag
    {
        get => _addDataTag;
        set
        {
            if (_addDataTag != value)
            {
                _addDataTag = value;
                DirtyNotifyOfPropertyChange();
                NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
            }
        }
    }

    /// <summary>
    /// Blocks moving on only when all three conditions hold. For example, with a link attribute,
    /// AddToExportImport on and no data source chosen, the inner expression is true and the result
    /// is false. Clearing AddToExportImport, or choosing a data source, makes it true.
    /// </summary>
    public bool CanNavigationMoveNext => !(IsLinkedDataSourcesVisible && AddToExportImport && SelectedLinkedDataSource == null);

    /// <summary>
    /// Wraps each local select template of the ancestor app in a row that starts unselected.
    /// ViewModel points at the existing template view model, so Finish edits that template
    /// directly.
    /// </summary>
    protected override void OnInitializeViewModel()
    {
        base.OnInitializeViewModel();
            
        SelectTemplates = new OwnerObservableCollection<SelectTemplate>(GetAncestorViewModel<AppViewModel>().SelectTemplates.Where(st => st.IsLocal).Select(st => new SelectTemplate { Name = st.Name, ViewModel = st })
            .ToArray());
    }

    protected override void OnActivate()
    {
        // First() requires the prompt to hold at least one AddEntityAttributeViewModel; the step
        // re-reads it on every activation, so going back and changing the data type updates what
        // is shown here.
        var vm = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AddEntityAttributeViewModel>().First();
        IsLinkedSelectTemplatesVisible = IsLinkedDataSourcesVisible = vm.SelectedDataType == "Link";
        if (IsLinkedSelectTemplatesVisible)
        {
            // The linked app is looked up by the name chosen on the attribute step, and both
            // linked lists are built from it.
            var app = Shell.ApplicationService.GetAppByName(vm.SelectedLinkedEntityApp);
            // Each entry's Description joins the attribute names of the template's first Select,
            // one per line; First() needs every template in the linked app to have at least one
            // Select.
            LinkedSelectTemplates = 
                new OwnerObservableCollection<LinkedSelectTemplate>(new[]{ new LinkedSelectTemplate() }.Concat(app.SelectTemplates.Select(st => new LinkedSelectTemplate
                {
                    SelectTemplate = st,
                    Description = string.Join(System.Environment.NewLine, st.Select.First().Attributes.Select(a => a.Name))
                })));

            // Only LegacyDataSource entries are offered, each wrapped around its underlying
            // DataSource.
            LinkedDataSources =
                new OwnerObservableCollection<SelectDataSource>(app.DataSources().OfType<LegacyDataSource>()
                    .Select(ds => new SelectDataSource(ds.DataSource())));
        } 

        // The base activation runs after the visibility flags and lists are set.
        base.OnActivate();
    }
        
    bool IFinishNavigation.FinishNavigation() => false;

    bool IFinishNavigation.BeforeFinish() => true;

    void IFinishNavigation.Finish()
    {
        // The using declaration disposes the AppChanging scope when the method returns, so every
        // edit below happens inside it.
        using var flag = new alnevan.resourcebuilder.kBuilder.Services.ApplicationService.AppChanging();
        
        var vm = GetAncestorViewModel<AppViewModel>();
        var attrVm = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AddEntityAttributeViewModel>().First();
        // The composite of the app root name and the entity definition name is the key. It is
        // compared with From.EntityDef on data sources, EntityDefName on tables and EntityDefName
        // on sheets.
        var entityDefName = ObjectNameHelper.CreateCompositeObjectName(Shell.ApplicationService.GetAppRootName(vm.Resource), attrVm.SelectedEntityDef.Name);

        // The same steps repeat over four groups of data sources. Each data source whose From
        // matches the entity gets a Select named from its own alias plus the attribute name. When
        // the attribute is a link and a real linked template was chosen, that Select also gets a
        // template reference.
        if (AddToDataSources)
        {
                
            // Legacy data sources are dynamic wrappers; the editable DataSourceViewModel is read
            // from their "DataSource" property by name.
            foreach (var ds in vm.DataSources.OfType<IDynamicViewModel<LegacyDataSource>>().Select(ds => ds.GetPropertyValue<DataSourceViewModel>("DataSource"))
                         .Where(ds => ds.From.EntityDef == entityDefName))
            {
                var selectVm = new AttributeViewModel(new Select
                {
                    Name = ObjectNameHelper.CreateCompositeObjectName(ds.From.Alias, attrVm.AttributeName)
                });
                ds.Attributes.Add(selectVm);
                // Both checks are needed: the attribute must be a link, and the blank first entry
                // (null SelectTemplate) must not be the selection.
                if (IsLinkedSelectTemplatesVisible)
                {
                    if (SelectedLinkedSelectTemplate?.SelectTemplate != null)
                    {
                        // The reference qualifies the chosen template's name with the linked app
                        // name, not with this app's name.
                        selectVm.SelectTemplate =
                            new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate
                            {
                                Ref = ObjectNameHelper.CreateCompositeObjectName(attrVm.SelectedLinkedEntityApp,
                                    SelectedLinkedSelectTemplate.SelectTemplate.Name)
                            });
                    }
                }
            }
                
            // Flattens the data sources of every legacy report into one sequence before filtering
            // by entity.
            foreach (var ds in vm.Reports.OfType<IDynamicViewModel<LegacyReport>>().Select(lr => lr.GetPropertyValue<ReportViewModel>("Report")).SelectMany(r => r.DataSources)
                         .Where(ds => ds.From.EntityDef == entityDefName))
            {
                var selectVm = new AttributeViewModel(new Select
                {
                    Name = ObjectNameHelper.CreateCompositeObjectName(ds.From.Alias, attrVm.AttributeName)
                });
                ds.Attributes.Add(selectVm);
                if (IsLinkedSelectTemplatesVisible)
                {
                    if (SelectedLinkedSelectTemplate?.SelectTemplate != null)
                    {
                        selectVm.SelectTemplate =
                            new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate
                            {
                                Ref = ObjectNameHelper.CreateCompositeObjectName(attrVm.SelectedLinkedEntityApp,
                                    SelectedLinkedSelectTemplate.SelectTemplate.Name)
                            });
                    }
                }
            }

            // Each workflow's resources hold their own data sources and portable views, and both
            // are checked for the entity.
            foreach (var workflowDef in vm.WorkflowDefs)
            {
                foreach (var ds in workflowDef.WorkflowResources.DataSources.OfType<IDynamicViewModel<LegacyDataSource>>()
                             .Select(ds => ds.GetPropertyValue<DataSourceViewModel>("DataSource"))
                             .Where(ds => ds.From.EntityDef == entityDefName))
                {
                    var selectVm = new AttributeViewModel(new Select
                    {
                        Name = ObjectNameHelper.CreateCompositeObjectName(ds.From.Alias, attrVm.AttributeName)
                    });
                    ds.Attributes.Add(selectVm);
                    if (IsLinkedSelectTemplatesVisible)
                    {
                        if (SelectedLinkedSelectTemplate?.SelectTemplate != null)
                        {
                            selectVm.SelectTemplate =
                                new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate
                                {
                                    Ref = ObjectNameHelper.CreateCompositeObjectName(attrVm.SelectedLinkedEntityApp,
                                        SelectedLinkedSelectTemplate.SelectTemplate.Name)
                                });
                        }
                    }
                }
                
                // Data sources inside the workflow's portable views, flattened across all views.
                foreach (var ds in workflowDef.WorkflowResources.PortableViews.SelectMany(pv => pv.DataSources)
                             .Where(ds => ds.From.EntityDef == entityDefName))
                {
                    var selectVm = new AttributeViewModel(new Select
                    {
                        Name = ObjectNameHelper.CreateCompositeObjectName(ds.From.Alias, attrVm.AttributeName)
                    });
                    ds.Attributes.Add(selectVm);
                    if (IsLinkedSelectTemplatesVisible)
                    {
                        if (SelectedLinkedSelectTemplate?.SelectTemplate != null)
                        {
                            selectVm.SelectTemplate =
                                new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate
                                {
                                    Ref = ObjectNameHelper.CreateCompositeObjectName(attrVm.SelectedLinkedEntityApp,
                                        SelectedLinkedSelectTemplate.SelectTemplate.Name)
                                });
                        }
                    }
                }
            }
            
            // App-level portable views, handled apart from the workflow-level ones above.
            foreach (var ds in vm.PortableViews.SelectMany(pv => pv.DataSources)
                         .Where(ds => ds.From.EntityDef == entityDefName))
            {
                var selectVm = new AttributeViewModel(new Select
                {
                    Name = ObjectNameHelper.CreateCompositeObjectName(ds.From.Alias, attrVm.AttributeName)
                });
                ds.Attributes.Add(selectVm);
                if (IsLinkedSelectTemplatesVisible)
                {
                    if (SelectedLinkedSelectTemplate?.SelectTemplate != null)
                    {
                        selectVm.SelectTemplate =
                            new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate
                            {
                                Ref = ObjectNameHelper.CreateCompositeObjectName(attrVm.SelectedLinkedEntityApp,
                                    SelectedLinkedSelectTemplate.SelectTemplate.Name)
                            });
                    }
                }
            }
        }

        if (AddDataTag)
        {
            // The names use the bare entity name, not the composite. For entity Order and
            // attribute Status this gives Name "Order_Status", CultureLabelKey "Order_StatusLabel"
            // and Label "[Order_StatusLabel]".
            var dataTag = $"{attrVm.SelectedEntityDef.Name}_{attrVm.AttributeName}Label";
            vm.DataTags.Add(new DataTagViewModel(new DataTag
            {
                Name = $"{attrVm.SelectedEntityDef.Name}_{attrVm.AttributeName}",
                Label = $"[{dataTag}]",
                CultureLabelKey = dataTag
            }));
        }

        if (AddToDataStore)
        {
            // Each table whose EntityDefName matches gets one new column; if no table matches,
            // nothing is added.
            foreach (var t in vm.DataStore.Tables.GetChildren<TableViewModel>().Where(t => t.EntityDefName == entityDefName))
            {
                t.Columns.Add(new ColumnViewModel(new Column
                {
                    AttributeName = attrVm.AttributeName
                }));
            }
        }

        if (AddToExportImport)
        {
            // Configurations without an ExportImportConfiguration are skipped; each document
            // sheets group is handled on its own.
            foreach (var documentSheetsVm in vm.AppConfigurations.Where(ac => ac.ExportImportConfiguration != null).SelectMany(ac => ac.ExportImportConfiguration.DocumentSheets))
            {
                foreach (var sheetVm in documentSheetsVm.Sheets.Where(s => s.EntityDefName == entityDefName))
                {
                    // IsLink repeats whether the attribute is a link, so a link field is marked as
                    // such on every matching sheet.
                    sheetVm.Fields.Add(new FieldViewModel(new Field
                    {
                        Attribute = attrVm.AttributeName,
                        IsLink = IsLinkedDataSourcesVisible
                    }));
                }

                // For a link attribute, each document sheets group must have a sheet for the
                // linked entity. One is created only when none exists, so a group that already has
                // it keeps its current fields.
                if (IsLinkedDataSourcesVisible)
                {
                    var linkedEntityDefName = ObjectNameHelper.CreateCompositeObjectName(attrVm.SelectedLinkedEntityApp, attrVm.SelectedLinkedEntityDef);
                    if (!documentSheetsVm.Sheets.Any(s =>
                            s.EntityDefName == linkedEntityDefName))
                    {
                        Shell.ApplicationService.GetAppByName(attrVm.SelectedLinkedEntityApp);
                        // SelectedLinkedDataSource is dereferenced here; CanNavigationMoveNext is
                        // false in exactly this case while it is null. The sheet's data source
                        // name is qualified with the linked app name.
                        var newSheetVm = new SheetViewModel(new Sheet
                        {
                            DataSource = ObjectNameHelper.CreateCompositeObjectName(attrVm.SelectedLinkedEntityApp, SelectedLinkedDataSource.Name),
                            EntityDefName = linkedEntityDefName
                        });
                        
                        documentSheetsVm.Sheets.Add(newSheetVm);
                        // The new sheet gets one field per select of the chosen data source, with
                        // each name dequalified if necessary.
                        foreach (var select in SelectedLinkedDataSource.DataSource.Select)
                        {
                            newSheetVm.Fields.Add(new FieldViewModel(new Field
                            {
                                Attribute = ObjectNameHelper.DequalifyIfNecessary(select.Name)
                            }));
                        }
                    }
                }
            }
        }
        
        // Each template the user ticked receives its own new AttributeViewModel, so no two
        // templates share an instance.
        foreach (var st in SelectTemplates.Where(x => x.Selected))
        {
            var attrVmCopy = new AttributeViewModel(new Select
            {
                Name = attrVm.AttributeName
            });

            // The attribute with an empty name serves as the container for added attributes; if
            // the template has none, one is created with Select(string.Empty, 1) and appended
            // first.
            var selectSubAttrVm = st.ViewModel.Attributes.FirstOrDefault(a => a.Name == string.Empty);
            if (selectSubAttrVm == null)
            {
                selectSubAttrVm = new AttributeViewModel(new Select(string.Empty, 1));
                st.ViewModel.Attributes.Add(selectSubAttrVm);
            }
            
            selectSubAttrVm.Attributes.Add(attrVmCopy);
            // The template reference follows the same rule as in the data source loops: a link
            // attribute and a non-blank linked template.
            if (IsLinkedSelectTemplatesVisible)
            {
                if (SelectedLinkedSelectTemplate?.SelectTemplate != null)
                {
                    attrVmCopy.SelectTemplate =
                        new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate
                        {
                            Ref = ObjectNameHelper.CreateCompositeObjectName(attrVm.SelectedLinkedEntityApp,
                                SelectedLinkedSelectTemplate.SelectTemplate.Name)
                        });
                }
            }
        }
    }

    /// <summary>
    /// Wraps a legacy data source's underlying DataSource for the linked data source list; Name
    /// forwards the wrapped name and is used when building the new sheet's DataSource reference.
    /// </summary>
    public sealed class SelectDataSource : PropertyChangedBase
    {
        public alnevan.galnelio.data.DataSource DataSource { get; }
        public string Name => DataSource.Name;

        public SelectDataSource(alnevan.galnelio.data.DataSource dataSource)
        {
            DataSource = dataSource;
        }    
    } 
    
    /// <summary>
    /// Row for one local select template; Selected is a plain auto-property with no change
    /// notification, and Finish reads it to pick which templates get the attribute.
    /// </summary>
    public sealed class SelectTemplate : PropertyChangedBase
    {
        public string Name { get; set; }
        public SelectTemplateViewModel ViewModel { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// Entry in the linked template list; an entry with a null SelectTemplate is the blank choice,
    /// and Description holds the attribute names built in OnActivate.
    /// </summary>
    public sealed class LinkedSelectTemplate : PropertyChangedBase
    {
        public alnevan.galnelio.data.SelectTemplate SelectTemplate { get; set; }
        public string Description { get; set; }
    }
}
