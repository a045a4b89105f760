using System.Linq;
using System.Text;
using System.IO;
using alnevan.galnelio.data;
using alnevan.galnelio.utility;
using alnevan.galnelio.dataview;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.service;
using alnevan.galnelio.appresource;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.workflow;
using alnevan.galnelio.hub.definition;
using System.Collections;
using alnevan.galnelio.loader;
using alnevan.galnelio.workflow.migration;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.ui;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.property;
using System.Text.RegularExpressions;
using Action = System.Action;
using alnevan.galnelio.scheduling;

namespace HubMigration
{
    /// <summary>
    /// Holds per-run state in instance fields, so one instance should run one Execute at a time;
    /// Execute(App, string) resets the app, name and entity fields and reseeds the known data
    /// source and query tables on each call, but the query sets are only emptied by
    /// populateUsedQueries.
    /// </summary>
    public class MigrateApp
    {
        /// <summary>
        /// Result of a migration run, filled by Execute(App, string) and returned to the caller.
        /// </summary>
        public class MigrationContext
        {
            /// <summary>
            /// Generated hub definitions in creation order; the path-based Execute points a new Hub
            /// feature at the first one.
            /// </summary>
            public List<HubDef> HubDefs { get; } = new List<HubDef>();
            /// <summary>
            /// Lightweight WorkflowDef objects carrying only Name and WorkflowDefMigration; they
            /// are matched to the real workflows by name and are not meant to replace them.
            /// </summary>
            public List<WorkflowDef> Migrations { get; } = new List<WorkflowDef>();
        }

        /// <summary>
        /// Set to app.Extends when present, otherwise app.Name; used as the prefix for permission
        /// names, hub def references, quick viewer action names and data view def names.
        /// </summary>
        private string _appName;
        /// <summary>
        /// The document entity definition being migrated; populatePortableViews and populateLogInfo
        /// compare against it to pick menu items and data views.
        /// </summary>
        private string _entityDef;
        /// <summary>
        /// The app being migrated; every lookup of operations, actions, menus, data sources,
        /// transforms and data tags goes through it.
        /// </summary>
        private App _app;
        /// <summary>
        /// May be null. Consulted with ?. only after a data source is not found among the app's own
        /// legacy data sources, and it is given the fully qualified name.
        /// </summary>
        private IResourceResolver _resolver;
        /// <summary>
        /// Maps fully qualified legacy data source names to query names; translateDataSourceQuery
        /// checks it before trying to convert a data source.
        /// </summary>
        private Dictionary<string, string> _knownDataSources = new Dictionary<string, string>();
        /// <summary>
        /// Names of known queries referenced since the last populateUsedQueries call; a name only
        /// produces a query in the hub def if _knownQueries has an entry for it.
        /// </summary>
        private HashSet<string> _usedQueries = new HashSet<string>();
        /// <summary>
        /// Hand-built query definitions keyed by query name, filled in Execute(App, string).
        /// </summary>
        private Dictionary<string, Query> _knownQueries = new Dictionary<string, Query>();
        /// <summary>
        /// Queries converted from data sources, keyed by the data source name passed to
        /// translateDataSourceQuery, so each data source is converted once per hub def; the filter
        /// parameter of the first conversion is the one kept for later callers.
        /// </summary>
        private Dictionary<string, Query> _convertedQueries = new Dictionary<string, Query>();

        /// <summary>
        /// The resolver is optional; without it, data sources not declared in the app stay
        /// unresolved and yield "Unknown ItemsDataSource" query names or null entity defs.
        /// </summary>
        public MigrateApp(IResourceResolver resolver = null)
        {
            _resolver = resolver;
        }

        /// <summary>
        /// Loads the app XML and writes it back unchanged apart from serialization, without any
        /// migration, so output can be compared with a migrated file.
        /// </summary>
        public static void Reformat(string appPath)
        {
            var appLoader = new AppLoader();
            var app = appLoader.CreateFromXml(XDocument.Load(appPath).Root);
            // The packing and compression options are in effect only while CreateXml runs inside
            // this using block; the scope is disposed before returning.
            using (new ServiceOptionsScope(new ServiceOptions(disablePacking: true, disableCompression: true)))
            {
                var xml = appLoader.CreateXml(app);
                // string.Replace swaps every ".xml" in the path, so "app.xml" becomes
                // "app.reformatted.xml".
                System.IO.File.WriteAllText(appPath.Replace(".xml", ".reformatted.xml"), xml.ToString());
            }
        }

        /// <summary>
        /// Entry point for a file on disk: migrates the app and writes it to a sibling file ending
        /// in ".out.xml".
        /// </summary>
        public void Execute(string appPath, string entityDef)
        {
            var appLoader = new AppLoader();
            var app = appLoader.CreateFromXml(XDocument.Load(appPath).Root);

            // Replaces the app's hub def collection with an empty one, so any hub defs already in
            // the file are dropped before the generated ones are added.
            app.HubDefs = new HubDefCollection("App.HubDefs");
            // The migration reads the app while HubDefs is empty; the generated defs are only
            // added back after it returns.
            var context = Execute(app, entityDef);
            app.HubDefs.AddRange(context.HubDefs);

            // A Hub feature is added only when the app has none and the migration produced at
            // least one hub def, so an existing Hub feature keeps its own Def setting.
            if (!app.Features.OfType<alnevan.galnelio.feature.Hub>().Any()
                && context.HubDefs.Count > 0)
            {
                var hubFeature = new alnevan.galnelio.feature.Hub().HideLegacy(true);
                app.Features.Add(hubFeature);
                // For the no-workflow case the first hub def is named "NoWorkflow"; otherwise it
                // carries the first matching workflow's name.
                hubFeature.Def(context.HubDefs.First().Name());
            }

            // Copies each generated WorkflowDefMigration onto the first app workflow with the same
            // name; a migration with no matching workflow is skipped.
            foreach (var migration in context.Migrations)
            {
                var existingWorkflow = app.WorkflowDefs.Where(o => o.Name == migration.Name).FirstOrDefault();
                if (existingWorkflow != null)
                    existingWorkflow.WorkflowDefMigration = migration.WorkflowDefMigration;
            }

            // Serialization runs under the same options scope as Reformat so both outputs are
            // produced the same way.
            using (new ServiceOptionsScope(new ServiceOptions(disablePacking: true, disableCompression: true)))
            {
                var xml = appLoader.CreateXml(app);
                System.IO.File.WriteAllText(appPath.Replace(".xml", ".out.xml"), xml.ToString());
            }
        }

