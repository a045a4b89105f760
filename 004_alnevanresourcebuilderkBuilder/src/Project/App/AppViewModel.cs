/*
 * Wraps an App resource as an editor view model. Most editable properties read and write straight
 * through to the underlying Resource, and each setter that changes a value reports it with
 * DirtyNotifyOfPropertyChange so the item counts as modified. View-only state such as
 * IsXmlModified, IsApplyEnabled and ErrorText uses plain NotifyOfPropertyChange instead, so it
 * never dirties the app. Path and DevGroup live in fields, and changing either rebuilds the file
 * watcher through CreateWatcher. The list properties at the end build sorted, de-duplicated name
 * lists from ApplicationService queries for editors to pick from, recomputed on every read.
 */
using Gemini.Framework;
using alnevan.galnelio;
using alnevan.galnelio.culture;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.feature;
using alnevan.galnelio.hub.definition.feed;
using alnevan.localization;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AutoSequence;
using alnevan.resourcebuilder.kBuilder.Project.App.Culture;
using alnevan.resourcebuilder.kBuilder.Project.App.DataStore;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityView;
using alnevan.resourcebuilder.kBuilder.Project.App.Event;
using alnevan.resourcebuilder.kBuilder.Project.App.Group;
using alnevan.resourcebuilder.kBuilder.Project.App.InflowDef;
using alnevan.resourcebuilder.kBuilder.Project.App.LookupList;
using alnevan.resourcebuilder.kBuilder.Project.App.Media;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.OutflowDef;
using alnevan.resourcebuilder.kBuilder.Project.App.PortableView;
using alnevan.resourcebuilder.kBuilder.Project.App.Reference;
using alnevan.resourcebuilder.kBuilder.Project.App.Role;
using alnevan.resourcebuilder.kBuilder.Project.App.Script;
using alnevan.resourcebuilder.kBuilder.Project.App.SelectTemplate;
using alnevan.resourcebuilder.kBuilder.Project.App.Trigger;
using alnevan.resourcebuilder.kBuilder.Project.App.View;
using alnevan.resourcebuilder.kBuilder.Project.App.EntitySet;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;
using alnevan.galnelio.app.launch;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    using Caliburn.Micro;
    using alnevan.galnelio.app;
    using alnevan.galnelio.app.setting;
    using alnevan.galnelio.datasource;
    using alnevan.galnelio.reporting;
    using alnevan.galnelio.ui;
    using alnevan.galnelio.utility;
    using alnevan.resourcebuilder.kBuilder.Project.App.Action;
    using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration.DataTag;
    using alnevan.resourcebuilder.kBuilder.Project.App.AppGroup;
    using alnevan.resourcebuilder.kBuilder.Project.App.AttributeGroup;
    using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
    using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;
    using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
    using alnevan.resourcebuilder.kBuilder.Project.App.EntityTransform;
    using alnevan.resourcebuilder.kBuilder.Project.App.HubDef;
    using alnevan.resourcebuilder.kBuilder.Project.App.Image;
    using alnevan.resourcebuilder.kBuilder.Properties;
    using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
    using static alnevan.resourcebuilder.kBuilder.Services.WorkspaceService;
    using alnevan.resourcebuilder.kBuilder.Shell;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;

    [LocalizedDisplayName(typeof(AppViewModel))]
    public partial class AppViewModel : DynamicViewModel<App>, IAppViewModel, IAppResourcesViewModel, IHandle<XmlEditorSelectLineEventMessage>
    {
        private IXmlView _xmlView;
        private CancellationTokenSource _buildXmlCancellationTokenSource;
        private CancellationTokenSource _buildAppCancellationTokenSource;
        private bool _isPopulating;
        private bool _populate;
        private bool _isIniting;
        private FileSystemWatcher _watcher;
        private string _path;
        private string _devGroup;
        private bool _isXmlModified;
        private string _errorText;

        /// <summary>
        /// Setting a different path stores it first, so CreateWatcher already sees the new value,
        /// and then reports the change as dirty. Assigning the same string again does nothing, so
        /// no watcher is rebuilt.
        /// </summary>
        [Browsable(false)]
        public string Path
        {
            get { return _path; }
            set
            {
                if (_path != value)
                {
                    _path = value;
                    CreateWatcher();
                    DirtyNotifyOfPropertyChange(nameof(Path));
                }
            }
        }

        /// <summary>
        /// A new group also rewrites TreeDescription: Name "Sales" with DevGroup "dev1" gives
        /// "Sales (dev1)". The watcher is rebuilt and the change marked dirty. Refresh comes last
        /// so values derived from DevGroup, such as StatusIconSource, can be re-read.
        /// </summary>
        [Browsable(false)]
        public string DevGroup
        {
            get { return _devGroup; }
            set
            {
                if (_devGroup != value)
                {
                    _devGroup = value;

                    TreeDescription = $"{Name} ({value})";
                    CreateWatcher();
                    DirtyNotifyOfPropertyChange(nameof(DevGroup));
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Only the class itself assigns this. StatusIconSource treats a null definition as
        /// modified and shows the red icon.
        /// </summary>
        [Browsable(false)]
        public WorkspaceDefinition WorkspaceDefinition { get; private set; }

        /// <summary>
        /// Computed on every read from the current Resource. The list properties below use the same
        /// helper to prefix names with their owning app's root name.
        /// </summary>
        [Browsable(false)]
        public string RootName
        {
            get { return ApplicationService.GetAppRootName(Resource); }
        }

        /// <summary>
        /// True as soon as Features holds at least one child whose view model wraps a Hub feature.
        /// Any stops at the first match, and nothing is cached.
        /// </summary>
        [Browsable(false)]
        public bool IsHub
        {
            get { return Features.GetChildren<IResourceViewModel<alnevan.galnelio.feature.Hub>>().Any(); }
        }

        /// <summary>
        /// Uses NotifyOfPropertyChange rather than the dirty variant, so flagging the XML as edited
        /// does not by itself mark the app as changed.
        /// </summary>
        [Browsable(false)]
        public bool IsXmlModified
        {
            get { return _isXmlModified; }
            set
            {
                if (_isXmlModified != value)
                {
                    _isXmlModified = value;
                    NotifyOfPropertyChange(nameof(IsXmlModified));
                }
            }
        }

        /// <summary>
        /// Like IsXmlModified, toggling this only notifies bindings and does not dirty the app.
        /// </summary>
        [Browsable(false)]
        public bool IsApplyEnabled
        {
            get { return _isApplyEnabled; }
            set
            {
                if (_isApplyEnabled != value)
                {
                    _isApplyEnabled = value;
                    NotifyOfPropertyChange(nameof(IsApplyEnabled));
                }
            }
        }

        /// <summary>
        /// Passes straight through to the base. The Name setter keeps it in step by assigning the
        /// new name here.
        /// </summary>
        public override string DisplayName
        {
            get { return base.DisplayName; }
            set { base.DisplayName = value; }
        }

        /// <summary>
        /// The collection properties below have private setters, so only this class can replace a
        /// whole collection. Callers change their contents instead.
        /// </summary>
        public CollectionViewModel<ReferenceViewModel> References { get; private set; }

        public CollectionViewModel<AppGroupViewModel> AppGroups { get; private set; }

        /// <summary>
        /// Not stored in a property. Each read asks GetCollectionDerived for the collection
        /// registered under the key "EntityDefs".
        /// </summary>
        public ICollectionDerivedViewModel<EntityDefViewModel> EntityDefs => GetCollectionDerived<EntityDefViewModel>(nameof(EntityDefs));

        public CollectionViewModel<ScriptViewModel> Scripts { get; private set; }

        public CollectionViewModel<CultureViewModel> Cultures { get; private set; }

        public CollectionViewModel<IResourceViewModel<alnevan.galnelio.app.deployment.AppDeployment>> Deployments { get; private set; }

        public CollectionViewModel<IResourceViewModel<alnevan.galnelio.app.documenttask.DocumentTask>> DocumentTasks { get; private set; }

        public CollectionViewModel<Label.LabelViewModel> Labels { get; private set; }

        public CollectionViewModel<ViewViewModel> Views { get; private set; }

        /// <summary>
        /// Looked up on each read through GetCollection, keyed by the property name, like
        /// EntityDefs.
        /// </summary>
        public ICollectionViewModel<IResourceViewModel<DataSourceBase>> DataSources => GetCollection<IResourceViewModel<DataSourceBase>>(nameof(DataSources));

        public CollectionViewModel<GroupViewModel> Groups { get; private set; }

        public CollectionViewModel<RoleViewModel> Roles { get; private set; }

        public CollectionViewModel<OperationViewModel> Operations { get; private set; }

        public CollectionViewModel<EntityActionViewModel> EntityActions { get; private set; }

        public CollectionViewModel<EntityActionListViewModel> EntityActionLists { get; private set; }

        public CollectionViewModel<IResourceViewModel<EntityFlow>> EntityFlows { get; private set; }

        public CollectionViewModel<EntityViewViewModel> EntityViews { get; private set; }

        public CollectionViewModel<EventViewModel> Events { get; private set; }

        public CollectionViewModel<MenuViewModel> Menus { get; private set; }

        public CollectionViewModel<DataTagViewModel> DataTags { get; private set; }

        public ICollectionViewModel<IResourceViewModel<ReportBase>> Reports { get; private set; }

        public CollectionViewModel<SelectTemplateViewModel> SelectTemplates { get; private set; }

        public CollectionViewModel<EntityTransformViewModel> EntityTransforms { get; private set; }

        public CollectionViewModel<WorkflowDefViewModel> WorkflowDefs { get; private set; }

        public CollectionViewModel<ActionViewModel> Actions { get; private set; }

        public CollectionViewModel<ImageViewModel> Images { get; private set; }

        public CollectionViewModel<EntitySetViewModel> EntitySets { get; private set; }

        public CollectionViewModel<LookupListViewModel> LookupLists { get; private set; }

        public CollectionViewModel<AppConfigurationViewModel> AppConfigurations { get; private set; }

        public DataStoreViewModel DataStore { get; private set; }

        public CollectionViewModel<HubDefViewModel> HubDefs { get; private set; }

        public CollectionViewModel<PortableViewViewModel> PortableViews { get; private set; }

        public CollectionViewModel<IResourceViewModel<Feature>> Features { get; private set; }

        public CollectionViewModel<InflowDefViewModel> InflowDefs { get; private set; }

        public CollectionViewModel<OutflowDefViewModel> OutflowDefs { get; private set; }

        public CollectionViewModel<AttributeGroup.AttributeGroupViewModel> AttributeGroups { get; private set; }

        public CollectionViewModel<IResourceViewModel<AppSetting>> Settings { get; private set; }

        public CollectionViewModel<TriggerViewModel> Triggers { get; private set; }

        public CollectionViewModel<AutoSequenceViewModel> AutoSequences { get; private set; }

        public CollectionViewModel<IResourceViewModel<FeedDef>> Feeds { get; private set; }

        public IResourceViewModel<Launch> Launch { get; private set; }

        public MediaViewModel Media { get; private set; }

        public IResourceViewModel<alnevan.galnelio.app.snapshot.Snapshot> Snapshot { get; private set; }


        /// <summary>
        /// Returns null, so no status icon, when DevGroup is null or empty. Red means the app is
        /// dirty, has no workspace definition, or the workspace service reports user changes. Green
        /// means none of those hold. The null check comes before HasUserModified, so that call
        /// never receives a null workspace.
        /// </summary>
        public override Uri StatusIconSource
        {
            get
            {
                if (string.IsNullOrEmpty(DevGroup))
                    return null;

                var workspace = this.WorkspaceDefinition;
                if (IsDirty || workspace == null || ApplicationService.WorkspaceService.HasUserModified(workspace))
                    return ImageSourceHelper.GetResource("Checkmark_red.png");
                else
                    return ImageSourceHelper.GetResource("Checkmark_green.png");
            }
        }

        /// <summary>
        /// A fixed icon that does not depend on any state.
        /// </summary>
        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Application.png"); }
        }

        /// <summary>
        /// Constant true: every instance reports itself as app resources.
        /// </summary>
        [Browsable(false)]
        public bool IsAppResources
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the same App resource, typed as a ResourceContainer, so no separate object is
        /// created.
        /// </summary>
        public ResourceContainer ResourceContainer
        {
            get => Resource;
        }

        /// <summary>
        /// An invalid name throws before anything is changed. After the change, Resource already
        /// holds the new name while _currentName still holds the old one, and AppNameChanged
        /// receives both. _currentName must be updated only after that call, or the old name would
        /// be lost. DisplayName is then aligned with the new name.
        /// </summary>
        [LocalizedDisplayName(typeof(AppViewModel), "Name")]
        [LocalizedDescription(typeof(AppViewModel), "Name")]
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    if (!ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Application Name");
                    }
                    Resource.Name = value;
                    ApplicationService.AppNameChanged(this, _currentName);
                    _currentName = value;
                    DisplayName = value;

                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Like the other Resource-backed properties, the setter compares with the stored value
        /// first, so re-assigning the same value neither writes nor dirties the app.
        /// </summary>
        [LocalizedDisplayName(typeof(AppViewModel), "IsConfigurable")]
        [LocalizedDescription(typeof(AppViewModel), "IsConfigurable")]
        public bool IsConfigurable
        {
            get { return Resource.IsConfigurable; }
            set
            {
                if (Resource.IsConfigurable != value)
                {
                    Resource.IsConfigurable = value;
                    DirtyNotifyOfPropertyChange(nameof(IsConfigurable));
                }
            }
        }

        [LocalizedDisplayName(typeof(AppViewModel), "IsShareable")]
        [LocalizedDescription(typeof(AppViewModel), "IsShareable")]
        public bool IsShareable
        {
            get { return Resource.IsShareable; }
            set
            {
                if (Resource.IsShareable != value)
                {
                    Resource.IsShareable = value;
                    DirtyNotifyOfPropertyChange(nameof(IsShareable));
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid, but still written through to Resource and marked dirty
        /// when changed.
        /// </summary>
        [Browsable(false)]
        [LocalizedDisplayName(typeof(AppViewModel), "Version")]
        [LocalizedDescription(typeof(AppViewModel), "Version")]
        public long Version
        {
            get { return Resource.Version; }
            set
            {
                if (Resource.Version != value)
                {
                    Resource.Version = value;
                    DirtyNotifyOfPropertyChange(nameof(Version));
                }
            }
        }

        /// <summary>
        /// Changes to the app scope are kept on the Resource, and an equal value is ignored.
        /// </summary>
        [LocalizedDisplayName(typeof(AppViewModel), "AppScope")]
        [LocalizedDescription(typeof(AppViewModel), "AppScope")]
        public AppScope AppScope
        {
            get { return Resource.AppScope; }
            set
            {
                if (Resource.AppScope != value)
                {
                    Resource.AppScope = value;
                    DirtyNotifyOfPropertyChange(nameof(AppScope));
                }
            }
        }

        /// <summary>
        /// The permission mode follows the same compare, write and dirty-notify pattern as
        /// AppScope.
        /// </summary>
        [LocalizedDisplayName(typeof(AppViewModel), "PermissionMode")]
        [LocalizedDescription(typeof(AppViewModel), "PermissionMode")]
        public AppPermissionMode PermissionMode
        {
            get { return Resource.PermissionMode; }
            set
            {
                if (Resource.PermissionMode != value)
                {
                    Resource.PermissionMode = value;
                    DirtyNotifyOfPropertyChange(nameof(PermissionMode));
                }
            }
        }

        /// <summary>
        /// Stored on Resource.Cultures rather than on Resource itself, so reading or writing it
        /// needs a non-null Cultures. LabelList reads this value to merge imported labels.
        /// </summary>
        [Browsable(false)]
        [LocalizedDisplayName(typeof(AppViewModel), "ImportCultures")]
        [LocalizedDescription(typeof(AppViewModel), "ImportCultures")]
        public string ImportCultures
        {
            get { return Resource.Cultures.ImportCultures; }
            set
            {
                if (Resource.Cultures.ImportCultures != value)
                {
                    Resource.Cultures.ImportCultures = value;
                    DirtyNotifyOfPropertyChange(nameof(ImportCultures));
                }
            }
        }

        /// <summary>
        /// Backed by Resource.Extends and hidden from the grid. It is written and dirty-notified
        /// only when it differs.
        /// </summary>
        [Browsable(false)]
        [LocalizedDisplayName(typeof(AppViewModel), "Extends")]
        [LocalizedDescription(typeof(AppViewModel), "Extends")]
        public string Extends
        {
            get { return Resource.Extends; }
            set
            {
                if (Resource.Extends != value)
                {
                    Resource.Extends = value;
                    DirtyNotifyOfPropertyChange(nameof(Extends));
                }
            }
        }

        /// <summary>
        /// Display-only error text, so setting it notifies bindings without marking the app dirty.
        /// </summary>
        [Browsable(false)]
        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                if (_errorText != value)
                {
                    _errorText = value;
                    NotifyOfPropertyChange(nameof(ErrorText));
                }
            }
        }

        /// <summary>
        /// Fixed at false for this view model.
        /// </summary>
        public override bool CanOpen => false;
        /// <summary>
        /// Gathers app groups from this app and every app returned by GetAllResourcesForApp. Each
        /// name is prefixed with its owner's root name through CreateCompositeObjectName, and
        /// duplicates are dropped before sorting with the default string comparer.
        /// </summary>
        public IEnumerable<string> AppGroupList
        {
            get => ApplicationService.GetAllResourcesForApp(App.Resource, a => a.AppGroups).Select(ed => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(ed.App), ed.Resource.Name)).Distinct().OrderBy(s => s);
        }

        /// <summary>
        /// A new list on each read with two fixed entries, each pairing a short host name with a
        /// dotted identifier.
        /// </summary>
        public IEnumerable<CheckComboBoxListEditorViewModel<string>.DisplayValue<string>> AppHostsList
        {
            get => new List<CheckComboBoxListEditorViewModel<string>.DisplayValue<string>>()
            {
                new CheckComboBoxListEditorViewModel<string>.DisplayValue<string>("Desktop", "Alnevan.Desktop"),
                new CheckComboBoxListEditorViewModel<string>.DisplayValue<string>("Mobile", "Alnevan.Mobile"),
            };
        }

        /// <summary>
        /// Uses GetResourcesForApp rather than GetAllResourcesForApp, and returns plain resource
        /// names with no app-root prefix.
        /// </summary>
        public IEnumerable<string> DataTagList
        {
            get => ApplicationService.GetResourcesForApp(App.Resource, a => a.DataTags).Select(ed => ed.Resource.Name).Distinct().OrderBy(s => s);
        }
        public IEnumerable<string> ImageList
        {
            get => ApplicationService.GetAllResourcesForApp(App.Resource, a => a.Images).Select(i => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(i.App), i.Resource.Name)).Distinct().OrderBy(s => s);
        }

        /// <summary>
        /// Takes label keys from the culture whose code equals DefaultCultureCode and unions them
        /// with keys of imported culture labels. If no culture matches, the null-conditional and ??
        /// yield an empty set rather than throwing. Example: default labels "Title" and "Save" plus
        /// imported "Save" and "Cancel" give "Cancel", "Save", "Title".
        /// </summary>
        public IEnumerable<string> LabelList
        {
            get
            {
                var importedCultures = ApplicationService.GetImportedCultureLabels(ImportCultures, DefaultCultureCode);
                return ApplicationService.GetResourcesForApp(Resource, a => a.Cultures.Cultures.FirstOrDefault(c => c.Code == DefaultCultureCode)?.Labels.Values ?? Enumerable.Empty<alnevan.galnelio.culture.Label>()).Select(l => l.Resource.Key)
                    .Union(importedCultures.Select(l => l.Key)).Distinct().OrderBy(s => s);
            }
        }

        /// <summary>
        /// Composite container names are built and sorted like AppGroupList, then wrapped so each
        /// entry uses the same string for both of its values.
        /// </summary>
        public IEnumerable<CheckComboBoxListEditorViewModel<string>.DisplayValue<string>> ContainersList
        {
            get => ApplicationService.GetAllResourcesForApp(App.Resource, a => a.Launch.Containers()).Select(d => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(d.App), d.Resource.Name())).Distinct().OrderBy(s => s).
                Select(s => new CheckComboBoxListEditorViewModel<string>.DisplayValue<string>(s, s));
        }

        /// <summary>
        /// OfType keeps only LegacyDataSource entries from each app's data sources and skips every
        /// other kind before the composite names are built.
        /// </summary>
        public IEnumerable<string> LegacyDataSourceList
        {
            get => ApplicationService.GetAllResourcesForApp(App.Resource, a => a.DataSources().OfType<alnevan.galnelio.datasource.LegacyDataSource>()).Select(d => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(d.App), d.Resource.Name())).Distinct().OrderBy(s => s);
        }

        /// <summary>
        /// Builds view names across the related apps in the same way as AppGroupList: a root-name
        /// prefix, de-duplicated and sorted.
        /// </summary>
        public IEnumerable<string> ViewList
        {
            get => ApplicationService.GetAllResourcesForApp(App.Resource, a => a.Views).Select(d => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(d.App), d.Resource.Name)).Distinct().OrderBy(s => s);
        }
    }
}
