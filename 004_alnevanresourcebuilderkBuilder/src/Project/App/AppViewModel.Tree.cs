/*
 * Builds the project-tree children for an app resource. Init optionally prepares the app and
 * regenerates its collections, records the current name, then creates one node per resource kind
 * and adds each to Children before a single Sort. Most nodes are ResourceCollectionViewModel
 * instances that combine an icon file, a backing collection and a factory that wraps each item in
 * a view model, either by direct construction or through ResourceRegistry. Every collection node
 * created here gets one context-menu item that adds a new item of that kind. Entity definitions
 * and views that come from extended resources are appended as non-local items.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    #region Using Directives

    using alnevan.galnelio.app;
    using alnevan.galnelio.app.deployment;
    using alnevan.galnelio.app.documenttask;
    using alnevan.galnelio.app.launch;
    using alnevan.galnelio.app.setting;
    using alnevan.galnelio.app.snapshot;
    using alnevan.galnelio.appresource;
    using alnevan.galnelio.attributegroup;
    using alnevan.galnelio.autosequence;
    using alnevan.galnelio.configuration;
    using alnevan.galnelio.culture;
    using alnevan.galnelio.data;
    using alnevan.galnelio.datastore;
    using alnevan.galnelio.entity;
    using alnevan.galnelio.entity.data.lookup;
    using alnevan.galnelio.entityflow;
    using alnevan.galnelio.group;
    using alnevan.galnelio.hub.definition;
    using alnevan.galnelio.hub.definition.feed;
    using alnevan.galnelio.inflow;
    using alnevan.galnelio.outflow;
    using alnevan.galnelio.portableview;
    using alnevan.galnelio.reporting;
    using alnevan.galnelio.resourcebuilder;
    using alnevan.galnelio.script;
    using alnevan.galnelio.ui;
    using alnevan.galnelio.ui.action;
    using alnevan.galnelio.workflow;
    using alnevan.localization;
    using alnevan.reporting;
    using alnevan.reporting.devexpress;
    using alnevan.resourcebuilder.kBuilder.Core;
    using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
    using alnevan.resourcebuilder.kBuilder.Helpers;
    using alnevan.resourcebuilder.kBuilder.Project.App.DataStore;
    using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;
    using alnevan.resourcebuilder.kBuilder.Project.App.Label;
    using alnevan.resourcebuilder.kBuilder.Project.App.Media;
    using alnevan.resourcebuilder.kBuilder.Project.App.PortableView;
    using alnevan.resourcebuilder.kBuilder.Properties;
    using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    #endregion Using Directives

    public partial class AppViewModel : DynamicViewModel<alnevan.galnelio.app.App>, alnevan.resourcebuilder.kBuilder.Project.App.IAppViewModel, IAppResourcesViewModel
    {
        /// <summary>
        /// Builds the whole tree beneath this app node in one pass. With prepare true (the
        /// default), the app is prepared and GenerateCollections runs before any node is built.
        /// With prepare false, both steps are skipped and the nodes are built from the app as it
        /// stands.
        /// </summary>
        private void Init(alnevan.galnelio.app.App app, bool prepare = true)
        {
            if (prepare)
            {
                // Prepare runs before GenerateCollections, and both sit inside the prepare branch,
                // so neither runs when prepare is false.
                app?.Prepare();
                
                GenerateCollections();
            }

            // Stores the resource's name as it is when the tree is built.
            _currentName = Resource.Name;

            // Every collection node follows this pattern: the icon file name, the backing
            // collection, and a factory that turns one resource into its view model. DisplayName
            // is the tree label. References is the only node here that also sets SortOrder, to 0.
            References = new ResourceCollectionViewModel<Project.App.Reference.ReferenceViewModel, AppRef>("Reference.png", app.Apps, a => new Project.App.Reference.ReferenceViewModel(a))
            {
                DisplayName = "References",
                SortOrder = 0,
            };
            // Choosing this entry from the node's context menu runs AddReference. Each node below
            // pairs its own "Add ..." label with the matching Add method in the same way.
            References.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Reference...", ExecuteAction = AddReference });
            // Nodes are appended to Children in the order they are built here, and Sort runs once
            // after the last one.
            Children.Add(References);

            Actions = new ResourceCollectionViewModel<Project.App.Action.ActionViewModel, alnevan.galnelio.ui.action.Action>("Action.png", app.Actions, a => new Project.App.Action.ActionViewModel(a))
            {
                DisplayName = "Actions",
            };
            Actions.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Action...", ExecuteAction = AddAction });
            Children.Add(Actions);

            AppConfigurations = new ResourceCollectionViewModel<Project.App.AppConfiguration.AppConfigurationViewModel, alnevan.galnelio.configuration.AppConfiguration>("AppConfiguration.png", app.AppConfigurations, a => new Project.App.AppConfiguration.AppConfigurationViewModel(a))
            {
                DisplayName = "App Configurations",
            };
            AppConfigurations.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add App Configuration...", ExecuteAction = AddAppConfiguration });
            Children.Add(AppConfigurations);

            AppGroups = new ResourceCollectionViewModel<Project.App.AppGroup.AppGroupViewModel, alnevan.galnelio.app.AppGroup>("AppGroup.png", app.AppGroups, a => new Project.App.AppGroup.AppGroupViewModel(a))
            {
                DisplayName = "App Groups",
            };
            AppGroups.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add App Group...", ExecuteAction = AddAppGroup });
            Children.Add(AppGroups);

            AttributeGroups = new ResourceCollectionViewModel<Project.App.AttributeGroup.AttributeGroupViewModel, alnevan.galnelio.attributegroup.AttributeGroup>("AttributeGroup.png", app.AttributeGroups, a => new Project.App.AttributeGroup.AttributeGroupViewModel(a))
            {
                DisplayName = "Attribute Groups",
            };
            AttributeGroups.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Attribute Group...", ExecuteAction = AddAttributeGroup });
            Children.Add(AttributeGroups);

            // The backing collection holds AutoSequenceConfiguration items, each wrapped in an
            // AutoSequenceViewModel.
            AutoSequences = new ResourceCollectionViewModel<Project.App.AutoSequence.AutoSequenceViewModel, AutoSequenceConfiguration>("AutoSequence.png", app.AutoSequences, a => new Project.App.AutoSequence.AutoSequenceViewModel(a))
            {
                DisplayName = "Auto Sequences",
            };
            AutoSequences.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Auto Sequences...", ExecuteAction = AddAutoSequence });
            Children.Add(AutoSequences);

            
            // Runs before the Cultures and Labels nodes are built. Labels looks up the culture
            // whose Code equals DefaultCultureCode with First, which throws
            // InvalidOperationException if no such culture exists.
            AddDefaultCulture(app);

            // The backing list is the Cultures collection nested inside app.Cultures. It shares
            // the Label.png icon with the Labels node.
            Cultures = new ResourceCollectionViewModel<Project.App.Culture.CultureViewModel, alnevan.galnelio.culture.Culture>("Label.png", app.Cultures.Cultures, c => new Project.App.Culture.CultureViewModel(c))
            {
                DisplayName = "Cultures",
            };
            Cultures.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Culture...", ExecuteAction = AddCulture });
            Children.Add(Cultures);

            // The view model for each AppDeployment comes from ResourceRegistry.Create rather than
            // a fixed constructor. The source is Resource.Deployments, read through the view
            // model's resource rather than the app parameter.
            Deployments = new ResourceCollectionViewModel<IResourceViewModel<AppDeployment>, AppDeployment>("Deployments.png", Resource.Deployments, d => ResourceRegistry<IResourceViewModel<AppDeployment>, AppDeployment>.Create(d))
            {
                DisplayName = "Deployments",
            };
            Deployments.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Deployment...", ExecuteAction = AddDeployment });
            Children.Add(Deployments);

            // DataSources is not constructed in this method. Only its icon is assigned here, so
            // the node must already exist when Init runs.
            DataSources.IconSource = ImageSourceHelper.GetResource("DataSource.png");
            // The null-coalescing assignment creates an empty DataStore only when the app has
            // none. An existing data store is kept, and the view model on the next line never
            // wraps null.
            app.DataStore ??= new alnevan.galnelio.datastore.DataStore();
            
            // DataStore is a single node wrapping one object, not a collection, so it has no add
            // menu.
            DataStore = new Project.App.DataStore.DataStoreViewModel(app.DataStore) { DisplayName = "Data Store", };
            Children.Add(DataStore);

            // Data tags are stored directly on the app, but their view model type lives under the
            // AppConfiguration data-tag namespace.
            DataTags = new ResourceCollectionViewModel<Project.App.AppConfiguration.DataTagConfiguration.DataTag.DataTagViewModel, DataTag>("DataTag.png", app.DataTags, d => new Project.App.AppConfiguration.DataTagConfiguration.DataTag.DataTagViewModel(d))
            {
                DisplayName = "Data Tags",
            };
            DataTags.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Data Tag...", ExecuteAction = AddDataTag });
            Children.Add(DataTags);

            // Each DocumentTask is shown through the generic DynamicViewModel rather than a
            // dedicated view model type.
            DocumentTasks = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.app.documenttask.DocumentTask>, alnevan.galnelio.app.documenttask.DocumentTask>("DocumentTask.png", Resource.DocumentTasks, d => new DynamicViewModel<alnevan.galnelio.app.documenttask.DocumentTask>(d))
            {
                DisplayName = "Document Tasks",
            };
            DocumentTasks.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Document Task...", ExecuteAction = AddDocumentTask });
            Children.Add(DocumentTasks);

            EntityActionLists = new ResourceCollectionViewModel<Project.App.Shared.EntityActionList.EntityActionListViewModel, EntityActionList>("EntityActionList.png", app.EntityActionLists, e => new Project.App.Shared.EntityActionList.EntityActionListViewModel(e))
            {
                DisplayName = "Entity Action Lists",
            };
            EntityActionLists.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity Action List...", ExecuteAction = AddEntityActionList });
            Children.Add(EntityActionLists);

            // Entity actions and entity action lists both use view models from the Shared
            // namespace.
            EntityActions = new ResourceCollectionViewModel<Project.App.Shared.EntityAction.EntityActionViewModel, EntityAction>("EntityAction.png", app.EntityActions, e => new Project.App.Shared.EntityAction.EntityActionViewModel(e))
            {
                DisplayName = "Entity Actions",
            };
            EntityActions.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity Action...", ExecuteAction = AddEntityAction });
            Children.Add(EntityActions);

            // Adds entity definitions from extended resources that the app does not define itself.
            // Names are compared exactly against app.EntityDefs. For example, if the app has
            // "Customer" and the extensions return "Customer" and "Order", only "Order" is added.
            // The check is made only against the app's own definitions, so two extended
            // definitions with the same new name would both be added.
            foreach (var entityDef in ApplicationService.GetExtendedResources(app, a => a.EntityDefs))
            {
                if (!app.EntityDefs.Any(e => e.Name == entityDef.Resource.Name))
                {
                    // IsLocal false marks the definition as coming from an extension rather than
                    // from this app.
                    var entityDefItem = new Project.App.EntityDef.EntityDefViewModel(entityDef.Resource) { IsLocal = false };
                    // EntityDefs is not built in this method. The item goes into the node's
                    // Children, not into app.EntityDefs.
                    EntityDefs.Children.Add(entityDefItem);
                }
            }

            // As with DocumentTasks, each EntityFlow uses the generic DynamicViewModel, and the
            // source is read through Resource.
            EntityFlows = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.entityflow.EntityFlow>, alnevan.galnelio.entityflow.EntityFlow>("EntityFlow.png", Resource.EntityFlows, d => new DynamicViewModel<alnevan.galnelio.entityflow.EntityFlow>(d))
            {
                DisplayName = "Entity Flows",
            };
            EntityFlows.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity Flow...", ExecuteAction = AddEntityFlow });
            Children.Add(EntityFlows);

            EntitySets = new ResourceCollectionViewModel<Project.App.EntitySet.EntitySetViewModel, alnevan.galnelio.entity.EntitySet>("EntitySet.png", app.EntitySets, e => new Project.App.EntitySet.EntitySetViewModel(e))
            {
                DisplayName = "Entity Sets",
            };
            EntitySets.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity Set...", ExecuteAction = AddEntitySet });
            Children.Add(EntitySets);

            EntityTransforms = new ResourceCollectionViewModel<Project.App.EntityTransform.EntityTransformViewModel, alnevan.galnelio.entity.EntityTransform>("EntityTransform.png", app.EntityTransforms, e => new Project.App.EntityTransform.EntityTransformViewModel(e))
            {
                DisplayName = "Entity Transforms",
            };
            EntityTransforms.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity Transform...", ExecuteAction = AddEntityTransform });
            Children.Add(EntityTransforms);

            // EntityViews
            EntityViews = new ResourceCollectionViewModel<Project.App.EntityView.EntityViewViewModel, alnevan.galnelio.entity.EntityView>("EntityView.png", app.EntityViews, e => new Project.App.EntityView.EntityViewViewModel(e))
            {
                DisplayName = "Entity Views",
            };
            EntityViews.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity View...", ExecuteAction = AddEntityView });
            Children.Add(EntityViews);

            Events = new ResourceCollectionViewModel<Project.App.Event.EventViewModel, alnevan.galnelio.ui.Event>("Event.png", app.Events, e => new Project.App.Event.EventViewModel(e))
            {
                DisplayName = "Events",
            };
            Events.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Event...", ExecuteAction = AddEvent });
            Children.Add(Events);

            // Feature view models are chosen per item by ResourceRegistry, as with Deployments,
            // Feeds and Reports.
            Features = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.feature.Feature>, alnevan.galnelio.feature.Feature>("Feature.png", app.Features, f => ResourceRegistry<IResourceViewModel<alnevan.galnelio.feature.Feature>, alnevan.galnelio.feature.Feature>.Create(f))
            {
                DisplayName = "Features",
            };

            // This is the only menu item here with a CanExecuteAction. CanAddFeature decides
            // whether "Add Feature..." can run, while every other add entry has no such check.
            Features.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Feature...", CanExecuteAction = CanAddFeature, ExecuteAction = AddFeature });
            Children.Add(Features);

            Feeds = new ResourceCollectionViewModel<IResourceViewModel<FeedDef>, FeedDef>("FeedDef.png", app.Feeds, f => ResourceRegistry<IResourceViewModel<FeedDef>, FeedDef>.Create(f))
            {
                DisplayName = "Feeds",
            };
            Feeds.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Feed...", ExecuteAction = AddFeed });
            Children.Add(Feeds);

            Groups = new ResourceCollectionViewModel<Project.App.Group.GroupViewModel, alnevan.galnelio.group.Group>("Group.png", app.Groups, g => new Project.App.Group.GroupViewModel(g))
            {
                DisplayName = "Groups",
            };
            Groups.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Group...", ExecuteAction = AddGroup });
            Children.Add(Groups);

            // HubDefs can be null on a loaded app, so an empty collection named "App.HubDefs" is
            // created and stored on the app before the node wraps it.
            if (app.HubDefs == null)
            {
                app.HubDefs = new HubDefCollection("App.HubDefs");
            }
            HubDefs = new ResourceCollectionViewModel<Project.App.HubDef.HubDefViewModel, alnevan.galnelio.hub.definition.HubDef>("HubDef.png", app.HubDefs, h => new Project.App.HubDef.HubDefViewModel(h))
            {
                DisplayName = "Hub Definitions",
            };
            HubDefs.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Hub Definition...", ExecuteAction = AddHubDef });
            Children.Add(HubDefs);

            Images = new ResourceCollectionViewModel<Project.App.Image.ImageViewModel, ImageFile>("Image.png", app.Images, i => new Project.App.Image.ImageViewModel(i))
            {
                DisplayName = "Images",
            };
            Images.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Image...", ExecuteAction = AddImage });
            Children.Add(Images);

            InflowDefs = new ResourceCollectionViewModel<Project.App.InflowDef.InflowDefViewModel, alnevan.galnelio.inflow.InflowDef>("InflowDef.png", app.InflowDefs, o => new Project.App.InflowDef.InflowDefViewModel(o))
            {
                DisplayName = "Inflow Definitions",
            };
            InflowDefs.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Inflow Definition...", ExecuteAction = AddInflowDef });
            Children.Add(InflowDefs);

            // Labels shows only the labels of the default culture, not those of other cultures.
            // LabelDictionaryCollection wraps that culture's Labels so the collection view model
            // can enumerate them.
            Labels = new ResourceCollectionViewModel<Project.App.Label.LabelViewModel, alnevan.galnelio.culture.Label>("Label.png", new LabelDictionaryCollection(app.Cultures.Cultures.First(c => c.Code == DefaultCultureCode).Labels), l => new Project.App.Label.LabelViewModel(l))
            {
                DisplayName = "Labels",
                IsSortedCollection = true,
            };

            // Unlike the other menu items, which pass a method group, this one passes a lambda
            // that calls AddLabel with no arguments.
            Labels.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Label...", ExecuteAction = () => AddLabel() });
            Children.Add(Labels);

            // Launch is a single DynamicViewModel node, not a collection. Its label comes from the
            // Properties.Resources string table instead of a literal.
            Launch = new DynamicViewModel<alnevan.galnelio.app.launch.Launch>(Resource.Launch) { DisplayName = Properties.Resources.Project_App_Launch_LaunchViewModel_DisplayName };
            Children.Add(Launch);

            LookupLists = new ResourceCollectionViewModel<Project.App.LookupList.LookupListViewModel, alnevan.galnelio.entity.data.lookup.LookupList>("LookupList.png", app.LookupLists, l => new Project.App.LookupList.LookupListViewModel(l))
            {
                DisplayName = "Lookup Lists",
            };
            LookupLists.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Lookup List...", ExecuteAction = AddLookupList });
            Children.Add(LookupLists);

            // Media is a single node wrapping Resource.Media, and its label also comes from the
            // string table.
            Media = new Project.App.Media.MediaViewModel(Resource.Media) { DisplayName = Properties.Resources.Project_App_Media_MediaViewModel_DisplayName, };
            Children.Add(Media);

            Menus = new ResourceCollectionViewModel<Project.App.Menu.MenuViewModel, alnevan.galnelio.ui.Menu>("Menu.png", app.Menus, m => new Project.App.Menu.MenuViewModel(m))
            {
                DisplayName = "Menus",
            };
            Menus.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Menu...", ExecuteAction = AddMenu });
            Children.Add(Menus);

            // Operations use OperationViewModel from the Role namespace, the same namespace as
            // RoleViewModel below.
            Operations = new ResourceCollectionViewModel<Project.App.Role.OperationViewModel, AppOperation>("Operation.png", app.Operations, o => new Project.App.Role.OperationViewModel(o))
            {
                DisplayName = "Operations",
            };
            Operations.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Operation...", ExecuteAction = AddOperation });
            Children.Add(Operations);

            OutflowDefs = new ResourceCollectionViewModel<Project.App.OutflowDef.OutflowDefViewModel, alnevan.galnelio.outflow.OutflowDef>("OutflowDef.png", app.OutflowDefs, o => new Project.App.OutflowDef.OutflowDefViewModel(o))
            {
                DisplayName = "Outflow Definitions",
            };
            OutflowDefs.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Outflow Definition...", ExecuteAction = AddOutflowDef });
            Children.Add(OutflowDefs);

            PortableViews = new ResourceCollectionViewModel<Project.App.PortableView.PortableViewViewModel, alnevan.galnelio.portableview.PortableView>("PortableView.png", app.PortableViews, p => new Project.App.PortableView.PortableViewViewModel(p))
            {
                DisplayName = "Portable Views",
            };
            PortableViews.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Portable View...", ExecuteAction = AddPortableView });
            Children.Add(PortableViews);

            // Reports are obtained by calling app.Reports() rather than reading a property. Each
            // ReportBase view model comes from ResourceRegistry.
            Reports = new ResourceCollectionViewModel<IResourceViewModel<ReportBase>, ReportBase>("Report.png", app.Reports(), r => ResourceRegistry<IResourceViewModel<ReportBase>, ReportBase>.Create(r))
            {
                DisplayName = "Reports",
            };
            Reports.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Report...", ExecuteAction = AddReport });
            Children.Add(Reports);

            Roles = new ResourceCollectionViewModel<Project.App.Role.RoleViewModel, AppRole>("Role.png", app.Roles, r => new Project.App.Role.RoleViewModel(r))
            {
                DisplayName = "Roles",
            };
            Roles.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Role...", ExecuteAction = AddRole });
            Children.Add(Roles);

            Scripts = new ResourceCollectionViewModel<Project.App.Script.ScriptViewModel, alnevan.galnelio.script.Script>("Script.png", app.Scripts, s => new Project.App.Script.ScriptViewModel(s))
            {
                DisplayName = "Scripts",
            };
            Scripts.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Script...", ExecuteAction = AddScript });
            Children.Add(Scripts);

            SelectTemplates = new ResourceCollectionViewModel<Project.App.SelectTemplate.SelectTemplateViewModel, alnevan.galnelio.data.SelectTemplate>("SelectTemplate.png", app.SelectTemplates, s => new Project.App.SelectTemplate.SelectTemplateViewModel(s))
            {
                DisplayName = "Select Templates",
            };
            SelectTemplates.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Select Template...", ExecuteAction = AddSelectTemplate });
            Children.Add(SelectTemplates);

            // Each AppSetting gets its view model from AppSettingViewModel.OnNewAppSetting, which
            // returns an IResourceViewModel<AppSetting>. IsSortedCollection is set to false here,
            // whereas Labels sets it to true.
            Settings = new ResourceCollectionViewModel<IResourceViewModel<AppSetting>, AppSetting>("AppSetting.png", Resource.Settings, o => Project.App.Setting.AppSettingViewModel.OnNewAppSetting(o))
            {
                DisplayName = "Settings",
                IsSortedCollection = false,
            };
            Settings.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Setting...", ExecuteAction = AddSetting });
            Children.Add(Settings);

            // Snapshot is one registry-created node, not a collection. The registry returns an
            // IResourceViewModel, so the label is set through Caliburn.Micro's IHaveDisplayName.
            // That cast throws InvalidCastException if the created model does not implement the
            // interface.
            Snapshot = ResourceRegistry<IResourceViewModel<alnevan.galnelio.app.snapshot.Snapshot>, alnevan.galnelio.app.snapshot.Snapshot>.Create(app.Snapshot);
            ((Caliburn.Micro.IHaveDisplayName)Snapshot).DisplayName = "Snapshot";
            Children.Add(Snapshot);

            // The app is cast to ResourceContainer so that Views is read through that type's
            // member.
            Views = new ResourceCollectionViewModel<Project.App.View.ViewViewModel, alnevan.galnelio.ui.View>("View.png", ((ResourceContainer)app).Views, v => new Project.App.View.ViewViewModel(v))
            {
                DisplayName = "Views",
            };
            Views.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add View...", ExecuteAction = AddView });
            Children.Add(Views);

            // Appends views from extended resources that the app lacks, by exact name. For
            // example, with local "Main" and extended "Main" and "Audit", only "Audit" is added,
            // marked non-local. Unlike the entity definitions, these go into the Views node
            // created just above.
            foreach (var view in ApplicationService.GetExtendedResources(app, a => a.Views))
            {
                if (!app.Views.Any(v => v.Name == view.Resource.Name))
                {
                    var viewItem = new Project.App.View.ViewViewModel(view.Resource) { IsLocal = false };
                    Views.Children.Add(viewItem);
                }
            }

            // Workflow definitions use the Workflow.png icon.
            WorkflowDefs = new ResourceCollectionViewModel<Project.App.WorkflowDef.WorkflowDefViewModel, alnevan.galnelio.workflow.WorkflowDef>("Workflow.png", app.WorkflowDefs, w => new Project.App.WorkflowDef.WorkflowDefViewModel(w))
            {
                DisplayName = "Workflow Definitions",
            };
            WorkflowDefs.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Workflow Definition...", ExecuteAction = AddWorkflowDef });
            Children.Add(WorkflowDefs);

            // Orders the children only after every node has been added, so nodes added later would
            // need another Sort to be ordered.
            Sort();
        }
    }
}