        /// <summary>
        /// Core migration. Seeds the shared state, then builds either the single no-workflow hub
        /// def or one hub def per matching workflow, and returns them with their migrations; it
        /// does not change app.HubDefs itself.
        /// </summary>
        public MigrationContext Execute(App app, string entityDef)
        {
            var context = new MigrationContext();
            var hubDefs = context.HubDefs;
            var workflowMigrations = context.Migrations;

            // Using Extends lets permission and hub def names resolve against the base app when
            // this app extends another.
            _appName = !string.IsNullOrEmpty(app.Extends) ? app.Extends : app.Name;
            _app = app;
            _entityDef = entityDef;

            // These fully qualified data source names are translated straight to named queries
            // instead of being converted; "Contacts" and "ContactsNoLocal" have no entry in
            // _knownQueries, so fields get the name but populateUsedQueries adds no query for
            // them.
            _knownDataSources["alnevan_PeopleManager.ContactLookupBySearchField"] = "Contacts";
            _knownDataSources["alnevan_PeopleManager.ContactLookupBySearchFieldNoLocalContacts"] = "ContactsNoLocal";
            _knownDataSources["alnevan_AEC_CSICode.CSICodeLookupBySearchField"] = "CSICodes";
            _knownDataSources["alnevan_Location.LocationLookupBySearchField"] = "Locations";
            _knownDataSources["alnevan_MessageManager.MessageParticipantSearch"] = "MessageParticipants";

            #region known queries
            // Location and CSI code searches filter ShortLabel by the search text within the Work
            // partition scope.
            _knownQueries["Locations"] = new Query()
                .Name("Locations")
                .EntityDef("alnevan_Location.Location")
                .Partition(new Partition().Scope(alnevan.galnelio.hub.query.PartitionScope.Work))
                .Condition(new DataCondition().Path("ShortLabel").ConditionType(DataConditionType.Contains).Value("{Search.Text}"));

            _knownQueries["CSICodes"] = new Query()
                .Name("CSICodes")
                .EntityDef("alnevan_AEC_CSICode.CSICode")
                .Partition(new Partition().Scope(alnevan.galnelio.hub.query.PartitionScope.Work))
                .Condition(new DataCondition().Path("ShortLabel").ConditionType(DataConditionType.Contains).Value("{Search.Text}"));

            // The participant search differs from the other two in using the Global partition
            // scope, being a Primary query and sorting by ShortLabel ascending.
            _knownQueries["MessageParticipants"] = new Query()
                .Name("MessageParticipants")
                .EntityDef("alnevan_MessageManager.alnevan_MessageParticipant")
                .Partition(new Partition().Scope(alnevan.galnelio.hub.query.PartitionScope.Global))
                .Type(alnevan.galnelio.hub.query.QueryType.Primary)
                .Condition(new DataCondition().Path("ShortLabel").ConditionType(DataConditionType.Contains).Value("{Search.Text}"))
                .Sort(new alnevan.galnelio.hub.query.sort.Sort("ShortLabel", alnevan.galnelio.hub.query.sort.SortDirection.Ascending));
            #endregion

            // Exact, case-sensitive match on DocumentEntityDef; workflows for other entities are
            // ignored entirely.
            var workflowDefs = app.WorkflowDefs.Where(o => o.DocumentEntityDef == entityDef).ToList();
            // Without a matching workflow the hub def gets the entity-based header, a single Start
            // step and no actors, migrations or workflow conversions.
            if (workflowDefs.Count == 0)
            {
                var hubDef = new HubDef();
                hubDefs.Add(hubDef);

                // The name is set before the header because the string overload of
                // populateHubDefHeader does not set one.
                hubDef.Name("NoWorkflow");
                populateHubDefHeader(hubDef, entityDef);
                populateLogInfo(hubDef);

                // Collects app views by name, skipping views hosted as "alnevan.Mobile"
                // (case-insensitive) and keeping the first view seen for each name.
                var views = new Dictionary<string, View>();
                foreach (var view in app.Views)
                {
                    if (string.Compare(view.AppHostType, "alnevan.Mobile", ignoreCase: true) == 0)
                        continue;

                    if (!views.ContainsKey(view.Name))
                        views[view.Name] = view;
                }

                foreach (var view in views.Values)
                {
                    var viewDef = new ViewDef();
                    populateViewDef(view, viewDef);
                    // A view whose controls produced no visuals is left out, so it cannot be
                    // referenced by a step view built later.
                    if (viewDef.Count() > 0)
                        hubDef.ViewDef(viewDef);
                }

                // Order matters: populateNoWorkflowStartStep throws if no view defs exist, and
                // populateUsedQueries must run after view conversion because field translation
                // fills the query sets it drains.
                populatePortableViews(hubDef);
                populateNoWorkflowStartStep(hubDef, views);

                populateUsedQueries(hubDef);
            }
            else
            {
                // Each workflow yields its own hub def and migration; the view, action and step
                // tables below are rebuilt per workflow so nothing leaks between hub defs except
                // the query sets, which populateUsedQueries clears at the end of each iteration.
                foreach (var workflowDef in workflowDefs)
                {
                    var hubDef = new HubDef();
                    // Takes name, label and entity from the workflow and fills the standard
                    // permissions.
                    populateHubDefHeader(hubDef, workflowDef);
                    hubDefs.Add(hubDef);

                    // The migration points at the hub def by "{_appName}.{hub def name}", for
                    // example "Issues.Review" for app "Issues" and workflow "Review".
                    var migration = new WorkflowDef()
                    {
                        Name = workflowDef.Name,
                        WorkflowDefMigration = new WorkflowDefMigration().HubDef($"{_appName}.{hubDef.Name()}")
                    };
                    // Step conversions and task maps are appended to this migration while steps
                    // are translated.
                    workflowMigrations.Add(migration);

                    #region translate roles as actors
                    // Only roles bound to an entity attribute become AttributeActors; other roles
                    // get no actor here, so translateActors later reports them as "Unknown_"
                    // unless they are one of its built-in names.
                    foreach (var appRole in app.Roles)
                    {
                        if (!string.IsNullOrEmpty(appRole.EntityAttribute))
                        {
                            var actor = new AttributeActor();
                            actor.Name(appRole.Name);
                            // The actor's attribute name is the value
                            // GetObjectNameFromCompositeName returns for the role's entity
                            // attribute.
                            actor.AttributeName(ObjectNameHelper.GetObjectNameFromCompositeName(appRole.EntityAttribute));
                            hubDef.Actor(actor);
                        }
                    }

                    // Every app group becomes a GroupActor whose name and group name are the
                    // group's name.
                    foreach (var appGroup in app.Groups)
                    {
                        var actor = new GroupActor();
                        actor.Name(appGroup.Name);
                        actor.GroupName(appGroup.Name);
                        hubDef.Actor(actor);
                    }
                    #endregion

                    #region translate views to views
                    // App views are indexed before workflow resource views, so when both define a
                    // view with the same name the app-level one wins.
                    var viewsByName = new Dictionary<string, View>();
                    foreach (var view in app.Views)
                    {
                        if (string.Compare(view.AppHostType, "alnevan.Mobile", ignoreCase: true) == 0)
                            continue;

                        if (!viewsByName.ContainsKey(view.Name))
                            viewsByName[view.Name] = view;
                    }

                    // Workflow resource views only fill names the app views did not already
                    // supply; mobile-hosted views are skipped here too.
                    foreach (var view in workflowDef.Resources.Views)
                    {
                        if (string.Compare(view.AppHostType, "alnevan.Mobile", ignoreCase: true) == 0)
                            continue;

                        if (!viewsByName.ContainsKey(view.Name))
                            viewsByName[view.Name] = view;
                    }

                    // Every collected view is converted; empty results are dropped as in the
                    // no-workflow branch.
                    foreach (var view in viewsByName.Values)
                    {
                        var viewDef = new ViewDef();
                        populateViewDef(view, viewDef);
                        if (viewDef.Count() > 0)
                            hubDef.ViewDef(viewDef);
                    }
                    #endregion

                    // Logs are built per hub def from the app's data view configuration,
                    // independent of the workflow.
                    populateLogInfo(hubDef);

                    #region index entity actions by name
                    // Non-mobile workflow entity actions by name; a later action with the same
                    // name replaces an earlier one.
                    var entityActionsByName = new Dictionary<string, EntityAction>();
                    foreach (var entityAction in workflowDef.Resources.EntityActions)
                    {
                        if (string.Compare(entityAction.AppHostType, "alnevan.Mobile", ignoreCase: true) == 0)
                            continue;
                            
                        entityActionsByName[entityAction.Name] = entityAction;
                    }
                    #endregion

                    #region index workflow actions by name
                    // Workflow actions by name, last one winning on duplicates; used to find step
                    // transitions and map activities for commands.
                    var workflowActionsByName = new Dictionary<string, WorkflowAction>();
                    foreach (var workflowAction in workflowDef.Actions)
                    {
                        workflowActionsByName[workflowAction.Name] = workflowAction;
                    }
                    #endregion

                    #region index steps by hub steps
                    // Legacy step name to hub step; filled while translating steps and read
                    // afterwards to fold target steps into task defs and to clean up map
                    // directives.
                    var hubSteps = new Dictionary<string, Step>();
                    #endregion

                    #region index create task activities by task name
                    // Pairs of (target step name, task def) recorded for auto actions that
                    // transition to another step; processed only after every step has been
                    // translated so the target step already exists.
                    var taskSettingsByTaskDef = new List<Tuple<string, TaskDef>>();
                    #endregion

                    // Adds the Start entry point; it throws if no view defs were produced above.
                    populateStart(workflowDef, hubDef, viewsByName);

                    #region translate steps
                    // Each legacy step becomes one hub step with the same name, then its roles,
                    // views, commands, events and task defs are filled in.
                    foreach (var step in workflowDef.Steps)
                    {
                        // Per-step tables: entity action name to the roles listing it, and
                        // (action, view) pairs to the roles that may see that view.
                        var entityActionEventDirectives = new Dictionary<string, List<Func<Directive>>>();
                        var entityActionRoles = new Dictionary<string, List<string>>();
                        var viewRoles = new Dictionary<Tuple<string, string>, List<string>>();

                        #region load role actions
                        var roles = new List<string>();

                        // Appends the role under the action's name, creating the list on first
                        // use; a role may be added twice for the same action, and translateActors
                        // removes the duplicates.
                        void addEntityActionRole(string role, string action)
                        {
                            List<string> rolesForEntityAction = new List<string>();
                            if (!entityActionRoles.TryGetValue(action, out rolesForEntityAction))
                            {
                                rolesForEntityAction = new List<string>();
                                entityActionRoles[action] = rolesForEntityAction;
                            }

                            if (!entityActionEventDirectives.ContainsKey(action))
                            {
                                entityActionEventDirectives = new Dictionary<string, List<Func<Directive>>>();
                            }

                            rolesForEntityAction.Add(role);
                            roles.Add(role);
                        }

                        // Groups roles by the (action, view) pair; Tuple compares by value, so the
                        // same pair from several roles or groups lands in one list.
                        void addViewRole(string role, string action, string view)
                        {
                            var actionView = new Tuple<string, string>(action, view);
                            List<string> rolesForView = new List<string>();
                            if (!viewRoles.TryGetValue(actionView, out rolesForView))
                            {
                                rolesForView = new List<string>();
                                viewRoles[actionView] = rolesForView;
                            }

                            rolesForView.Add(role);
                        }

                        // Commands are gathered here instead of being added to the step at once,
                        // so task creation below can still remove those that move onto a task def.
                        List<Command> commandsToAdd = new List<Command>();
                        #endregion

                        #region create hub steps
                        // The step is attached and indexed before it is filled so helpers called
                        // below can add views, events and commands to it.
                        var hubStep = new Step();
                        hubDef.Step(hubStep);
                        hubSteps[step.Name] = hubStep;

                        hubStep.Name(step.Name);
                        hubStep.Label(step.Label);
                        hubStep.View(null);          //Clean out default

                        // Maps the legacy step to the hub step of the same name; task maps for
                        // this step are added to this conversion in the events section, and
                        // populateStandardStepActions sets View again after the clearing above.
                        var conversion = new Conversion().From(step.Name).To(hubStep.Name());
                        migration.WorkflowDefMigration.Conversion(conversion);
                        #endregion

                        #region add start command
                        // Matches a menu item whose permission is a node permission with object
                        // name "Add" and whose action shows a control; the null-conditional chain
                        // makes items without a permission or action fail the test.
                        Func<alnevan.galnelio.ui.MenuItem, bool> isAddMenuItem = i => i.Permission?.Type == alnevan.galnelio.permission.PermissionType.Node &&
                            "Add" == ObjectNameHelper.GetObjectNameFromCompositeName(i.Permission?.Name) &&
                            i.Action?.TargetType == TargetType.Control &&
                            i.Action?.Operation == Operation.Show;

                        // Only the step named "Start" gets a view for the add action, shown to
                        // "Everyone".
                        if (step.Name == "Start")
                        {
                            // First looks for an add item in the workflow's own menus and takes
                            // the first target found.
                            var action = workflowDef.Resources.Menus.SelectMany(o => o.MenuItems.Where(i => isAddMenuItem(i))
                                .Select(i => i.Action.Target))
                                .FirstOrDefault();

                            if (action == null)
                            {
                                // Falls back to the step roles' entity action lists, resolved
                                // against workflow and then app definitions, and takes the first
                                // add item's target.
                                action = step.Roles.SelectMany(o => resolveEntityActionLists(workflowDef, o.EntityActionLists)
                                    .SelectMany(o => o.EntityActions)
                                    .Where(o => isAddMenuItem(o.MenuItem))
                                    .Select(o => o.MenuItem.Action.Target))
                                    .FirstOrDefault();
                            }

                            // The target's object name becomes the view def name, so it only
                            // renders if a view def of that name was produced.
                            if (action != null)
                            {
                                var actionView = new StepView();
                                actionView.Actors("Everyone");
                                actionView.ViewDef(ObjectNameHelper.GetObjectNameFromCompositeName(action));
                                hubStep.AddView(actionView);
                            }
                        }
                        #endregion

                        #region add role commands
                        // Records, for each role, the views it can open and the entity actions it
                        // can run, including every action in its entity action lists.
                        foreach (var role in step.Roles)
                        {
                            role.EntityViews.ForEach(ev =>
                            {
                                addViewRole(role.Name, ev.Ref, ev.View);
                            });
                            role.EntityActions.ForEach(o => addEntityActionRole(role.Name, o.Ref));
                            role.EntityActionLists.ForEach(eal => eal.EntityActions.ForEach(o => addEntityActionRole(role.Name, o.Ref)));
                        }

                        // Groups contribute exactly like roles; their names later go through
                        // translateActors, which adds a GroupActor for built-in names only.
                        foreach (var group in step.Groups)
                        {
                            group.EntityViews.ForEach(ev =>
                            {
                                addViewRole(group.Name, ev.Ref, ev.View);
                            });

                            group.EntityActions.ForEach(o => addEntityActionRole(group.Name, o.Ref));
                            group.EntityActionLists.ForEach(eal => eal.EntityActions.ForEach(o =>
                            {
                                addEntityActionRole(group.Name, o.Ref);
                            }));
                        }
                        #endregion

                        #region add saved arrangements
                        //The saved steps areas are a combination of the step action and the role
                        populateStandardStepActions(hubDef, hubStep, entityActionRoles);
                        #endregion

                        #region add commands to role actions
                        // Turns each entity action named by a role or group into commands. Actions
                        // not found among the workflow's entity actions produce no command.
                        foreach (var entityActionRole in entityActionRoles)
                        {
                            EntityAction entityAction;
                            var menuEntityActions = new List<Func<Directive>>();
                            List<Tuple<Command, alnevan.galnelio.ui.action.Action>> actionCommands = new List<Tuple<Command, alnevan.galnelio.ui.action.Action>>();
                            if (entityActionsByName.TryGetValue(entityActionRole.Key, out entityAction))
                            {
                                // A menu item with its own action yields one command named after
                                // the entity action; a group item yields one command per child
                                // that has an action, named after the child item.
                                if (entityAction.MenuItem.Action != null)
                                {
                                    var action = new Command()
                                        .Label(entityAction.MenuItem.Label)
                                        .Actors(translateActors(hubDef, entityActionRole.Value))
                                        .Name(entityAction.Name);
                                    actionCommands.Add(new(action, entityAction.MenuItem.Action));
                                }
                                else if (entityAction.MenuItem.Type == MenuItemType.Group)
                                {
                                    foreach (var menuItem in entityAction.MenuItem.MenuItems)
                                    {
                                        if (menuItem.Action != null)
                                        {
                                            var action = new Command()
                                                .Label(menuItem.Label)
                                                .Actors(translateActors(hubDef, entityActionRole.Value))
                                                .Name(menuItem.Name);
                                            actionCommands.Add(new(action, menuItem.Action));
                                        }
                                    }
                                }
                            }

                            foreach (var tuple in actionCommands)
                            {
                                var action = tuple.Item2;
                                var command = tuple.Item1;
                                //Ignore standard actions
                                if (command.Name() == "Delete")
                                    continue;

                                // The "WorkflowAction" parameter decides how the command behaves:
                                // when present, the workflow action's transition, guards, messages
                                // and maps are translated onto the command and a step event.
                                var workflowActionName = action.Parameters["WorkflowAction"];

                                if (!string.IsNullOrEmpty(workflowActionName))
                                    populateWorkflowActionCommand(workflowDef, step, hubStep, command, workflowActionsByName, workflowActionName);
                                else
                                {
                                    foreach (var directive in menuEntityActions)
                                    {
                                        command.Directive(directive.Invoke());
                                    }
                                }

                                // Commands with neither a name nor a label are discarded.
                                if (!string.IsNullOrEmpty(command.Name()) || !string.IsNullOrEmpty(command.Label()))
                                    commandsToAdd.Add(command);
                            }
                        }
                        #endregion

                        #region view actions
                        // One StepView per (action, view) pair, visible to the translated actors
                        // of every role or group that listed it.
                        foreach (var viewRole in viewRoles)
                        {
                            var action = new StepView()
                                .Actors(translateActors(hubDef, viewRole.Value))
                                .Action(viewRole.Key.Item1)
                                .ViewDef(ObjectNameHelper.GetObjectNameFromCompositeName(viewRole.Key.Item2));

                            hubStep.AddView(action);
                        }
                        #endregion

                        #region save the step transition detail for later processing.
                        // Adds an OnEnter event for the entry transition into this step (a
                        // transition with empty source and this step as target), with its guards,
                        // messages and maps.
                        populateStepTransition(workflowDef, step, hubStep, workflowActionsByName);
                        #endregion

                        #region translate legacy events
                        // Each legacy event type gets one OnEvent named by the enum's ToString,
                        // reusing an existing one; for example an OnEnter legacy event reuses the
                        // OnEnter created by populateStepTransition.
                        foreach (var appEvent in step.Events)
                        {
                            OnEvent onEvent;
                            // Finds any event already on the step with this name, which can come
                            // from populateStepTransition or from an earlier legacy event of the
                            // same type.
                            onEvent = hubStep.OnEvents().FirstOrDefault(o => o.Event() == appEvent.Type.ToString());
                            if (onEvent == null)
                            {
                                onEvent = new OnEvent();
                                hubStep.OnEvent(onEvent);
                                onEvent.Event(appEvent.Type.ToString());
                            }

                            // CreateTask activities are grouped by task name: the first settings
                            // in a group define the task def's label, view, entity and actors,
                            // while every settings in the group contributes its mappings,
                            // notifications and auto actions under its own condition.
                            foreach (var eventSegment in appEvent.Activities.Where(o => o.ActivityType == ActivityType.CreateTask).Select(o => o.Settings)
                                .OfType<CreateTaskActivitySettings>()
                                .GroupBy(o => o.Name))
                            {
                                var createTaskActivitySettings = eventSegment.First();
                                var createTaskActivitySettingsName = eventSegment.Key;

                                // Each task name is mapped on the step conversion with
                                // ReparentToStep set.
                                conversion.TaskMap(new TaskMap().To(createTaskActivitySettingsName).ReparentToStep(true));

                                // MinimumParticipants(0) is set on the task directive; the actors
                                // come from the owner role and owner group.
                                onEvent.Directive(new TaskDirective()
                                .TaskDef(createTaskActivitySettingsName)
                                .Actors(translateActors(hubDef, createTaskActivitySettings.OwnerRole, createTaskActivitySettings.OwnerGroup))
                                .MinimumParticipants(0));

                                var hubTaskDef = new TaskDef();
                                hubStep.TaskDef(hubTaskDef);

                                // The form view is looked up by object name among the views
                                // collected for this workflow; it may be null, in which case no
                                // portable views or action bar commands are added.
                                var workflowFormViewName = ObjectNameHelper.GetObjectNameFromCompositeName(createTaskActivitySettings.WorkflowForm);
                                viewsByName.TryGetValue(workflowFormViewName, out var view);

                                // An explicit subject is used as is, since
                                // translateNotificationText returns its input; otherwise the form
                                // view's title is used, and with neither the label stays null or
                                // empty.
                                var subject = createTaskActivitySettings.Subject;
                                if (!string.IsNullOrEmpty(subject))
                                    subject = translateNotificationText(subject);
                                else if (view != null)
                                {
                                    subject = view.Title;
                                }

                                if (view != null)
                                {
                                    populateTaskDefPortableViews(workflowDef, view, hubTaskDef);
                                }

                                // The entity def is "" when the settings name no entity transform
                                // and null when the named transform is not in the app.
                                hubTaskDef.Name(createTaskActivitySettingsName)
                                    .Label(subject)
                                    .ViewDef(workflowFormViewName)
                                    .EntityDef(getEntityTransformTargetEntityDef(createTaskActivitySettings.EntityTransformName));

                                // Every command built from the form's action bar removes the
                                // same-named command from commandsToAdd, so an action offered on
                                // the task is not also offered on the step.
                                addTaskDefCommands(workflowDef
                                                        , view
                                                        , step
                                                        , hubDef
                                                        , hubStep
                                                        , hubTaskDef
                                                        , entityActionsByName
                                                        , entityActionRoles
                                                        , workflowActionsByName
                                                        , commandDirector: hubCommand => commandsToAdd.RemoveAll(o => o.Name() == hubCommand.Name()));

                                // One OnOpen event per task collects notifications and auto-action
                                // directives from all settings in the group; it is attached after
                                // the group has been processed.
                                var onTaskOpenEvent = new OnEvent().Event("OnOpen");
                                foreach (var createTaskActivitySettingsDetail in eventSegment)
                                {
                                    // The condition of each settings is applied to the
                                    // notifications and auto actions that settings contributes.
                                    var createTaskCondition = createTaskActivitySettingsDetail.Conditions.ToCondition(translateParameters: true);

                                    // Mappings and assignments are added straight onto the task
                                    // def, then deduplicated by target so the last entry per
                                    // target attribute wins, even across settings in the same
                                    // group.
                                    if (!string.IsNullOrEmpty(createTaskActivitySettingsDetail.EntityTransformName))
                                    {
                                        translateEntityTransform(createTaskActivitySettingsDetail.EntityTransformName, m => hubTaskDef.Mapping(m), a => hubTaskDef.Assignment(a));
                                        removeDuplicateMappings(hubTaskDef);
                                    }
                                    // Each notification is sent to "TaskOwner" when the task
                                    // opens, guarded by this settings' condition.
                                    if (createTaskActivitySettingsDetail.Notifications != null)
                                    {
                                        foreach (var n in createTaskActivitySettingsDetail.Notifications)
                                        {
                                            onTaskOpenEvent.Directive(new MessageDirective()
                                            .Actors("TaskOwner")
                                            .Subject(translateNotificationText(n.Subject))
                                            .Body(translateNotificationText(n.Body))
                                            .Condition(createTaskCondition));
                                        }
                                    }

                                    // Each auto action opens another task named after the action
                                    // for "Everyone" when the outer task opens.
                                    foreach (var autoAction in createTaskActivitySettingsDetail.AutoActions)
                                    {
                                        onTaskOpenEvent.Directive(new TaskDirective()
                                        .TaskDef(autoAction.Action)
                                        .Actors("Everyone")
                                        .MinimumParticipants(0)
                                        .Condition(createTaskCondition));

                                        // A task def is added for every auto action, even one that
                                        // does not name a known workflow action, in which case it
                                        // carries only the name.
                                        var taskDef = new TaskDef();
                                        hubStep.TaskDef(taskDef);
                                        taskDef.Name(autoAction.Action);

                                        WorkflowAction workflowAction;
                                        // Only auto actions naming a workflow action with a
                                        // StepTransition activity are linked to a target step.
                                        if (!string.IsNullOrEmpty(autoAction.Action) && workflowActionsByName.TryGetValue(autoAction.Action, out workflowAction))
                                        {
                                            var workflowStepTransitionActivity = workflowAction.Activities.Where(o => o.ActivityType == ActivityType.StepTransition).FirstOrDefault();
                                            if (workflowStepTransitionActivity != null)
                                            {
                                                // The target may be null when the transition
                                                // settings are absent or carry no target.
                                                var targetStep = ((StepTransitionActivitySettings)workflowStepTransitionActivity?.Settings)?.Target;
                                                // Recorded so the target step can be removed from
                                                // the hub def after all steps exist and its commands
                                                // and events moved onto this task def.
                                                taskSettingsByTaskDef.Add(new(targetStep, taskDef));
                                                // Fills label, view, entity and portable views from
                                                // the first CreateTask in the target step's OnEnter
                                                // events.
                                                populateTaskDefForStep(workflowDef,
                                                                       viewsByName,
                                                                       taskDef,
                                                                       targetStep);

                                                // Action bar commands come from the outer task's
                                                // form view and the current step's roles, not from
                                                // the target step; no commandDirector is passed, so
                                                // step commands stay in place.
                                                addTaskDefCommands(workflowDef
                                                                    , view
                                                                    , step
                                                                    , hubDef
                                                                    , hubStep
                                                                    , taskDef
                                                                    , entityActionsByName
                                                                    , entityActionRoles
                                                                    , workflowActionsByName);
                                            }
                                        }
                                    }
                                }
                                hubTaskDef.OnEvent(onTaskOpenEvent);
                            }
                        }

                        // Added only now, after task creation has removed the commands that belong
                        // to task defs.
                        foreach (var command in commandsToAdd)
                        {
                            hubStep.Command(command);
                        }
                        #endregion
                    }
                    #endregion

                    // Folds each auto-action target step into its task def: the step is removed
                    // from the hub def and its commands and events are added to the task def; the
                    // indexer throws KeyNotFoundException if the target name is not one of this
                    // workflow's steps.
                    foreach (var details in taskSettingsByTaskDef)
                    {
                        var step = hubSteps[details.Item1];
                        hubDef.RemoveStep(step);

                        var taskDef = details.Item2;

                        // The same Command and OnEvent objects end up on the task def; the step
                        // itself is detached but still held by hubSteps.
                        foreach (var c in step.Commands())
                            taskDef.Command(c);

                        foreach (var e in step.OnEvents())
                        {
                            taskDef.OnEvent(e);
                        }
                    }

                    // Clean-up runs over every translated step, including those just folded into
                    // task defs because hubSteps still holds them.
                    foreach (var hubStep in hubSteps.Values)
                    {
                        foreach (var onEvent in hubStep.OnEvents())
                        {
                            foreach (var map in onEvent.Directives().OfType<MapDirective>().ToList())
                            {
                                // An empty map directive is removed; a non-empty one has its
                                // direction set to None, so Up maps built earlier keep their
                                // entries but end as None. ToList lets directives be removed while
                                // iterating.
                                if (map.Assignments().Count() == 0 && map.Mappings().Count() == 0)
                                    onEvent.RemoveDirective(map);
                                else
                                    map.Direction(Direction.None);
                            }
                        }
                        foreach (var command in hubStep.Commands())
                        {
                            foreach (var map in command.Directives().OfType<MapDirective>().ToList())
                            {
                                if (map.Assignments().Count() == 0 && map.Mappings().Count() == 0)
                                    command.RemoveDirective(map);
                                else
                                    map.Direction(Direction.None);
                            }
                        }
                    }
                    // Portable views and queries are added last so every view and field has been
                    // converted first; populateUsedQueries also clears the query sets for the next
                    // hub def.
                    populatePortableViews(hubDef);
                    populateUsedQueries(hubDef);
                }
            }
            return context;
        }

