/*
 * Exposes an app resource to the editor: Label and Description write through to the underlying
 * resource, and a set of read-only properties build sorted name lists from ApplicationService
 * queries. The setters only change the resource and call DirtyNotifyOfPropertyChange when the new
 * value differs. Each list property is evaluated lazily, so every enumeration re-runs its query
 * against the current state. Lists built with GetAllResourcesForApp hold composite names made from
 * each item's app root name and resource name, while the others hold plain resource names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.appresource;
using alnevan.galnelio.reporting;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    public partial class AppViewModel : DynamicViewModel<alnevan.galnelio.app.App>,
        IAppViewModel,
        IAppResourcesViewModel,
        IHandle<EnvironmentChangedEventMessage>
    {
        [BrowsableAttribute(false)]
        [LocalizedDisplayName(typeof(AppViewModel), "Label")]
        [LocalizedDescription(typeof(AppViewModel), "Label")]
        public String Label
        {
            get { return Resource.Label; }
            set
            {
                // Ordinal string inequality skips the write and the dirty notification when the
                // same text is assigned again, so rebinding an unchanged value does not mark the
                // app modified.
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange("Label");
                }
            }
        }

        [BrowsableAttribute(false)]
        [LocalizedDisplayName(typeof(AppViewModel), "Description")]
        [LocalizedDescription(typeof(AppViewModel), "Description")]
        public String Description
        {
            get { return Resource.Description; }
            set
            {
                if (Resource.Description != value)
                {
                    Resource.Description = value;
                    DirtyNotifyOfPropertyChange("Description");
                }
            }
        }

        public IEnumerable<string> AppEntityDefList
        {
            get
            {
                // When the app extends another, the filter below uses the extended app's name
                // instead. For example, app "B" with Extends "A" lists only entity defs whose app
                // root name is "A", each named from "A" and the def name.
                var appName = App.Name;
                if (!string.IsNullOrWhiteSpace(App.Extends))
                {
                    appName = App.Extends;
                }

                // Distinct drops repeated composite names before sorting with the default string
                // comparer.
                return ApplicationService.GetAllResourcesForApp(App.Resource, a => a.EntityDefs).Where(ed => ApplicationService.GetAppRootName(ed.App) == appName).Select(ed => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(ed.App), ed.Resource.Name))
                    .Distinct().OrderBy(s => s);
            }
        }

        public IEnumerable<string> AppReportList => ApplicationService.GetResourcesForApp(App.Resource, a => a.Reports()).Select(s => s.Resource.Name()).Distinct().OrderBy(s => s);
        public IEnumerable<string> AttributeGroupList => ApplicationService.GetResourcesForApp(App.Resource, a => a.AttributeGroups).Select(ed => ed.Resource.Name()).Distinct().OrderBy(s => s);
        public IEnumerable<string> EntityDefList => ApplicationService.GetAllResourcesForApp(App.Resource, a => a.EntityDefs).Select(ed => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(ed.App), ed.Resource.Name)).Distinct().OrderBy(s => s);
        public IEnumerable<string> EntitySetList => ApplicationService.GetResourcesForApp(App.Resource, a => a.EntitySets).Select(ed => ed.Resource.Name).Distinct().OrderBy(s => s);

        /// <summary>
        /// The Where runs before SelectMany, which is why the null-forgiving operator holds. Every
        /// sheet name is prefixed with this app's root name, whichever configuration it comes from.
        /// </summary>
        public IEnumerable<string> DocumentSheetList => AppConfigurations.Where(ac => ac.ExportImportConfiguration != null).SelectMany(ac => ac.ExportImportConfiguration!.DocumentSheets.Select(ds => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(App.Resource), ds.Name)))
            .Distinct().OrderBy(s => s);

        public IEnumerable<string> HubDefList =>
            ApplicationService.GetAllResourcesForApp(App.Resource, a => a.HubDefs).Select(ed => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(ed.App), ed.Resource.Name())).Distinct()
                .OrderBy(s => s);

        /// <summary>
        /// Unlike HubDefList, names here are plain and come from GetResourcesForApp rather than
        /// GetAllResourcesForApp.
        /// </summary>
        public IEnumerable<string> HubDefListWithoutReferences =>
            ApplicationService.GetResourcesForApp(App.Resource, a => a.HubDefs).Select(hd => hd.Resource.Name()).Distinct().OrderBy(s => s);

        public IEnumerable<string> LookupListList =>
            ApplicationService.GetAllResourcesForApp(App.Resource, a => a.LookupLists).Select(l => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(l.App), l.Resource.Name)).Distinct()
                .OrderBy(s => s);
        public IEnumerable<string> OperationList => ApplicationService.GetAllResourcesForApp(App.Resource, a => a.Operations).Select(o => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(o.App), o.Resource.Name)).Distinct()
            .OrderBy(s => s);
        public IEnumerable<string> ReportList => ApplicationService.GetAllResourcesForApp(App.Resource, a => a.Reports()).Select(s => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(s.App), s.Resource.Name())).Distinct().OrderBy(s => s);

        public IEnumerable<string> ScriptList =>
            ApplicationService.GetAllResourcesForApp(App.Resource, a => a.Scripts).Select(s => ObjectNameHelper.CreateCompositeObjectName(ApplicationService.GetAppRootName(s.App), s.Resource.Name)).Distinct().OrderBy(s => s);

        /// <summary>
        /// Keeps referenced apps that are neither named like this app nor extend another app. There
        /// is no Distinct, so repeated references appear repeatedly.
        /// </summary>
        public IEnumerable<string> AppList => ApplicationService.GetReferencedAppsForApp(Resource).Where(a => a.Name != Name && String.IsNullOrEmpty(a.Extends)).Select(a => a.Name).OrderBy(s => s);

        /// <summary>
        /// An app that extends another gets exactly AppList, without itself. Otherwise the name
        /// filter first removes this app, and Concat adds its Resource back once, so its name
        /// appears a single time in the sorted result.
        /// </summary>
        public IEnumerable<string> AppListIncludingSelf => !string.IsNullOrEmpty(Extends) ? AppList : ApplicationService.GetReferencedAppsForApp(Resource).Where(a => a.Name != Name && String.IsNullOrEmpty(a.Extends)).Concat([Resource])
            .Select(a => a.Name)
            .OrderBy(s => s);

        private string _currentName = string.Empty;

        /// <summary>
        /// Initialised to an empty collection and only assignable inside the class, so callers can
        /// enumerate it without a null check.
        /// </summary>
        [BrowsableAttribute(false)]
        public OwnerObservableCollection<TreeItemMenuViewModel> MenuItems { get; private set; } = new OwnerObservableCollection<TreeItemMenuViewModel>();

        /// <summary>
        /// The base constructor receives the app first; Init then runs with it and false.
        /// </summary>
        public AppViewModel(alnevan.galnelio.app.App app) : base(app)
        {
            Init(app, false);
        }

        private int _openLineNumber = -1;
        private bool _isApplyEnabled = true;
    }
}
