/*
 * Declares the view of an app's resources: twelve read-only collections, one for each resource
 * kind, plus two string lists of script and report names.
 */
using System.Collections.Generic;
using alnevan.galnelio.datasource;
using alnevan.galnelio.reporting;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityTransform;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityView;
using alnevan.resourcebuilder.kBuilder.Project.App.Event;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.PortableView;
using alnevan.resourcebuilder.kBuilder.Project.App.Script;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
using alnevan.resourcebuilder.kBuilder.Project.App.View;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// The resource collections of an app (or of a workflow's own resources), and the names of its
    /// scripts and reports.
    /// </summary>
    public interface IAppResourcesViewModel : IViewModel
    {
        CollectionViewModel<ActionViewModel> Actions { get; }

        /// <summary>
        /// Data sources and reports are typed as ICollectionViewModel of IResourceViewModel over
        /// their base types, DataSourceBase and ReportBase, so one collection can hold view models
        /// of any derived resource type. The other ten collections are concrete CollectionViewModel
        /// types of one view model each.
        /// </summary>
        ICollectionViewModel<IResourceViewModel<DataSourceBase>> DataSources { get; }

        CollectionViewModel<EntityActionListViewModel> EntityActionLists { get; }

        CollectionViewModel<EntityActionViewModel> EntityActions { get; }

        CollectionViewModel<EntityTransformViewModel> EntityTransforms { get; }

        CollectionViewModel<EntityViewViewModel> EntityViews { get; }

        CollectionViewModel<EventViewModel> Events { get; }

        CollectionViewModel<MenuViewModel> Menus { get; }

        CollectionViewModel<PortableViewViewModel> PortableViews { get; }

        ICollectionViewModel<IResourceViewModel<ReportBase>> Reports { get; }

        CollectionViewModel<ScriptViewModel> Scripts { get; }

        CollectionViewModel<ViewViewModel> Views { get; }

        /// <summary>
        /// ScriptList and ReportList give only names, as strings. The interface itself does not tie
        /// them to the Scripts and Reports collections.
        /// </summary>
        IEnumerable<string> ScriptList { get; }

        IEnumerable<string> ReportList { get; }
    }
}