        //Basic header information
        void populateHubDefHeader(HubDef hubDef, string entityDef)
        {
            // Fills entity, placeholder label, export configuration and permissions; each
            // permission is null when the app has no operation of that name, and Reports and
            // History both reuse "View".
            hubDef.EntityDef(entityDef);
            hubDef.Label("[NoneLabel]");
            // The import/export configuration name is the entity def with "ExportDefinition"
            // appended.
            hubDef.ImportExportConfiguration(entityDef + "ExportDefinition");
            hubDef.SharePermission(createPermission("Share"));
            hubDef.CreateReportPermission(createPermission("Configure"));
            hubDef.SendPermission(createPermission("Send"));
            hubDef.EditPermission(createPermission("Edit"));
            hubDef.ViewPermission(createPermission("View"));
            hubDef.ReportsPermission(createPermission("View"));
            hubDef.ProcessPermission(createPermission("Process"));
            // Delete uses the "Delete" operation when the app has one, otherwise "Remove", which
            // may itself be null.
            var permission = createPermission("Delete");
            if (permission != null)
                hubDef.DeletePermission(permission);
            else
                hubDef.DeletePermission(createPermission("Remove"));
            hubDef.HistoryPermission(createPermission("View"));
            hubDef.ExportPermission(createPermission("Export"));
            hubDef.ImportPermission(createPermission("Import"));
        }

        /// <summary>
        /// Same permissions as the string overload, but name and label come from the workflow and
        /// the entity from its DocumentEntityDef.
        /// </summary>
        void populateHubDefHeader(HubDef hubDef, WorkflowDef workflowDef)
        {
            hubDef.EntityDef(workflowDef.DocumentEntityDef);
            hubDef.Label(workflowDef.Label);
            hubDef.Name(workflowDef.Name);
            hubDef.ImportExportConfiguration(workflowDef.DocumentEntityDef + "ExportDefinition");
            hubDef.SharePermission(createPermission("Share"));
            hubDef.CreateReportPermission(createPermission("Configure"));
            hubDef.SendPermission(createPermission("Send"));
            hubDef.EditPermission(createPermission("Edit"));
            hubDef.ViewPermission(createPermission("View"));
            hubDef.ReportsPermission(createPermission("View"));
            hubDef.ProcessPermission(createPermission("Process"));
            var permission = createPermission("Delete");
            if (permission != null)
                hubDef.DeletePermission(permission);
            else
                hubDef.DeletePermission(createPermission("Remove"));
            hubDef.HistoryPermission(createPermission("View"));
            hubDef.ExportPermission(createPermission("Export"));
            hubDef.ImportPermission(createPermission("Import"));
        }

        /// <summary>
        /// Sets the step's standard actions from entity actions literally named "Send", "View",
        /// "Edit", "Delete", "Process" or "History".
        /// </summary>
        void populateStandardStepActions(HubDef hubDef, Step hubStep, Dictionary<string, List<string>> entityActionRoles)
        {
            var isStart = hubStep.Name() == "Start";
            // If roles list an action of that name, the step action is limited to their actors, or
            // left null when they translate to "Everyone"; if none list it, the action is
            // disabled, except on the Start step where it is left null.
            Func<string, StepAction> getStepAction = role =>
            {
                StepAction stepAction = null;
                List<string> roles;
                if (entityActionRoles.TryGetValue(role, out roles))
                {
                    var actorExpression = translateActors(hubDef, roles);
                    if (actorExpression != "Everyone")
                        stepAction = new StepAction(role).Actors(actorExpression);
                }
                else if (!isStart)
                {
                    stepAction = new StepAction(role).Disabled(true);
                }
                return stepAction;
            };

            // For example, with roles Reviewer and Approver listing an entity action named "Edit",
            // Edit becomes a StepAction with actors "Reviewer,Approver"; with no "Send" action on
            // a non-Start step, Send is disabled.
            hubStep.Send(getStepAction("Send"));
            hubStep.View(getStepAction("View"));
            hubStep.Edit(getStepAction("Edit"));
            hubStep.Delete(getStepAction("Delete"));
            hubStep.Process(getStepAction("Process"));
            hubStep.History(getStepAction("History"));
        }

        /// <summary>
        /// Returns a permission requiring "{_appName}.{name}" when the app declares an operation
        /// with that exact name, for example "Issues.Edit" for app "Issues"; otherwise it writes a
        /// console message and returns null.
        /// </summary>
        Permission createPermission(string permissionName)
        {
            if (_app.Operations.Any(o => o.Name == permissionName))
                return new Permission().AnyOf(_appName + "." + permissionName);
            Console.WriteLine("Could not find permission {0}", permissionName);
            return null;
        }

        /// <summary>
        /// Creates hub-level portable views from app menu items that show the quick viewer for this
        /// entity in the Detail region, using the report named by the underlying action.
        /// </summary>
        void populatePortableViews(HubDef hubDef)
        {
            // Quick viewer action names are prefixed with _appName so they compare against menu
            // item action refs.
            var quickviewerActions = _app.Actions.Where(o => o.Target == "alnevan_Core.QuickViewerView" && o.Operation == Operation.Show)
                .Select(o => _appName + "." + o.Name)
                .ToList();

            //find the action in the app level menu and create a portable view from the report
            var parameters = new Dictionary<string, string>();
            // Every parameter listed here must match exactly on a menu item's action for
            // findMenuItems to return it.
            parameters["EntityDefName"] = hubDef.EntityDef();
            parameters["Region"] = "Detail";

            HashSet<string> added = new HashSet<string>();

            foreach (var menu in _app.Menus)
            {
                foreach (var menuItem in findMenuItems(menu.MenuItems, quickviewerActions, parameters))
                {
                    // Redundant with the EntityDefName filter above whenever the hub def's entity
                    // equals _entityDef, which holds for both branches of Execute.
                    if (menuItem.Action.Parameters["EntityDefName"] != _entityDef)
                        continue;

                    // Each action ref contributes at most one portable view, even if several menus
                    // reference it.
                    if (added.Contains(menuItem.Action.Ref))
                        continue;

                    var action = _app.Actions.FirstOrDefault(o => o.Name == ObjectNameHelper.GetObjectNameFromCompositeName(menuItem.Action.Ref));
                    // The action is found by comparing its name with the object name of the menu
                    // item's ref; an action without a "ReportName" parameter adds no portable
                    // view, but its ref is still marked as handled.
                    var report = action?.Parameters["ReportName"];
                    if (!string.IsNullOrEmpty(report))
                        hubDef.PortableView(new PortableView().Name(ObjectNameHelper.GetObjectNameFromCompositeName(report))
                            .Report(ObjectNameHelper.GetObjectNameFromCompositeName(report))
                            .EntityDef(_entityDef)
                            .Label(menuItem.Label)
                            .Usage("Send,View"));

                    added.Add(menuItem.Action.Ref);
                }
            }
        }

        /// <summary>
        /// Walks the menu tree depth-first and returns, in pre-order, every item whose action ref
        /// is in actionNames and whose parameters match all given values; children are searched
        /// whether or not their parent matched.
        /// </summary>
        List<alnevan.galnelio.ui.MenuItem> findMenuItems(List<alnevan.galnelio.ui.MenuItem> menuItems, List<string> actionNames, Dictionary<string, string> parameters)
        {
            List<alnevan.galnelio.ui.MenuItem> results = new List<alnevan.galnelio.ui.MenuItem>();
            foreach (var mi in menuItems)
            {
                if (mi.Action?.Ref != null
                    && actionNames.Contains(mi.Action.Ref)
                    && mi.Action.Parameters != null)
                {
                    bool allParmatchesFound = true;
                    foreach (var kv in parameters)
                    {
                        // Comparison is ordinal string equality, so a parameter differing only in
                        // case does not match.
                        if (mi.Action.Parameters[kv.Key] != kv.Value)
                        {
                            allParmatchesFound = false;
                            break;
                        }
                    }
                    if (allParmatchesFound)
                    {
                        results.Add(mi);
                    }
                }
                results.AddRange(findMenuItems(mi.MenuItems, actionNames, parameters));
            }
            return results;
        }

        /// <summary>
        /// Builds the only step for a hub def without a workflow: a Start step where everyone can
        /// save, with edit and preview views picked by the legacy view's permission.
        /// </summary>
        void populateNoWorkflowStartStep(HubDef hubDef, Dictionary<string, View> viewsByName)
        {
            // Requires the view defs to exist, because the views used below are limited to those
            // that produced a view def.
            if (hubDef.ViewDefs().Count == 0)
            {
                throw new Exception("Views should be processed before calling populateNoWorkflowStartStep or no useable local views exist.");
            }

            // The start entry uses the "Add" permission, which is null when the app has no "Add"
            // operation.
            hubDef.Start(new Start().Label("[ActionNewLabelCapitalized]").Step("Start").Permission(createPermission("Add")));

            var hubStep = new Step().Name("Start").Save(new StepAction("Save").Disabled(false).Actors("Everyone"));

            var viewDefsByName = hubDef.ViewDefs().ToDictionary(o => o.Name());
            // Views are grouped by permission name, with a null permission grouped under "".
            var viewsGroupedByPermissionName = viewsByName.Values.Where(o => viewDefsByName.ContainsKey(o.Name))
                .GroupBy(o => o.Permission?.Name ?? "")
                .ToDictionary(o => o.Key, o => o.ToList());

            // The first view requiring "{_appName}.Edit" becomes both the Edit view and the
            // default view; the first requiring "{_appName}.View" becomes the Preview view.
            if (viewsGroupedByPermissionName.TryGetValue(_appName + ".Edit", out var editViews))
            {
                hubStep.AddView(new StepView().Actors("Everyone").ViewDef(editViews.First().Name).Action("Edit"));
                hubStep.AddView(new StepView().Actors("Everyone").ViewDef(editViews.First().Name));
            }
            if (viewsGroupedByPermissionName.TryGetValue(_appName + ".View", out var viewViews))
            {
                hubStep.AddView(new StepView().Actors("Everyone").ViewDef(viewViews.First().Name).Action("Preview"));
            }

            hubDef.Step(hubStep);

            // New documents open in this Start step.
            hubDef.DefaultNewStep("Start");
        }

        /// <summary>
        /// Case-insensitive test for the mobile host type; a null type compares unequal and returns
        /// false.
        /// </summary>
        bool isMobileHostType(string type)
        {
            return string.Compare(type, "alnevan.Mobile", true) == 0;
        }

        /// <summary>
        /// Adds the Start entry for a workflow hub def, pointing at the step named "Start" with the
        /// "Add" permission and the workflow's start label.
        /// </summary>
        void populateStart(WorkflowDef workflowDef, HubDef hubDef, Dictionary<string, View> viewsByName)
        {
            if (hubDef.ViewDefs().Count == 0)
            {
                throw new Exception("Views should be processed before calling populateNoWorkflowStartStep");
            }

            // A workflow without steps gets no Start entry and no default new step.
            if (workflowDef.Steps.Count == 0)
                return;

            hubDef.Start(new Start().Label(workflowDef.StartActionLabel).Step("Start").Permission(createPermission("Add")));
            hubDef.DefaultNewStep("Start");
        }

        /// <summary>
        /// Converts a legacy view into a ViewDef: picks a title and then converts each top-level
        /// control into sections and fields.
        /// </summary>
        void populateViewDef(View view, ViewDef viewDef)
        {
            viewDef.Name(view.Name);
            foreach (var title in view.Titles)
            {
                // A title is taken only when one of its Where targets ends with the current entity
                // key binding; if several titles qualify, the last one wins.
                if (title.Where.Any(o => o.Target?.EndsWith("].Entities.Current.Entity.Key.Id}") == true))
                    viewDef.Title(translateTitle(title.Text));
            }

            // Falls back to the view's plain title and then to its Id label.
            if (string.IsNullOrEmpty(viewDef.Title()) && !string.IsNullOrEmpty(view.Title))
                viewDef.Title(translateTitle(view.Title));

            if (string.IsNullOrEmpty(viewDef.Title()))
                viewDef.Title(view.Id?.Label);

            foreach (var control in view.Controls)
            {
                populateChildControls(view, viewDef, control, viewDef);
            }
        }

        /// <summary>
        /// Moves the queries collected while converting views into the hub def, then clears both
        /// sets so the next hub def starts empty.
        /// </summary>
        void populateUsedQueries(HubDef hubDef)
        {
            // Names without an entry in _knownQueries are skipped.
            foreach (var name in _usedQueries)
            {
                if (_knownQueries.TryGetValue(name, out var storedQuery))
                {
                    hubDef.Query(storedQuery);
                }
            }

            _usedQueries.Clear();

            // Converted queries are added whether or not a field still references them, and after
            // the known queries.
            foreach (var query in _convertedQueries.Values)
            {
                hubDef.Query(query);
            }

            _convertedQueries.Clear();
        }

        /// <summary>
        /// Moves identical step events to hub level: events other than OnEnter and OnExit that
        /// contain a StepTo directive are grouped by event name.
        /// </summary>
        void promoteStepEventsToHubDef(HubDef hubDef)
        {
            Dictionary<string, List<Tuple<Step, OnEvent>>> stepEvents = new Dictionary<string, List<Tuple<Step, OnEvent>>>();
            foreach (var step in hubDef.Steps())
            {
                foreach (var onEvent in step.OnEvents().Where(o => o.Event() != "OnEnter" && o.Event() != "OnExit"))
                {
                    if (onEvent.Directives().OfType<StepToDirective>().Any())
                    {
                        List<Tuple<Step, OnEvent>> onEvents;
                        if (!stepEvents.TryGetValue(onEvent.Event(), out onEvents))
                        {
                            onEvents = new List<Tuple<Step, OnEvent>>();
                            stepEvents[onEvent.Event()] = onEvents;
                        }

                        onEvents.Add(Tuple.Create(step, onEvent));
                    }
                }
            }

            foreach (var events in stepEvents.Values)
            {
                // When every step's event of that name has an equal Definition, the first event is
                // added to the hub def and the event is removed from every step that had it.
                if (events.Select(o => o.Item2.Definition).Distinct().Count() == 1)
                {
                    hubDef.OnEvent(events.First().Item2);
                    events.ForEach(o => o.Item1.RemoveOnEvent(o.Item2));
                }
            }
        }

        /// <summary>
        /// Recursively converts a control's children into visuals inside the given section,
        /// treating bare display fields as labels for neighbouring fields.
        /// </summary>
        void populateChildControls<TVisual>(View view, ViewDef viewDef, Control parentControl, TVisual section) where TVisual : Visual<TVisual>
        {
            // Searches the descendants for Field, Comments and DataSheet controls, stopping at the
            // first match on each branch, so fields inside a DataSheet are not returned here.
            var controls = findChildControlsOfType(parentControl, new string[] { "Field", "Comments", "DataSheet" });
            var fields = controls.ToList();
            // Display fields with no data source and no data source field only carry label text;
            // they are removed from the field list and never emitted.
            var labels = fields.Where(o => o.FieldType == FieldControlType.Display && string.IsNullOrEmpty(o.DataSource) && string.IsNullOrEmpty(o.DataSourceField)).ToList();
            fields.RemoveAll(o => labels.Contains(o));
            // Only the immediate children are walked, ordered by row with a missing position
            // treated as row 0.
            var controlsInRowOrder = parentControl.Controls.OrderBy(o => o.Position?.Row ?? 0).ToList();

            foreach (var control in controlsInRowOrder)
            {
                if (labels.Contains(control))
                    continue;

                // An AnchorSection becomes a nested Section labelled from its header label and Id
                // label, and its children are converted into that section.
                if (control.Type == "AnchorSection")
                {
                    var anchorSection = new Section();
                    section.Add(anchorSection);

                    if (!string.IsNullOrWhiteSpace(control.HeaderLabel))
                        anchorSection.Label(control.HeaderLabel);
                    if (!string.IsNullOrWhiteSpace(control.Id.Label))
                        anchorSection.LabelUpper(control.Id.Label);

                    populateChildControls(view, viewDef, control, anchorSection);

                    continue;
                }
                else
                {
                    // Any other container type is walked through, and its children are added to
                    // the current section rather than a new one.
                    if (control.Type != "AnchorSection" && control.Type != "Field" && control.Type != "Comments" && control.Type != "DataSheet")
                    {
                        //look into controls
                        populateChildControls(view, viewDef, control, section);
                        continue;
                    }

                    // A label whose DataTag equals the field's DataTag is preferred; a null or
                    // empty DataTag never matches.
                    string fieldLabel = labels.Where(o => !string.IsNullOrEmpty(o.DataTag) && o.DataTag == control.DataTag).Select(o => o.Value).FirstOrDefault();
                    if (fieldLabel == null)
                    {
                        // Otherwise the control just before this one in descendant order supplies
                        // the label if it is a display field; for example, [Display "Name:", Text]
                        // gives the text field the label "Name:".
                        int ctrlIndex = controls.IndexOf(control);
                        if (ctrlIndex > 0)
                        {
                            var possibleLabelHolder = controls[ctrlIndex - 1];
                            if (possibleLabelHolder.FieldType == FieldControlType.Display)
                            {
                                fieldLabel = possibleLabelHolder.Value;
                            }
                        }
                    }

                    if (control.Type == "Comments")
                    {
                        addField<Comments>(section, control, fieldLabel, new Comments(), visual => { });
                        continue;
                    }

                    // A DataSheet becomes an Items section bound to the sheet's data source field,
                    // with a panel built from the view panel when present, which also makes it
                    // read-only, or else from the edit panel.
                    if (control.Type == "DataSheet")
                    {
                        //Idea is...if it is a data sheet, we need item type definitions for all the controls...
                        var itemsSection = new Items();
                        section.Add(itemsSection);

                        itemsSection.Path(ObjectNameHelper.GetObjectNameFromCompositeName(control.DataSourceField));

                        if (isRequiredField(control.Validations))
                            itemsSection.IsRequired(true);

                        // Assumes DataSheet controls carry DataSheetSettings; the cast uses as, so
                        // other settings give null.
                        var settings = control.Settings as DataSheetSettings;
                        var panel = settings.ViewPanel;
                        if (panel != null)
                            itemsSection.IsReadOnly(true);
                        else
                            panel = settings.EditPanel;

                        if (panel != null)
                        {
                            var itemPanel = new alnevan.galnelio.hub.definition.visual.Panel();
                            itemsSection.Panel(itemPanel);
                            foreach (var panelControl in panel.Controls)
                                populateChildControls(view, viewDef, panelControl, itemPanel);
                        }

                        // Columns are matched to child controls by 1-based column position; for
                        // example, the third column uses the child whose Position.Column is 3, and
                        // a column with no such child adds no field.
                        int columnIndex = 1;
                        foreach (var column in settings.Columns)
                        {
                            var columnControl = control.Controls.FirstOrDefault(o => o.Position.Column == columnIndex);
                            if (columnControl != null)
                            {
                                addItemsFieldForControl(itemsSection, columnControl, column.Label);
                            }

                            columnIndex++;
                        }
                    }

                    // The DataSheet branch does not continue, so the type checks that follow are
                    // still evaluated but match nothing for a DataSheet.
                    if (control.Type == "Field")
                    {
                        addFieldForControl(section, control, fieldLabel);
                    }
                }
            }

        }

        /// <summary>
        /// Maps a legacy field control onto the hub visual for its field type and adds it to the
        /// section; types not listed, and Vault, File and Chart managers, add nothing.
        /// </summary>
        void addFieldForControl<TVisual>(TVisual section, Control field, string label)
            where TVisual : Visual<TVisual>
        {
            switch (field.FieldType)
            {
                case FieldControlType.AutoNumber:
                    addField<AutoNumber>(section, field, label, new AutoNumber());
                    break;
                case FieldControlType.Date:
                    addField<alnevan.galnelio.hub.definition.visual.Date>(section, field, label, new alnevan.galnelio.hub.definition.visual.Date());
                    break;
                case FieldControlType.Number:
                    addField<alnevan.galnelio.hub.definition.visual.Number>(section, field, label, new alnevan.galnelio.hub.definition.visual.Number());
                    break;
                case FieldControlType.Text:
                    addField<TextBox>(section, field, label, new TextBox(), textBox =>
                    {
                        // The line count is the height in pixels divided by 17, plus one: "60"
                        // gives 60 / 17 + 1 = 4 lines, while "10" gives 1 line and leaves the
                        // default. A height that does not parse reads as 0 and also leaves the
                        // default.
                        if (!string.IsNullOrEmpty(field.Position.Size.Height))
                        {
                            int height;
                            int.TryParse(field.Position.Size.Height, out height);
                            var lines = height / 17 + 1;
                            if (lines > 1)
                                textBox.Lines(lines);
                        }
                    });
                    break;
                case FieldControlType.Display:
                    addField<TextBlock>(section, field, label, new TextBlock());
                    break;
                case FieldControlType.SingleSelection:
                    addField<Lookup>(section, field, label, new Lookup(), lookup =>
                    {
                        if (!string.IsNullOrEmpty(field.LookupDataSource))
                            lookup.List(field.LookupDataSource);
                    });
                    break;
                case FieldControlType.DropDown:
                    addField<AutoCompleteLookup>(section, field, label, new AutoCompleteLookup(), lookup =>
                    {
                        if (!string.IsNullOrEmpty(field.LookupDataSource))
                            lookup.List(field.LookupDataSource);
                    });
                    break;
                case FieldControlType.MultiChoice:
                    // MultiChoice fields are told apart by the name of the first source of their
                    // data source; two names get dedicated selects and anything else a generic
                    // Select backed by a translated query.
                    var underLyingDataSource = getUnderlyingDataSource(_app.DataSources().OfType<alnevan.galnelio.datasource.LegacyDataSource> ().Select(lds => lds.DataSource()), field);
                    if (underLyingDataSource == "alnevan_Cost.StatusScriptedDataSource")
                    {
                        addField<CostItemStatusSelect>(section, field, label, new CostItemStatusSelect(), select => select.ItemsSource(new ItemsSource().DisplayPath("Name")));
                    }
                    else if (underLyingDataSource == "alnevan_WorkBreakdown.ActivityCodeLookupBySearchField")
                    {
                        addField<WorkBreakdownItemSelect>(section, field, label, new WorkBreakdownItemSelect(), select =>
                            select.ItemType(WorkBreakdownItemType.Task));
                    }
                    else
                        addField<alnevan.galnelio.hub.definition.visual.Select>(section, field, label, new alnevan.galnelio.hub.definition.visual.Select(), select => select.ItemsSource(mapItemsDataSourceToItemsSource(_app.DataSources().OfType<alnevan.galnelio.datasource.LegacyDataSource>().Select(lds => lds.DataSource()), field)));
                    break;
                case FieldControlType.LocationComboBox:
                    // Six contact data sources map to ContactSelect and the company search to
                    // CompanySelect; these take no query from the data source.
                    if (field.ItemsDataSource == "alnevan_PeopleManager.ContactLookupBySearchField" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactLookupBySearchFieldNoLocalContacts" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactCompanyLookupBySearchField" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactLookupBySearchFieldWithOfficeAndCompany" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactLookupBySearchFieldWithCompanyAndOffices" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactCompanyOfficeLookupBySearchField")
                    {
                        addField<ContactSelect>(section, field, label, new ContactSelect(), contactSelect =>
                        {
                        });
                        break;
                    }
                    else if (field.ItemsDataSource == "alnevan_CompanyManager.CompanyLookupBySearchField")
                    {
                        addField<CompanySelect>(section, field, label, new CompanySelect(), companySelect =>
                        {
                        });
                        break;
                    }
                    else if (field.ItemsDataSource == "alnevan_Cost.StatusScriptedDataSource")
                    {
                        addField<CostItemStatusSelect>(section, field, label, new CostItemStatusSelect(), select => select.ItemsSource(new ItemsSource().DisplayPath("Name")));
                        break;
                    }
                    else if (field.ItemsDataSource == "alnevan_WorkBreakdown.ActivityCodeLookupBySearchField")
                    {
                        addField<WorkBreakdownItemSelect>(section, field, label, new WorkBreakdownItemSelect(), select => select.ItemType(WorkBreakdownItemType.Task));
                        break;
                    }
                    else
                        addField<TagBox>(section, field, label, new TagBox(), tagBox =>
                        {
                            // Any other data source becomes a TagBox whose query, data path,
                            // parameter paths and label path come from the legacy data source
                            // settings.
                            var settings = field.Settings as TagBoxSettings;
                            tagBox.Query(translateDataSourceQuery(field.ItemsDataSource, settings?.FilterParameter));
                            if (!string.IsNullOrEmpty(field.ItemsDataSourceField))
                                tagBox.DataPath(translateDataSourceFieldToPath(field.ItemsDataSourceField));
                            if (field.ItemsDataSourceParameters?.Count > 0)
                            {
                                foreach (var parameter in translateDataSourceParameters(field.ItemsDataSourceParameters))
                                    tagBox.QueryParameterPath(parameter);
                            }
                            if (!string.IsNullOrEmpty(settings?.LabelAttributeName))
                            {
                                tagBox.LabelPaths().Default(translateDataSourceFieldToPath(settings?.LabelAttributeName));
                            }
                        });
                    break;
                case FieldControlType.Reference:
                    // References fields are added without a label; their capabilities are copied
                    // from ReferenceControlSettings when the control has them.
                    addField<References>(section, field, label: null, new References(), references =>
                        {
                            if (field.Settings is ReferenceControlSettings settings)
                            {
                                references.CanAdd(settings.CanAdd);
                                references.CanDownload(settings.CanDownload);
                                references.CanEdit(settings.CanEdit);
                                references.CanManageCompositeDocuments(settings.CanManageCompositeDocuments);
                                references.CanMarkup(settings.CanMarkup);
                                // CanMarkupExtract is a tri-state type in the settings, so only an
                                // explicit True enables it.
                                references.CanMarkupExtract(settings.CanMarkupExtract == alnevan.galnelio.common.BooleanType.True);
                                references.CanOpen(settings.CanOpen);
                                references.CanRemove(settings.CanRemove);
                                references.CanUpdate(settings.CanUpdate);
                                references.HasFormLetters(settings.CanAddFormLetters);
                            }
                        });
                    break;
                case FieldControlType.VaultManager:
                case FieldControlType.FileManager:
                case FieldControlType.ChartManager:
                    break;
            }
        }

        /// <summary>
        /// Column counterpart of addFieldForControl for DataSheet items. Text has no line count,
        /// DropDown and the cost status MultiChoice add nothing, and AutoNumber, Reference and the
        /// manager types are skipped.
        /// </summary>
        void addItemsFieldForControl(Items section, Control field, string label)
        {
            switch (field.FieldType)
            {
                case FieldControlType.Date:
                    addItemsField<DateItemsField>(section, field, label, new DateItemsField());
                    break;
                case FieldControlType.Number:
                    addItemsField<NumberItemsField>(section, field, label, new NumberItemsField());
                    break;
                case FieldControlType.Text:
                    addItemsField<TextBoxItemsField>(section, field, label, new TextBoxItemsField(), textBox => { });
                    break;
                case FieldControlType.Display:
                    addItemsField<TextBlockItemsField>(section, field, label, new TextBlockItemsField());
                    break;
                case FieldControlType.SingleSelection:
                    addItemsField<LookupItemsField>(section, field, label, new LookupItemsField(), lookup =>
                    {
                        if (!string.IsNullOrEmpty(field.LookupDataSource))
                            lookup.List(field.LookupDataSource);
                    });
                    break;
                case FieldControlType.MultiChoice:
                    var underLyingDataSource = getUnderlyingDataSource(_app.DataSources().OfType<alnevan.galnelio.datasource.LegacyDataSource> ().Select(lds => lds.DataSource()), field);
                    // The cost status data source has no column field for MultiChoice, although
                    // LocationComboBox columns get one below.
                    if (underLyingDataSource == "alnevan_Cost.StatusScriptedDataSource")
                    {
                        break;
                    }
                    else
                        addItemsField<SelectItemsField>(section, field, label, new SelectItemsField(), select => select.ItemsSource(mapItemsDataSourceToItemsSource(_app.DataSources().OfType<alnevan.galnelio.datasource.LegacyDataSource>().Select(lds => lds.DataSource()), field)));
                    break;
                case FieldControlType.LocationComboBox:
                    if (field.ItemsDataSource == "alnevan_PeopleManager.ContactLookupBySearchField" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactLookupBySearchFieldNoLocalContacts" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactCompanyLookupBySearchField" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactLookupBySearchFieldWithOfficeAndCompany" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactLookupBySearchFieldWithCompanyAndOffices" ||
                        field.ItemsDataSource == "alnevan_PeopleManager.ContactCompanyOfficeLookupBySearchField")
                    {
                        addItemsField<ContactSelectItemsField>(section, field, label, new ContactSelectItemsField(), contactSelect =>
                        {
                        });
                        break;
                    }
                    else if (field.ItemsDataSource == "alnevan_CompanyManager.CompanyLookupBySearchField")
                    {
                        addItemsField<CompanySelectItemsField>(section, field, label, new CompanySelectItemsField(), companySelect =>
                        {
                        });
                        break;
                    }
                    else if (field.ItemsDataSource == "alnevan_Cost.StatusScriptedDataSource")
                    {
                        addItemsField<CostItemStatusSelectItemsField>(section, field, label, new CostItemStatusSelectItemsField(), select => select.ItemsSource(new ItemsSource().DisplayPath("Name")));
                        break;
                    }
                    else if (field.ItemsDataSource == "alnevan_WorkBreakdown.ActivityCodeLookupBySearchField")
                    {
                        addItemsField<WorkBreakdownItemSelectItemsField>(section, field, label, new WorkBreakdownItemSelectItemsField(), select => select.ItemType(WorkBreakdownItemType.Task));
                        break;
                    }
                    else
                        addItemsField<TagBoxItemsField>(section, field, label, new TagBoxItemsField(), tagBox =>
                        {
                            var settings = field.Settings as TagBoxSettings;
                            tagBox.Query(translateDataSourceQuery(field.ItemsDataSource, settings?.FilterParameter));
                            if (!string.IsNullOrEmpty(field.ItemsDataSourceField))
                                tagBox.DataPath(translateDataSourceFieldToPath(field.ItemsDataSourceField));
                            if (field.ItemsDataSourceParameters?.Count > 0)
                            {
                                foreach (var parameter in translateDataSourceParameters(field.ItemsDataSourceParameters))
                                    tagBox.QueryParameterPath(parameter);
                            }
                            if (!string.IsNullOrEmpty(settings?.LabelAttributeName))
                            {
                                tagBox.LabelPaths().Default(translateDataSourceFieldToPath(settings?.LabelAttributeName));
                            }
                        });
                    break;
                case FieldControlType.AutoNumber:
                case FieldControlType.VaultManager:
                case FieldControlType.FileManager:
                case FieldControlType.Reference:
                case FieldControlType.ChartManager:
                    break;
            }
        }

        /// <summary>
        /// Returns the entity def of a data source with exactly one source, or null for an empty
        /// name, an unknown data source, or one reading from several sources.
        /// </summary>
        protected string getDataSourceEntityDef(string fqDataSourceName)
        {
            if (string.IsNullOrEmpty(fqDataSourceName))
                return null;

            // App data sources are matched by object name, while the resolver fallback gets the
            // fully qualified name.
            var dataSourceName = ObjectNameHelper.GetObjectNameFromCompositeName(fqDataSourceName);
            DataSource dataSource = _app.DataSources().OfType<alnevan.galnelio.datasource.LegacyDataSource> ().Select(lds => lds.DataSource()).FirstOrDefault(o => o.Name == dataSourceName);
            dataSource ??= _resolver?.GetDataSource(fqDataSourceName);
            if (dataSource?.From?.Count == 1)
            {
                return dataSource.From[0].EntityDef;
            }

            return null;
        }

        /// <summary>
        /// Returns the query name a field should use for a legacy data source: "" for an empty
        /// name, a known query name, a converted query's name, or "Unknown ItemsDataSource
        /// &lt;name&gt;" when the source cannot be found.
        /// </summary>
        protected string translateDataSourceQuery(string dataSourceName, string filterParameter = null)
        {
            if (string.IsNullOrEmpty(dataSourceName))
                return "";

            //Attempt to get the query by understanding the data source.
            string queryName = null;
            // Known data sources are matched on the full name as given; their query definitions
            // come from _knownQueries when populateUsedQueries runs.
            if (_knownDataSources.TryGetValue(dataSourceName, out queryName))
            {
                //Add the query to the list of queries to add.
                _usedQueries.Add(queryName);
            }
            else
            {
                // Unlike getDataSourceEntityDef, the app lookup compares the name as given without
                // taking its object name.
                DataSource dataSource = _app.DataSources().OfType<alnevan.galnelio.datasource.LegacyDataSource> ().Select(lds => lds.DataSource()).FirstOrDefault(o => o.Name == dataSourceName);
                dataSource ??= _resolver?.GetDataSource(dataSourceName);
                if (dataSource != null)
                {
                    Query query;
                    // A cached conversion is reused, so a later call with a different filter
                    // parameter gets the first call's query.
                    if (!_convertedQueries.TryGetValue(dataSourceName, out query))
                    {
                        query = dataSource.ToQuery(true);
                        if (!string.IsNullOrEmpty(filterParameter))
                        {
                            // The filter parameter placeholder is redirected to the search text;
                            // for filter parameter "Code", condition values equal to
                            // "{Parameters.Code}" become "{Search.Text}".
                            changeConditionValue(query.Condition(), "{Parameters." + filterParameter + "}", "{Search.Text}");
                        }
                        _convertedQueries[dataSourceName] = query;
                    }

                    queryName = query.Name();
                }
                else
                {
                    // The unresolved name is returned as the query name and is not added to any
                    // query set.
                    queryName = "Unknown ItemsDataSource " + dataSourceName;
                }
            }

            return queryName;
        }

        /// <summary>
        /// Replaces a condition value by exact string match, recursing through AnyOf and AllOf
        /// groups; other condition types are left untouched.
        /// </summary>
        protected void changeConditionValue(Condition condition, string oldValue, string newValue)
        {
            if (condition == null)
                return;

            if (condition is DataCondition)
            {
                var dataCondition = condition as DataCondition;
                if (dataCondition.Value() == oldValue)
                {
                    dataCondition.Value(newValue);
                }

            }
            else if (condition is AnyOfCondition || condition is AllOfCondition)
            {
                // Both group types are walked through the shared PropertiedCollection<Condition>
                // base.
                foreach (var c in (PropertiedCollection<Condition>)condition)
                {
                    changeConditionValue(c, oldValue, newValue);
                }
            }
        }

        /// <summary>
        /// Lazily yields a query parameter path per legacy parameter, turning attribute bindings
        /// into dotted paths and passing other values through unchanged.
        /// </summary>
        IEnumerable<QueryParameterPath> translateDataSourceParameters(alnevan.galnelio.parameter.ParameterCollection parameters)
        {
            // TriggerType parameters produce no path.
            var notApplicableInHub = new HashSet<string>() { "TriggerType" };
            foreach (var parameter in parameters)
            {
                if (notApplicableInHub.Contains(parameter.Name))
                    continue;

                string value = parameter.Value;
                string attributeName = null;
                string entityAttributeName = null;

                // Only a value with "Attributes[" after its first character is parsed; a match at
                // index 0 is treated as absent.
                int iAttributeName = value.IndexOf("Attributes[");
                if (iAttributeName > 0)
                {
                    iAttributeName += "Attributes[".Length;
                    var iAttributeNameStop = value.IndexOf("]", iAttributeName);
                    if (iAttributeNameStop > 0)
                    {
                        attributeName = translateDataSourceFieldToPath(value.Substring(iAttributeName, iAttributeNameStop - iAttributeName));
                    }

                    // Reads the text between "Data.Value." and the closing brace; for
                    // "{DataSources[D].Entities.Current.Entity.Attributes[Contact].Data.Value.Key.Id}"
                    // that is "Key.Id", and the attribute part is "Contact".
                    int iEntityName = value.IndexOf("Data.Value.", iAttributeName);
                    var iEntityNameStop = value.IndexOf("}", iAttributeName);
                    if (iEntityName > 0 && iEntityNameStop > 0)
                    {
                        iEntityName += "Data.Value.".Length;
                        entityAttributeName = value.Substring(iEntityName, iEntityNameStop - iEntityName);
                    }
                }

                if (!string.IsNullOrEmpty(attributeName) && !string.IsNullOrEmpty(entityAttributeName))
                {
                    // Key segments are dropped from the entity path, so "Key.Id" becomes "Id" and
                    // the example above yields the path "Contact.Id".
                    entityAttributeName = entityAttributeName.Replace(".Key.", ".");
                    if (entityAttributeName.StartsWith("Key."))
                        entityAttributeName = entityAttributeName.Substring("Key.".Length);

                    value = attributeName + "." + entityAttributeName;
                }

                // When either part is missing the original value is used as the path.
                yield return new QueryParameterPath().Name(parameter.Name).Path(value);
            }
        }

        /// <summary>
        /// Returns the name of the first source of the control's items data source, or null when
        /// the control has none or it cannot be found in the app or through the resolver.
        /// </summary>
        string getUnderlyingDataSource(IEnumerable<DataSource> dataSources, Control control)
        {
            if (!string.IsNullOrEmpty(control.ItemsDataSource))
            {
                var dataSourceName = ObjectNameHelper.GetObjectNameFromCompositeName(control.ItemsDataSource);
                var dataSource = dataSources.FirstOrDefault(o => o.Name == dataSourceName);
                // An app data source found by object name returns here without consulting the
                // resolver.
                if (dataSource != null)
                    return dataSource.From.FirstOrDefault()?.Name;
                dataSource ??= _resolver?.GetDataSource(control.ItemsDataSource);
                if (dataSource != null)
                    return dataSource.From.FirstOrDefault()?.Name;
            }

            return null;
        }

        /// <summary>
        /// Builds the items source for a Select from the control's items data source; returns null
        /// when there is no query name.
        /// </summary>
        ItemsSource mapItemsDataSourceToItemsSource(IEnumerable<DataSource> dataSources, Control control)
        {
            var query = translateDataSourceQuery(control.ItemsDataSource);
            ItemsSource itemsSource = null;
            // An unknown data source still yields an items source, using the "Unknown
            // ItemsDataSource" name as its query.
            if (!string.IsNullOrEmpty(query))
            {
                itemsSource = new ItemsSource().Query(query);

                if (!string.IsNullOrEmpty(control.ItemsDataSourceField))
                    itemsSource.Path(translateDataSourceFieldToPath(control.ItemsDataSourceField));

                if (control.ItemsDataSourceParameters?.Count > 0)
                {
                    foreach (var parameter in translateDataSourceParameters(control.ItemsDataSourceParameters))
                        itemsSource.QueryParameterPath(parameter);
                }
            }

            return itemsSource;
        }

        #region workflow action to command
        /// <summary>
        /// Translates a workflow action invoked from a step into hub terms: an event on the step
        /// named after the action holding messages, guard assertions, map directives and a StepTo,
        /// and on the command an Up map and an EventDirective that raises that event.
        /// </summary>
        void populateWorkflowActionCommand(WorkflowDef workflowDef, WorkflowStepDef step, Step hubStep, Command command, Dictionary<string, WorkflowAction> workflowActionsByName, string targetStepAction)
        {
            var activitiesToMap = new List<Activity>();
            OnEvent onEvent = null;
            StepToDirective stepToDirective = null;

            WorkflowAction workflowAction;
            // When the action name is not a workflow action, only the EventDirective is added to
            // the command.
            if (workflowActionsByName.TryGetValue(targetStepAction, out workflowAction))
            {
                // Only the first StepTransition activity decides the target step.
                var callWorkflowActivity = workflowAction.Activities.Where(o => o.ActivityType == ActivityType.StepTransition).FirstOrDefault();
                WorkflowStepTransition transition = null;
                var targetStep = ((StepTransitionActivitySettings)callWorkflowActivity?.Settings)?.Target;
                if (!string.IsNullOrEmpty(targetStep))
                {
                    //Add transition guard validation to action events
                    transition = workflowDef.StepTransitions.Where(o => o.Source == step.Name && o.Target == targetStep).SingleOrDefault();
                    // SingleOrDefault throws if several transitions share this source and target;
                    // when none does, a transition with empty source into the target is used
                    // instead.
                    if (transition == null)
                    {
                        transition = workflowDef.StepTransitions.Where(o => string.IsNullOrEmpty(o.Source) && o.Target == targetStep).FirstOrDefault();
                    }
                    else if (transition.Activities != null)
                    {
                        // Map activities are taken only from a transition that starts at this
                        // step, not from the empty-source fallback.
                        activitiesToMap.AddRange(transition.Activities.Where(o => o.ActivityType == ActivityType.Map));
                    }
                }

                // The action's own map activities follow those of the transition, so with
                // duplicate targets the action's entries win after deduplication.
                activitiesToMap.AddRange(workflowAction.Activities.Where(o => o.ActivityType == ActivityType.Map));

                // The event is built once per action name per step; when it already exists,
                // onEvent stays null and no messages, assertions or StepTo are added again.
                if (!hubStep.OnEvents().Any(o => o.Event() == targetStepAction))
                {
                    onEvent = new OnEvent();
                    onEvent.Event(targetStepAction);

                    // Directive order on the new event: the action's immediate messages, the guard
                    // assertion, the transition's messages, then the None map and the StepTo added
                    // further down.
                    populateMessageEvents(workflowAction.Activities, onEvent);

                    // Guards are asserted only for a transition that starts at this step; guards
                    // on empty-source transitions are asserted on entry by populateStepTransition.
                    if (!string.IsNullOrEmpty(transition?.Source))
                        populateAssertions(transition?.Guards, onEvent);

                    if (transition?.Activities != null)
                        populateMessageEvents(transition.Activities, onEvent);

                    if (!string.IsNullOrEmpty(targetStep))
                    {
                        stepToDirective = new StepToDirective().Step(targetStep);
                    }

                    hubStep.OnEvent(onEvent);
                }
            }

            // Each map activity's entity transform fills the None map, or the Up map when its
            // source and target entity defs differ.
            if (activitiesToMap.Count > 0)
            {
                var noneMap = new MapDirective().Direction(Direction.None);
                var upMap = new MapDirective().Direction(Direction.Up);

                foreach (var activity in activitiesToMap)
                {
                    var transformName = ObjectNameHelper.GetObjectNameFromCompositeName((activity.Settings as EntityTransformActivitySettings)?.EntityTransformName);
                    // Passes the object name of the activity's transform; activities without
                    // EntityTransformActivitySettings pass a null name and add nothing.
                    translateEntityTransform(transformName, m => noneMap.Mapping(m), a => noneMap.Assignment(a), m => upMap.Mapping(m), a => upMap.Assignment(a));
                }

                removeDuplicateMappings(noneMap);
                removeDuplicateMappings(upMap);

                // The Up map is added to the command even when empty; the clean-up pass in Execute
                // removes empty map directives.
                command.Directive(upMap);
                // A non-empty None map goes on the new event, or onto the command when the event
                // already existed.
                if (noneMap.Assignments().Count() > 0 || noneMap.Mappings().Count() > 0)
                {
                    if (onEvent != null)
                        onEvent.Directive(noneMap);
                    else
                        command.Directive(noneMap);
                }
            }

            // The StepTo is appended last, after any map, so the event's directives end with the
            // move to the target step.
            if (onEvent != null && stepToDirective != null)
                onEvent.Directive(stepToDirective);
            // Every command built here raises the event named after the workflow action.
            command.Directive(new EventDirective().Name(targetStepAction));
        }
        #endregion

        /// <summary>
        /// Adds the entry side of a step: guards, messages and maps of the first transition with
        /// empty source whose target is this step, all placed on a new OnEnter event.
        /// </summary>
        void populateStepTransition(WorkflowDef workflowDef, WorkflowStepDef step, Step hubStep, Dictionary<string, WorkflowAction> workflowActionsByName)
        {
            var activitiesToMap = new List<Activity>();
            OnEvent onEvent = null;
            WorkflowStepTransition transition = null;
            //Add transition guard validation to action events
            transition = workflowDef.StepTransitions.Where(o => string.IsNullOrEmpty(o.Source) && o.Target == hubStep.Name()).FirstOrDefault();
            // Only Map activities of that transition are translated into map directives.
            if (transition?.Activities != null)
            {
                activitiesToMap.AddRange(transition.Activities.Where(o => o.ActivityType == ActivityType.Map));
            }

            // When the step already has an OnEnter event, onEvent stays null and nothing below is
            // attached to it.
            if (!hubStep.OnEvents().Any(o => o.Event() == "OnEnter"))
            {
                onEvent = new OnEvent();
                onEvent.Event("OnEnter");
                hubStep.OnEvent(onEvent);
            }

            // Returns at once when the transition is missing or has no guards.
            populateAssertions(transition?.Guards, onEvent);

            if (transition?.Activities != null)
                populateMessageEvents(transition.Activities, onEvent);

            // Unlike populateWorkflowActionCommand, both maps go on the OnEnter event and each is
            // added only when it holds entries.
            if (activitiesToMap.Count > 0)
            {
                var noneMap = new MapDirective().Direction(Direction.None);
                var upMap = new MapDirective().Direction(Direction.Up);

                foreach (var activity in activitiesToMap)
                {
                    var transformName = ObjectNameHelper.GetObjectNameFromCompositeName((activity.Settings as EntityTransformActivitySettings)?.EntityTransformName);
                    translateEntityTransform(transformName, m => noneMap.Mapping(m), a => noneMap.Assignment(a), m => upMap.Mapping(m), a => upMap.Assignment(a));
                }

                removeDuplicateMappings(noneMap);
                removeDuplicateMappings(upMap);

                if (noneMap.Assignments().Count() > 0 || noneMap.Mappings().Count() > 0)
                {
                    onEvent.Directive(noneMap);
                }

                if (upMap.Assignments().Count() > 0 || upMap.Mappings().Count() > 0)
                {
                    onEvent.Directive(upMap);
                }
            }
        }

        /// <summary>
        /// Keeps only the last assignment and the last mapping for each target attribute; walking
        /// in reverse lets the first occurrence seen be the one kept. For example, assignments to A
        /// ("x"), B and A ("y") leave B and A ("y").
        /// </summary>
        void removeDuplicateMappings(MapDirective map)
        {
            var uniqueMaps = new HashSet<string>();
            var duplicates = new List<Assignment>();
            // Assignments and mappings are deduplicated separately, so an assignment and a mapping
            // to the same target both remain.
            foreach (var assignment in map.Assignments().Reverse())
            {
                if (uniqueMaps.Contains(assignment.To()))
                    duplicates.Add(assignment);
                else
                    uniqueMaps.Add(assignment.To());
            }

            duplicates.ForEach(o => map.RemoveAssignment(o));

            uniqueMaps.Clear();

            var mappingsToRemove = new List<Mapping>();
            foreach (var mapping in map.Mappings().Reverse())
            {
                if (uniqueMaps.Contains(mapping.To()))
                    mappingsToRemove.Add(mapping);
                else
                    uniqueMaps.Add(mapping.To());
            }

            mappingsToRemove.ForEach(o => map.RemoveMapping(o));
        }

        /// <summary>
        /// Same last-wins deduplication as the MapDirective overload, applied to a task def's own
        /// assignments and mappings.
        /// </summary>
        void removeDuplicateMappings(TaskDef taskDef)
        {
            var uniqueMaps = new HashSet<string>();
            var duplicates = new List<Assignment>();
            foreach (var assignment in taskDef.Assignments().Reverse())
            {
                if (uniqueMaps.Contains(assignment.To()))
                    duplicates.Add(assignment);
                else
                    uniqueMaps.Add(assignment.To());
            }

            duplicates.ForEach(o => taskDef.RemoveAssignment(o));

            uniqueMaps.Clear();

            var mappingsToRemove = new List<Mapping>();
            foreach (var mapping in taskDef.Mappings().Reverse())
            {
                if (uniqueMaps.Contains(mapping.To()))
                    mappingsToRemove.Add(mapping);
                else
                    uniqueMaps.Add(mapping.To());
            }

            mappingsToRemove.ForEach(o => taskDef.RemoveMapping(o));
        }

        /// <summary>
        /// Fills a task from the first CreateTask activity in the target step's OnEnter event. The
        /// view lookup uses the short form name.
        /// </summary>
        void populateTaskDefForStep(WorkflowDef workflowDef,
                                    Dictionary<string, View> views,
                                    TaskDef taskDef,
                                    string stepName)
        {
            // When the step does not exist the task def keeps only what the caller set, which is
            // its name.
            var step = workflowDef.Steps.FirstOrDefault(o => o.Name == stepName);
            if (step == null)
                return;

            // Only OnEnter events are searched; an activity whose settings are not
            // CreateTaskActivitySettings yields null and can make FirstOrDefault return null.
            var taskSettings = step.Events.Where(o => o.Type == WorkflowEventType.OnEnter)
                .SelectMany(e => e.Activities.Where(o => o.ActivityType == ActivityType.CreateTask)
                .Select(o => o.Settings as CreateTaskActivitySettings))
                .FirstOrDefault();

            if (taskSettings != null)
            {
                // The subject is used as is, without the view-title fallback that step events
                // apply.
                taskDef.Label(taskSettings.Subject);
                taskDef.ViewDef(ObjectNameHelper.GetObjectNameFromCompositeName(taskSettings.WorkflowForm));
                taskDef.EntityDef(getEntityTransformTargetEntityDef(taskSettings.EntityTransformName));

                View view;
                if (views.TryGetValue(ObjectNameHelper.GetObjectNameFromCompositeName(taskSettings.WorkflowForm), out view))
                {
                    populateTaskDefPortableViews(workflowDef, view, taskDef);
                }
            }
        }

        /// <summary>
        /// Adds a portable view to the task def for each quick viewer item in the form view's menu,
        /// either a named menu from the workflow resources or the view's inline menu.
        /// </summary>
        void populateTaskDefPortableViews(WorkflowDef workflowDef, View view, TaskDef taskDef)
        {
            List<alnevan.galnelio.ui.MenuItem> quickViewerItems = null;
            // A menu reference is resolved by object name among the workflow's menus only; only
            // top-level items are examined, not nested ones.
            if (!string.IsNullOrEmpty(view.Menu?.Ref))
            {
                var menuName = ObjectNameHelper.GetObjectNameFromCompositeName(view.Menu.Ref);
                quickViewerItems = workflowDef.Resources.Menus.Where(o => o.Name == menuName)
                    .FirstOrDefault()?.MenuItems?.Where(o => o.Action?.Target == "alnevan_Core.QuickViewerView").ToList();
            }
            else
            {
                quickViewerItems = view.Menu?.MenuItems?.Where(o => o.Action?.Target == "alnevan_Core.QuickViewerView").ToList();
            }

            // Nothing is added when the view has no menu or the referenced menu is not found.
            if (quickViewerItems == null)
                return;

            foreach (var menuItem in quickViewerItems)
            {
                // Unlike populatePortableViews, the report comes from the "EntityView" parameter,
                // the entity def is taken from the item, and no Usage is set.
                var reportName = menuItem.Action.Parameters["EntityView"];
                var entityDef = menuItem.Action.Parameters["EntityDefName"];

                taskDef.PortableView(new PortableView().Name(ObjectNameHelper.GetObjectNameFromCompositeName(reportName))
                    .Report(ObjectNameHelper.GetObjectNameFromCompositeName(reportName))
                    .EntityDef(entityDef)
                    .Label(menuItem.Label));
            }
        }

        /// <summary>
        /// Converts CreateActivityNotification activities into message directives on the given
        /// event.
        /// </summary>
        void populateMessageEvents(List<Activity> activities, OnEvent hubEvent)
        {
            var messageItems = activities.Where(o => o.ActivityType == ActivityType.CreateActivityNotification).ToList();
            if (messageItems.Count > 0)
            {
                foreach (var activity in messageItems)
                {
                    var messageActivitySettings = activity.Settings as CreateActivityNotificationSettings;
                    foreach (var m in messageActivitySettings.ActivityNotifications)
                    {
                        switch (m.ScheduleType)
                        {
                            case ScheduleType.Immediate:
                                // An immediate notification is sent to the object name of the
                                // activity's owner role, with subject and body passed through
                                // translateNotificationText.
                                hubEvent.Directive(new MessageDirective().Actors(ObjectNameHelper.GetObjectNameFromCompositeName(messageActivitySettings.OwnerRole)).Subject(translateNotificationText(m.Subject)).Body(translateNotificationText(m.Body)));
                                break;
                            case ScheduleType.Exact:
                            case ScheduleType.Interval:
                                //Future blast won't migrate
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the hub def's LogDef from data view defs whose data source reads this entity, and
        /// a Log for each data view using one of those defs.
        /// </summary>
        void populateLogInfo(HubDef hubDef)
        {
            var populated = new HashSet<string>();
            var logDef = new LogDef();
            // The LogDef is attached even when no data view qualifies.
            hubDef.LogDef(logDef);

            var migratedDataViewDefs = new HashSet<string>();
            foreach (var appConfiguration in _app.AppConfigurations)
            {
                foreach (var dataViewDef in appConfiguration.DataViewConfiguration.DataViewsDef)
                {
                    // A data view def qualifies only when its data source has exactly one source
                    // whose entity def equals _entityDef.
                    if (_entityDef != getDataSourceEntityDef(dataViewDef.DataSource.Ref))
                        continue;

                    foreach (var column in dataViewDef.ColumnsDef)
                    {
                        // Field def names drop "_Column", so "Status_Column" becomes "Status"; the
                        // path is the object name of the column control's data source field.
                        var fieldDef = new FieldDef().Name(column.Name.Replace("_Column", ""))
                            .Path(ObjectNameHelper.GetObjectNameFromCompositeName(column.Control?.DataSourceField));

                        // A label such as "[Status]" is taken as the data tag "Status" when the
                        // app defines that tag; otherwise the label text is kept as is.
                        var dataTagName = column.Label?.TrimStart('[')?.TrimEnd(']');
                        if (_app.DataTags.Any(o => o.Name == dataTagName))
                        {
                            fieldDef.DataTag(dataTagName);
                        }
                        else if (!string.IsNullOrWhiteSpace(column.Label))
                            fieldDef.Label(column.Label);

                        // Field defs are unique by path; a later column with the same path is
                        // dropped.
                        if (!populated.Contains(fieldDef.Path()))
                        {
                            populated.Add(fieldDef.Path());
                            logDef.FieldDef(fieldDef);
                        }
                    }

                    // Recorded with the app prefix because data views reference their def by the
                    // qualified name; the set keeps growing across configurations.
                    migratedDataViewDefs.Add(_appName + "." + dataViewDef.Name);
                }

                // Each data view over a migrated def becomes a Log whose fields reference field
                // defs by column name without "_Column".
                foreach (var dataView in appConfiguration.DataViewConfiguration.DataViews.Where(o => migratedDataViewDefs.Contains(o.DataViewDef)))
                {
                    var log = new alnevan.galnelio.hub.definition.Log().Label(dataView.Label).ShowPrinting(true).ShowCharting(false).ShowSearch(true).ShowSettingsConfig(true);
                    foreach (var columnRef in dataView.ColumnsReferences)
                    {
                        log.Field(new Field().FieldDef(columnRef.ColumnDef.Replace("_Column", "")));
                    }

                    // A data view with no column references adds no log.
                    if (log.Fields().Count > 0)
                        hubDef.Log(log);
                }
            }
        }

        /// <summary>
        /// Adds one assertion directive to the event with an Assert per guard, carrying the guard's
        /// error detail and the negation of the guard's condition.
        /// </summary>
        void populateAssertions(List<WorkflowGuard> guards, OnEvent hubEvent)
        {
            if (guards == null || guards.Count == 0)
                return;

            var assertionDirective = new AssertionDirective();
            hubEvent.Directive(assertionDirective);
            foreach (var guard in guards)
            {
                var assert = new Assert().Message(guard.Error?.Detail);

                assertionDirective.Assert(assert);

                // The guard condition is translated with parameter translation and then negated; a
                // guard without conditions gets a null condition if ToCondition returns null.
                assert.Condition(negate(guard.Conditions.ToCondition(translateParameters: true)));
            }
        }

        /// <summary>
        /// Negates a condition tree by De Morgan's laws: AllOf becomes AnyOf of negated children,
        /// AnyOf becomes AllOf, and each data condition flips to its complementary comparison. For
        /// example, AllOf(Status EqualTo Open, Amount GreaterThan 10) becomes AnyOf(Status
        /// NotEqualTo Open, Amount LessThanOrEqualTo 10).
        /// </summary>
        Condition negate(Condition input)
        {
            if (input == null)
                return null;

            Condition output;
            if (input is AllOfCondition)
            {
                output = new AnyOfCondition();
                foreach (var c in (PropertiedCollection<Condition>)input)
                {
                    output.Add(negate(c));
                }
            }
            else if (input is AnyOfCondition)
            {
                output = new AllOfCondition();
                foreach (var c in (PropertiedCollection<Condition>)input)
                {
                    output.Add(negate(c));
                }
            }
            else if (input is DataCondition)
            {
                // Builds a new DataCondition from the input's cloned properties and changes only
                // its comparison type.
                var dc = new DataCondition(input.Properties.Clone());
                output = dc;

                switch (dc.ConditionType())
                {
                    case DataConditionType.EqualTo:
                        dc.ConditionType(DataConditionType.NotEqualTo);
                        break;
                    case DataConditionType.NotEqualTo:
                        dc.ConditionType(DataConditionType.EqualTo);
                        break;
                    case DataConditionType.LessThan:
                        dc.ConditionType(DataConditionType.GreaterThanOrEqualTo);
                        break;
                    case DataConditionType.GreaterThanOrEqualTo:
                        dc.ConditionType(DataConditionType.LessThan);
                        break;
                    case DataConditionType.In:
                        dc.ConditionType(DataConditionType.NotIn);
                        break;
                    case DataConditionType.NotIn:
                        dc.ConditionType(DataConditionType.In);
                        break;
                    case DataConditionType.Contains:
                        dc.ConditionType(DataConditionType.DoesNotContain);
                        break;
                    case DataConditionType.DoesNotContain:
                        dc.ConditionType(DataConditionType.Contains);
                        break;
                    case DataConditionType.GreaterThan:
                        dc.ConditionType(DataConditionType.LessThanOrEqualTo);
                        break;
                    case DataConditionType.LessThanOrEqualTo:
                        dc.ConditionType(DataConditionType.GreaterThan);
                        break;
                    case DataConditionType.StartsWith:
                        dc.ConditionType(DataConditionType.NotStartsWith);
                        break;
                    case DataConditionType.NotStartsWith:
                        dc.ConditionType(DataConditionType.StartsWith);
                        break;
                    // A comparison type without a listed complement throws rather than producing a
                    // wrong assertion.
                    default:
                        throw new Exception($"Unknown ConditionType {dc.ConditionType()}");
                }
            }
            else
            {
                // Condition kinds other than AllOf, AnyOf and DataCondition also throw.
                throw new Exception($"Unknown condition type {input.GetType()}");
            }

            return output;
        }

        /// <summary>
        /// Returns "" when no transform name is given, the target entity def of the last app
        /// transform with that object name, or null when none matches.
        /// </summary>
        string getEntityTransformTargetEntityDef(string entityTransformName)
        {
            if (string.IsNullOrEmpty(entityTransformName))
                return "";

            var transformName = ObjectNameHelper.GetObjectNameFromCompositeName(entityTransformName);
            string result = null;
            foreach (var transform in _app.EntityTransforms)
            {
                if (transform.Name == transformName)
                    result = transform.Target.EntityDef;
            }

            return result;
        }

        /// <summary>
        /// Adds a command to the task def for each entity action in the step roles' entity action
        /// lists that the form's action bars reference; every command closes the task, and those
        /// bound to a workflow action also get its transition translated.
        /// </summary>
        void addTaskDefCommands(WorkflowDef workflowDef,
                                View view,
                                WorkflowStepDef workflowStepDef,
                                HubDef hubDef,
                                Step hubStep,
                                TaskDef taskDef,
                                Dictionary<string, EntityAction> entityActionsByName,
                                Dictionary<string, List<string>> entityActionRoles,
                                Dictionary<string, WorkflowAction> workflowActionsByName,
                                Action<Command> commandDirector = null)
        {
            if (view != null)
            {
                foreach (var control in view.Controls)
                {
                    // Action bars are searched depth-first under each top-level control of the
                    // form view.
                    var actionBars = findControlsOfType(control, "ActionBar");
                    actionBars.ForEach(actionBar =>
                    {
                        var actionList = actionBar.Menu?.EntityActionListName;
                        if (!string.IsNullOrEmpty(actionList))
                        {
                            // A list referenced by several roles produces its commands once per
                            // role.
                            foreach (var role in workflowStepDef.Roles)
                            {
                                role.EntityActionLists.ForEach(eal =>
                                {
                                    if (eal.Ref == actionList)
                                    {
                                        foreach (var entityAction in eal.EntityActions)
                                        {
                                            // The command name is the entity action's ref, which
                                            // is also the key for its label and its roles.
                                            var action = new Command();
                                            action.Name(entityAction.Ref);

                                            EntityAction ea;
                                            if (entityActionsByName.TryGetValue(entityAction.Ref, out ea))
                                            {
                                                action.Label(ea.MenuItem?.Label);
                                            }


                                            List<string> roles;
                                            if (entityActionRoles.TryGetValue(entityAction.Ref, out roles))
                                            {
                                                action.Actors(translateActors(hubDef, roles));
                                            }

                                            // The workflow action comes from the indexed entity
                                            // action's menu item; refs not in the index get only
                                            // the close directive.
                                            var workflowActionName = ea?.MenuItem?.Action?.Parameters["WorkflowAction"];

                                            if (!string.IsNullOrEmpty(workflowActionName))
                                            {
                                                // The close directive comes before the workflow
                                                // action directives, and the step event is added to
                                                // the hub step, not the task def.
                                                action.Directive(new TaskCloseDirective());
                                                populateWorkflowActionCommand(
                                                    workflowDef,
                                                    workflowStepDef,
                                                    hubStep,
                                                    action,
                                                    workflowActionsByName,
                                                    workflowActionName);
                                            }
                                            else
                                            {
                                                action.Directive(new TaskCloseDirective());
                                            }

                                            // The director sees each command before it is added,
                                            // which Execute uses to remove same-named step
                                            // commands.
                                            commandDirector?.Invoke(action);

                                            taskDef.Command(action);
                                        }
                                    }
                                });
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Translates a transform with no source or target prefix.
        /// </summary>
        void translateEntityTransform(string entityTransformName, Action<Mapping> mappingHandler, Action<Assignment> assignmentHandler, Action<Mapping> upMappingHandler = null, Action<Assignment> upAssignmentHandler = null)
        {
            translateEntityTransform(entityTransformName, "", "", mappingHandler, assignmentHandler, upMappingHandler, upAssignmentHandler);
        }

        /// <summary>
        /// Translates an app entity transform's attribute map into mappings and assignments handed
        /// to the given callbacks; nested transforms recurse with prefixed attribute paths.
        /// </summary>
        void translateEntityTransform(string entityTransformName, string sourcePrefix, string targetPrefix, Action<Mapping> mappingHandler, Action<Assignment> assignmentHandler, Action<Mapping> upMappingHandler = null, Action<Assignment> upAssignmentHandler = null)
        {
            var transformName = ObjectNameHelper.GetObjectNameFromCompositeName(entityTransformName);
            // The transform is found by object name; an unknown name produces nothing.
            var entityTransform = _app.EntityTransforms.FirstOrDefault(o => o.Name == transformName);

            // Prefixes get a trailing dot only when non-empty, so top-level paths carry no leading
            // dot.
            if (!string.IsNullOrEmpty(sourcePrefix))
                sourcePrefix = sourcePrefix + ".";

            if (!string.IsNullOrEmpty(targetPrefix))
                targetPrefix = targetPrefix + ".";

            if (entityTransform != null)
            {
                // Output goes to the Up handlers only when both are supplied and the transform's
                // source and target entity defs differ; otherwise everything goes to the plain
                // handlers.
                bool isUpMapping = upMappingHandler != null && upAssignmentHandler != null && entityTransform.Source?.EntityDef != entityTransform.Target?.EntityDef;
                // Keyed by trimmed target attribute so only the last map item for each target is
                // translated; items without a target are ignored.
                var targetAttributes = new Dictionary<string, EntityTransformAttributeMapItem>();

                foreach (var attributeMapItem in entityTransform.AttributeMap)
                {
                    var targetAttribute = attributeMapItem.TargetAttribute?.Trim();
                    if (!string.IsNullOrEmpty(targetAttribute))
                        targetAttributes[targetAttribute] = attributeMapItem;
                }

                //These attributes have a special transform name...
                foreach (var attributeMapItem in targetAttributes.Values)
                {
                    switch (attributeMapItem.Operation)
                    {
                        default:
                            // A non-empty source that differs from the target produces a plain mapping. When they are
                            // the same and a nested transform is named, the call recurses with
                            // both names as prefixes. For example, source "A" with target "A" and
                            // transform T maps T's attributes as "A.x" to "A.y".
                            if (!string.IsNullOrWhiteSpace(attributeMapItem.SourceAttribute) && attributeMapItem.SourceAttribute?.Trim() != attributeMapItem.TargetAttribute?.Trim())
                            {
                                var mapping = new Mapping();
                                mapping.From(sourcePrefix + attributeMapItem.SourceAttribute);
                                mapping.To(targetPrefix + attributeMapItem.TargetAttribute);

                                if (isUpMapping)
                                {
                                    upMappingHandler?.Invoke(mapping);
                                }
                                else
                                {
                                    mappingHandler?.Invoke(mapping);
                                }
                            }
                            else if (!string.IsNullOrEmpty(attributeMapItem.Transform))
                            {
                                translateEntityTransform(attributeMapItem.Transform, sourcePrefix + attributeMapItem.SourceAttribute, targetPrefix + attributeMapItem.TargetAttribute, mappingHandler, assignmentHandler, upMappingHandler, upAssignmentHandler);
                            }
                            else if (attributeMapItem.DefaultBoolean != null || attributeMapItem.DefaultDate != null || attributeMapItem.DefaultDateTime != null || attributeMapItem.DefaultNumber != null || attributeMapItem.DefaultText != null)
                            {
                                Assignment assignment = null;
                                // Only one default is applied per item, checked in the order text,
                                // boolean, date, date-time, number.
                                if (attributeMapItem.DefaultText != null)
                                {
                                    assignment = new Text().Value(attributeMapItem.DefaultText.Text);
                                }
                                else if (attributeMapItem.DefaultBoolean != null)
                                {
                                    //Does not handle default of nothing.
                                    assignment = new alnevan.galnelio.hub.definition.assignment.Boolean().Value(attributeMapItem.DefaultBoolean.Boolean);
                                }
                                else if (attributeMapItem.DefaultDate != null)
                                {
                                    var dateAssignment = new CurrentDate();
                                    assignment = dateAssignment;
                                    bool hasOffset = false;

                                    // An offset is applied when a positive offset value or an
                                    // offset attribute is given; the offset type is then taken
                                    // from the unit, and units other than Year, Month, Week and
                                    // Day leave it unset.
                                    if (attributeMapItem.DefaultDate.OffsetValue > 0)
                                    {
                                        dateAssignment.Offset((int)attributeMapItem.DefaultDate.OffsetValue);
                                        hasOffset = true;
                                    }

                                    if (!string.IsNullOrEmpty(attributeMapItem.DefaultDate.OffsetValueAttribute))
                                    {
                                        dateAssignment.OffsetFrom(attributeMapItem.DefaultDate.OffsetValueAttribute);
                                        hasOffset = true;
                                    }

                                    if (hasOffset)
                                    {
                                        switch (attributeMapItem.DefaultDate.Offset)
                                        {
                                            case EntityTransformAttributeDateOffsetEnum.Year:
                                                dateAssignment.OffsetType(DateOffsetType.Year);
                                                break;
                                            case EntityTransformAttributeDateOffsetEnum.Month:
                                                dateAssignment.OffsetType(DateOffsetType.Month);
                                                break;
                                            case EntityTransformAttributeDateOffsetEnum.Week:
                                                dateAssignment.OffsetType(DateOffsetType.Week);
                                                break;
                                            case EntityTransformAttributeDateOffsetEnum.Day:
                                                dateAssignment.OffsetType(DateOffsetType.Day);
                                                break;
                                        }
                                    }
                                }
                                else if (attributeMapItem.DefaultDateTime != null)
                                {
                                    // Date-time defaults use the current date-time with the same
                                    // offset rules as dates.
                                    var dateTimeAssignment = new CurrentDateTime();
                                    assignment = dateTimeAssignment;
                                    bool hasOffset = false;

                                    if (attributeMapItem.DefaultDateTime.OffsetValue > 0)
                                    {
                                        dateTimeAssignment.Offset((int)attributeMapItem.DefaultDateTime.OffsetValue);
                                        hasOffset = true;
                                    }

                                    if (!string.IsNullOrEmpty(attributeMapItem.DefaultDateTime.OffsetValueAttribute))
                                    {
                                        dateTimeAssignment.OffsetFrom(attributeMapItem.DefaultDateTime.OffsetValueAttribute);
                                        hasOffset = true;
                                    }

                                    if (hasOffset)
                                    {
                                        dateTimeAssignment.Offset((int)attributeMapItem.DefaultDateTime.OffsetValue);
                                        switch (attributeMapItem.DefaultDateTime.Offset)
                                        {
                                            case EntityTransformAttributeDateOffsetEnum.Year:
                                                dateTimeAssignment.OffsetType(DateOffsetType.Year);
                                                break;
                                            case EntityTransformAttributeDateOffsetEnum.Month:
                                                dateTimeAssignment.OffsetType(DateOffsetType.Month);
                                                break;
                                            case EntityTransformAttributeDateOffsetEnum.Week:
                                                dateTimeAssignment.OffsetType(DateOffsetType.Week);
                                                break;
                                            case EntityTransformAttributeDateOffsetEnum.Day:
                                                dateTimeAssignment.OffsetType(DateOffsetType.Day);
                                                break;
                                        }
                                    }
                                }
                                else if (attributeMapItem.DefaultNumber != null)
                                {
                                    assignment = new alnevan.galnelio.hub.definition.assignment.Number().Value(attributeMapItem.DefaultNumber.Number);
                                }

                                // Unless the item is marked AlwaysDefault, the default only
                                // applies when the target is empty.
                                if (assignment != null)
                                {
                                    if (!attributeMapItem.AlwaysDefault)
                                        assignment.AppliesWhen(AppliesWhenType.Empty);

                                    assignment.To(targetPrefix + attributeMapItem.TargetAttribute?.Trim());

                                    if (isUpMapping)
                                    {
                                        upAssignmentHandler?.Invoke(assignment);
                                    }
                                    else
                                    {
                                        assignmentHandler?.Invoke(assignment);
                                    }
                                }
                            }
                            break;
                        // A Clear operation assigns an empty value to the trimmed target
                        // attribute.
                        case EntityAttributeTransformOperationType.Clear:
                            {
                                var assignment = new Empty();
                                assignment.To(targetPrefix + attributeMapItem.TargetAttribute?.Trim());

                                if (isUpMapping)
                                {
                                    upAssignmentHandler?.Invoke(assignment);
                                }
                                else
                                {
                                    assignmentHandler?.Invoke(assignment);
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Convenience form for a fixed set of names, such as a task's owner role and owner group.
        /// </summary>
        string translateActors(HubDef hubDef, params string[] actors)
        {
            return translateActors(hubDef, actors.ToList());
        }

        /// <summary>
        /// Turns legacy role and group names into a comma-separated actor expression for this hub
        /// def, or "Everyone" when any name is the everyone role.
        /// </summary>
        string translateActors(HubDef hubDef, IEnumerable<string> actors)
        {
            List<string> result = new List<string>();
            var hubActorNames = new HashSet<string>();
            foreach (var actor in hubDef.Actors())
                hubActorNames.Add(actor.Name());

            // Adds a GroupActor of the same name to the hub def the first time a built-in name is
            // seen, so the expression only references actors the hub def declares.
            Action<string> implicitActorCreator = a =>
            {
                if (!hubActorNames.Contains(a))
                {
                    hubActorNames.Add(a);

                    GroupActor newActor = new GroupActor();
                    newActor.Name(a);
                    newActor.GroupName(a);
                    hubDef.Actor(newActor);
                }
            };

            foreach (var actor in actors)
            {
                if (string.IsNullOrEmpty(actor))
                    continue;

                var actorName = ObjectNameHelper.GetObjectNameFromCompositeName(actor);

                // The everyone role dominates: once present, the whole expression collapses to
                // "Everyone".
                if (actorName == "alnevan_EveryoneRole")
                {
                    result.Add("Everyone");
                }
                else if (actorName == "alnevan_DomainAdministrator" || actorName == "alnevan_UserAdministrator" || actorName == "alnevan_PartitionUser" || actorName == "alnevan_DomainUser")
                {
                    // The four built-in administrator and user names are accepted even when the
                    // hub def did not declare them.
                    implicitActorCreator(actorName);
                    result.Add(actorName);
                }
                else if (hubActorNames.Contains(actorName))
                {
                    result.Add(actorName);
                }
                else
                {
                    // Names that are neither built in nor declared actors are kept with an
                    // "Unknown_" prefix.
                    result.Add("Unknown_" + actorName);
                }
            }

            if (result.Contains("Everyone"))
                return "Everyone";

            // Duplicates are removed before joining; names that come out as Reviewer, Reviewer and
            // alnevan_DomainUser give "Reviewer,alnevan_DomainUser", and empty input gives "".
            return string.Join(",", result.Distinct());
        }

        /// <summary>
        /// Rewrites a legacy title by replacing each bound attribute in braces with
        /// "[Attribute(name)]" and copying plain text through.
        /// </summary>
        string translateTitle(string title)
        {
            var result = new StringBuilder();
            var sb = new StringBuilder();
            // Group 2 captures the attribute name inside Attributes[...]; the greedy (.*) runs to
            // the last matching bracket in the braced text.
            var bindingRegex = new System.Text.RegularExpressions.Regex(@"DataSources\[(.*)\]\.Entities\.Current\.Entity\.Attributes\[(.*)\]\.Data\.Value");
            bool inMarkup = false;
            foreach (var c in title)
            {
                switch (c)
                {
                    // An opening brace restarts the buffer, so a nested "{" discards the text
                    // gathered so far.
                    case '{':
                        sb.Clear();
                        inMarkup = true;
                        break;
                    case '}':
                        if (inMarkup)
                        {
                            inMarkup = false;
                            var markupValue = sb.ToString();
                            var match = bindingRegex.Match(markupValue);
                            // Braced text that does not match the binding pattern is dropped from
                            // the result, and a brace left unclosed at the end drops its text too.
                            if (match != null && match.Success == true)
                            {
                                result.AppendFormat("{0}{1}{2}", "[Attribute(", ObjectNameHelper.GetObjectNameFromCompositeName(match.Groups[2].Value), ")]");
                            }
                        }
                        else
                        {
                            result.Append(c);
                        }

                        break;
                    default:
                        if (inMarkup)
                        {
                            sb.Append(c);
                        }
                        else
                        {
                            result.Append(c);
                        }
                        break;
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Single pass-through point for notification subjects and bodies; text is returned
        /// unchanged.
        /// </summary>
        string translateNotificationText(string text)
        {
            return text;
        }

        /// <summary>
        /// Returns copies of the given entity action lists with references resolved, looking in the
        /// workflow's resources first and then in the app.
        /// </summary>
        List<EntityActionList> resolveEntityActionLists(WorkflowDef workflowDef, List<EntityActionList> inputLists)
        {
            var results = new List<EntityActionList>();
            if (inputLists == null)
                return results;

            // ToDictionary throws ArgumentException if two lists or actions share a name.
            var workflowEntityActionListsByName = workflowDef.Resources.EntityActionLists.ToDictionary(o => o.Name);
            var appEntityActionListsByName = _app.EntityActionLists.ToDictionary(o => o.Name);
            var workflowEntityActionsByName = workflowDef.Resources.EntityActions.ToDictionary(o => o.Name);
            var appEntityActionsByName = _app.EntityActions.ToDictionary(o => o.Name);

            foreach (var list in inputLists)
            {
                alnevan.galnelio.ui.EntityActionList foundList = list;
                // A failed workflow lookup sets foundList to null before the app lookup is tried.
                if (!string.IsNullOrEmpty(list.Ref) && !workflowEntityActionListsByName.TryGetValue(list.Ref, out foundList))
                {
                    appEntityActionListsByName.TryGetValue(list.Ref, out foundList);
                }

                // A list found in neither place keeps the input list and its own actions.
                if (foundList == null)
                    foundList = list;

                EntityActionList result = new EntityActionList();
                // The result is named after the resolved list, or after the reference when it has
                // no name.
                result.Name = foundList.Name ?? foundList.Ref;
                results.Add(result);

                foreach (var action in foundList.EntityActions)
                {
                    alnevan.galnelio.ui.EntityAction actionToAdd = action;
                    // Actions with a ref are resolved the same way; an action without a ref is
                    // kept as is.
                    if (!string.IsNullOrEmpty(action.Ref) && !workflowEntityActionsByName.TryGetValue(action.Ref, out actionToAdd))
                    {
                        appEntityActionsByName.TryGetValue(action.Ref, out actionToAdd);
                    }

                    // An action ref found in neither place is dropped from the result.
                    if (actionToAdd != null)
                        result.EntityActions.Add(actionToAdd);
                }
            }

            return results;
        }


        /// <summary>
        /// Adds a field visual to the section and fills its conditions, name, data tag or label,
        /// path and required flag from the legacy control, then runs the type-specific initializer.
        /// </summary>
        void addField<TVisualToAdd>(Visual section, Control control, string label, TVisualToAdd field, Action<TVisualToAdd> initializer = null)
            where TVisualToAdd : Field<TVisualToAdd>
        {
            // The field is added first, so it is in the section even if filling it fails later.
            section.Add(field);

            addVisibleWhen(control, field);
            addEnabledWhen(control, field);

            var fieldName = "";
            if (!string.IsNullOrEmpty(control.DataSourceField))
                fieldName = translateDataSourceFieldToPath(control.DataSourceField);
            // The control's Id name is preferred; otherwise the data path with dots removed is
            // used, so "Contact.Id" gives "ContactId".
            if (!string.IsNullOrEmpty(control.Id?.Name))
                field.Name(control.Id?.Name);
            else if (!string.IsNullOrEmpty(fieldName))
                field.Name(fieldName.Replace(".", ""));

            // A control data tag wins; otherwise a "[Tag]" label naming an app data tag becomes
            // the data tag, and any other non-blank label becomes the label text.
            var dataTagName = label?.TrimStart('[')?.TrimEnd(']');
            if (!string.IsNullOrEmpty(control.DataTag))
                field.DataTag(control.DataTag);
            else if (_app.DataTags.Any(o => o.Name == dataTagName))
                field.DataTag(dataTagName);
            else if (!string.IsNullOrWhiteSpace(label))
                field.Label(label);

            if (!string.IsNullOrEmpty(control.DataSourceField))
                field.Path(fieldName);

            // Required when the control has a Required validation.
            field.IsRequired(isRequiredField(control.Validations));

            // The initializer runs last, so its settings overwrite the common ones set above.
            if (initializer != null)
                initializer(field);
        }

        /// <summary>
        /// Copies the legacy enabled condition when it translates to a non-null condition.
        /// </summary>
        void addEnabledWhen<TVisualToAdd>(Control control, TVisualToAdd visual) where TVisualToAdd : Visual<TVisualToAdd>
        {
            if (control.EnabledWhen != null)
            {
                var condition = control.EnabledWhen.ToCondition(translateParameters: true);
                if (condition != null)
                    visual.EnabledWhen(condition);
            }
        }

        /// <summary>
        /// Copies the legacy visibility condition the same way as the enabled condition.
        /// </summary>
        void addVisibleWhen<TVisualToAdd>(Control control, TVisualToAdd visual) where TVisualToAdd : Visual<TVisualToAdd>
        {
            if (control.VisibleWhen != null)
            {
                //Convert the control visibility to a hub condition
                var condition = control.VisibleWhen.ToCondition(translateParameters: true);
                if (condition != null)
                    visual.VisibleWhen(condition);
            }
        }

        /// <summary>
        /// Turns a legacy data source field into a dotted hub path by dropping the part before the
        /// first dot and recursing into bracketed segments. For example, "D.Parent[X.Name]" gives
        /// "Parent" plus the translation of "X.Name", which is "Name", so "Parent.Name".
        /// </summary>
        string translateDataSourceFieldToPath(string dataSourceField)
        {
            int iDataSourceField = dataSourceField.IndexOf(".");
            if (iDataSourceField > 0)
            {
                var result = new List<string>();

                // Without a bracket, everything after the first dot is the path, so
                // "Issue.Assignee" gives "Assignee".
                var startIndex = dataSourceField.IndexOf('[', iDataSourceField);
                int endIndex = -1;

                if (startIndex < 0)
                {
                    result.Add(dataSourceField.Substring(iDataSourceField + 1));
                }
                else
                {
                    result.Add(dataSourceField.Substring(iDataSourceField + 1, startIndex - iDataSourceField - 1));
                    endIndex = dataSourceField.IndexOf(']', startIndex);
                }

                // Each bracketed segment is translated on its own and appended as the next path
                // part.
                while (startIndex >= 0 && endIndex >= 0)
                {
                    result.Add(translateDataSourceFieldToPath(dataSourceField.Substring(startIndex + 1, endIndex - startIndex - 1)));

                    startIndex = dataSourceField.IndexOf('[', endIndex);
                    // The loop ends when no further opening bracket follows.
                    if (startIndex > 0)
                        endIndex = dataSourceField.IndexOf(']', startIndex);
                }

                return string.Join(".", result);
            }

            // A value with no dot, or with a dot only at index 0, is returned unchanged.
            return dataSourceField;
        }

        /// <summary>
        /// Adds a DataSheet column field; a control without a data source field is not added at
        /// all.
        /// </summary>
        void addItemsField<TVisualToAdd>(Items section, Control control, string label, TVisualToAdd field, Action<TVisualToAdd> initializer = null)
            where TVisualToAdd : ItemsField<TVisualToAdd>
        {
            // The header label is set even on a field that is later discarded.
            field.HeaderLabel(label);

            if (!string.IsNullOrEmpty(control.DataSourceField))
                field.Path(translateDataSourceFieldToPath(control.DataSourceField));
            else
                return;

            field.IsRequired(isRequiredField(control.Validations));

            if (initializer != null)
                initializer(field);
            // The field is added only after the initializer has run.
            section.Field(field);
        }

        /// <summary>
        /// True when any validation is of type Required.
        /// </summary>
        bool isRequiredField(List<Validation> validations)
        {
            if (validations.FirstOrDefault(o => o.Type == Validation.ValidationType.Required) != null)
                return true;

            return false;
        }

        /// <summary>
        /// Searches below the control only; the control's own type is not tested.
        /// </summary>
        List<Control> findChildControlsOfType(Control control, params string[] types)
        {
            List<Control> results = new List<Control>();
            foreach (var ctrl in control.Controls)
            {
                results.AddRange(findControlsOfType(ctrl, types));
            }

            return results;
        }

        /// <summary>
        /// Depth-first search that returns a matching control without looking inside it, so matches
        /// nested in a match are not returned.
        /// </summary>
        List<Control> findControlsOfType(Control control, params string[] types)
        {
            List<Control> results = new List<Control>();
            if (types.Contains(control.Type))
            {
                results.Add(control);
                return results;
            }

            foreach (var ctrl in control.Controls)
            {
                results.AddRange(findControlsOfType(ctrl, types));
            }

            return results;
        }

        /// <summary>
        /// Tests only the given control: returns a one-element list when its type is listed and an
        /// empty list otherwise, without examining children.
        /// </summary>
        List<Control> findImmediateChildControlsOfType(Control control, params string[] types)
        {
            List<Control> results = new List<Control>();
            if (types.Contains(control.Type))
            {
                results.Add(control);
                return results;
            }

            return results;
        }
    }
}
