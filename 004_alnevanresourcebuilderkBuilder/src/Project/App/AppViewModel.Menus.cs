/*
 * Builds the right-click menus, editor menu and inspector editors for an application node in the
 * resource tree, and runs the commands behind them. OnInitializeViewModel hides or shows the
 * legacy resource folders from the hub feature's setting, subscribes to event-aggregator messages,
 * fills TreeMenuItems and MenuItems, and starts a file watcher when the app is backed by a path or
 * a dev group. OnUninitializeViewModel undoes the watcher, the subscription and the app's
 * registration with the application service. CloneWorkflowDef copies a workflow definition into
 * this app and can also pull in the roles and groups it references. InstallApplication checks the
 * app, optionally saves the project, then asks for a target environment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using AppRepository.Client.Model;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Framework.Commands;
using Gemini.Framework.Menus;
using Gemini.Framework.Results;
using Gemini.Modules.StatusBar;
using Gemini.Modules.ToolBars;
using Gemini.Modules.ToolBars.Models;
using alnevan.galnelio;
using alnevan.galnelio.app;
using alnevan.galnelio.feature;
using alnevan.galnelio.group;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Group;
using alnevan.resourcebuilder.kBuilder.Project.App.Role;
using alnevan.resourcebuilder.kBuilder.Project.App.Script;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStep.WorkflowEvent;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;

using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using static alnevan.resourcebuilder.kBuilder.Services.WorkspaceService;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    public partial class AppViewModel : DynamicViewModel<galnelio.app.App>, IAppViewModel, IAppResourcesViewModel, IHandle<EnvironmentChangedEventMessage>
    {
        /// <summary>
        /// Only the first hub feature child is consulted; with no hub, the folders keep whatever
        /// visibility they already had. All eleven legacy folders always get the same flag, the
        /// inverse of the hub's HideLegacy setting.
        /// </summary>
        private void UpdateLegacyVisibility()
        {
            var hub = Features.GetChildren<IResourceViewModel<galnelio.feature.Hub>>().FirstOrDefault();
            if (hub != null)
            {
                var visible = !hub.Resource.HideLegacy();
                Actions.TreeIsVisible = visible;
                EntityActionLists.TreeIsVisible = visible;
                EntityActions.TreeIsVisible = visible;
                EntityTransforms.TreeIsVisible = visible;
                EntityViews.TreeIsVisible = visible;
                Events.TreeIsVisible = visible;
                SelectTemplates.TreeIsVisible = visible;
                Views.TreeIsVisible = visible;
                Menus.TreeIsVisible = visible;
                Scripts.TreeIsVisible = visible;
                WorkflowDefs.TreeIsVisible = visible;
            }
        }

        /// <summary>
        /// The source definition may belong to another app, so currentApp is the app owning the
        /// item, while this instance receives the copy. Only the owner role and owner group of
        /// create-task activities are scanned. The definition is copied whether or not the user
        /// agrees to copy roles and groups.
        /// </summary>
        private void CloneWorkflowDef(WorkflowDefViewModel item)
        {
            AppViewModel currentApp = item.GetAncestorViewModel<AppViewModel>();

            if (Shell.ShowQuestion("Paste Workflow Definition", "Copy roles and groups used by this workflow into your application?"))
            {
                // Role and group additions happen inside this AppChanging scope, which is disposed
                // before the workflow definition itself is copied and added.
                using (new AppChanging())
                {
                    // Find groups and roles used, copy to this app
                    foreach (var step in item.WorkflowSteps)
                    {
                        foreach (var wfEvent in step.Events)
                        {
                            foreach (var activity in wfEvent.WorkflowActivities)
                            {
                                if (activity.Type == ActivityType.CreateTask)
                                {
                                    // Each create-task activity is expected to have a
                                    // CreateTaskSettingsViewModel child, because First throws when
                                    // there is none.
                                    var activitySettings = activity.GetChildren<CreateTaskSettingsViewModel>().First();

                                    // role
                                    if (!string.IsNullOrEmpty(activitySettings.OwnerRole))
                                    {
                                        var appName = ObjectNameHelper.GetAppNameFromRefValue(activitySettings.OwnerRole);
                                        galnelio.app.App app = null;
                                        // The app named in the reference is resolved first against
                                        // the source app's in-memory resource, then by name
                                        // through the application service; if neither finds it,
                                        // the role is skipped.
                                        if (currentApp.RootName == appName) app = currentApp.Resource;
                                        if (app == null) app = Shell.ApplicationService.GetAppByName(appName);
                                        if (app != null)
                                        {
                                            var role = app.Roles.FirstOrDefault(r => r.Name == ObjectNameHelper.DequalifyIfNecessary(activitySettings.OwnerRole));
                                            if (role != null)
                                            {
                                                // Roles are matched by name only, so a same-named
                                                // role already in this app is kept and the source
                                                // role is not copied.
                                                if (!Roles.Any(r => r.Name == role.Name))
                                                {
                                                    // Not already defined in this app, add it
                                                    Roles.Children.Add(new RoleViewModel(new AppRole(role))); // Clone it to ensure ties between new app and clone are lost.
                                                }
                                            }
                                        }
                                    }

                                    // group
                                    if (!string.IsNullOrEmpty(activitySettings.OwnerGroup))
                                    {
                                        var appName = ObjectNameHelper.GetAppNameFromRefValue(activitySettings.OwnerGroup);
                                        galnelio.app.App app = null;
                                        if (currentApp.RootName == appName) app = currentApp.Resource;
                                        if (app == null) app = Shell.ApplicationService.GetAppByName(appName);
                                        if (app != null)
                                        {
                                            var group = app.Groups.FirstOrDefault(g => g.Name == ObjectNameHelper.DequalifyIfNecessary((activitySettings.OwnerGroup)));
                                            if (group != null)
                                            {
                                                // As with roles, an existing group of the same name
                                                // wins and nothing is overwritten.
                                                if (!Groups.Any(g => g.Name == group.Name))
                                                {
                                                    // Not already defined in this app, add it
                                                    Groups.Children.Add(new GroupViewModel(new galnelio.group.Group(group, false))); // Clone it to ensure ties between new app and clone are lost.
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            WorkflowDefViewModel wfDef = new WorkflowDefViewModel(new alnevan.galnelio.workflow.WorkflowDef(item.Resource, false));
            // References inside the copy and all its descendant resources are rewritten from the
            // source app's root name to this app's root name before the copy joins the tree. A
            // definition copied from an app rooted at "HR" into one rooted at "Ops" would have its
            // "HR" references switched to "Ops".
            PropertiesSearch.Replace(currentApp.RootName, RootName, wfDef.GetThisAndDescendants<ResourceViewModel>().Select(r => r.Resource));
            WorkflowDefs.Children.Add(wfDef);
        }

        protected override void OnInitializeViewModel()
        {
            // Legacy visibility is settled before the menus are built, and the subscription lets
            // this instance receive EnvironmentChangedEventMessage until OnUninitializeViewModel
            // unsubscribes it.
            UpdateLegacyVisibility();
            EventAggregator.Subscribe(this);

            // CanPublishApplication and CanInstallApplication both return false, so these two
            // items are never enabled from this menu.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "PublishApplication",
                Label = "Publish Application...",
                ExecuteAction = PublishApplication,
                CanExecuteAction = CanPublishApplication
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "InstallApplication",
                Label = "Install Application...",
                ExecuteAction = InstallApplication,
                CanExecuteAction = CanInstallApplication
            });
            // Null entries divide the menu into groups of items.
            TreeMenuItems.Add(null);

            var quickActionsMenu = new TreeItemMenuViewModel
            {
                Label = "Quick Actions"
            };
            quickActionsMenu.Children.Add(new TreeItemMenuViewModel
            {
                Label = "Add Field...",
                ExecuteAction = AddField
            });
            quickActionsMenu.Children.Add(new TreeItemMenuViewModel
            {
                Label = "Add Cost Statuses...",
                ExecuteAction = AddCostStatuses
            });
            var migrateHubItemMenu = new TreeItemMenuViewModel
            {
                ExecuteAction = AddMigratedHubDef
            };
            // The label is set inside CanExecuteAction, so each time availability is checked it
            // switches between the hub and non-hub wording from the current IsHub value; the item
            // itself is always enabled.
            migrateHubItemMenu.CanExecuteAction = () =>
            {
                if (IsHub)
                {
                    migrateHubItemMenu.Label = "Add Migrated Hub Definition...";
                }
                else
                {
                    migrateHubItemMenu.Label = "Migrate to Hub...";
                }

                return true;
            };
            quickActionsMenu.Children.Add(migrateHubItemMenu);
            // This item has no ExecuteAction and its CanExecuteAction always returns false.
            quickActionsMenu.Children.Add(new TreeItemMenuViewModel
            {
                Label = "Apply Alnevan App Standards...",
                CanExecuteAction = () => false
            });
            TreeMenuItems.Add(quickActionsMenu);

            TreeMenuItems.Add(null);

            // Enabled under the same condition UpdateLegacyVisibility uses: at least one hub
            // feature child exists.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Toggle Legacy",
                CanExecuteAction = () => Features.GetChildren<IResourceViewModel<galnelio.feature.Hub>>().Any(),
                ExecuteAction = ToggleLegacy
            });
            TreeMenuItems.Add(null);
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Reload Application",
                ExecuteAction = ReloadApplication,
                CanExecuteAction = CanReloadApplication,
                IgnoreIsEnabled = true
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Remove Application",
                ExecuteAction = RemoveApplication,
                IgnoreIsEnabled = true
            });
            TreeMenuItems.Add(null);
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Open Folder in File Explorer",
                ExecuteAction = OpenFolder
            });
            TreeMenuItems.Add(null);

            var workspaceMenu = new TreeItemMenuViewModel
            {
                Label = "Workspace"
            };
            workspaceMenu.Children.Add(new TreeItemMenuViewModel
            {
                Label = "Add to Workspace...",
                ExecuteAction = AddToWorkspace,
                CanExecuteAction = () => string.IsNullOrEmpty(DevGroup) // Only valid when app is not already in a workspace
            });
            workspaceMenu.Children.Add(new TreeItemMenuViewModel
            {
                Label = "Get Latest",
                ExecuteAction = GetLatest,
                CanExecuteAction = CanGetLatest
            });
            workspaceMenu.Children.Add(new TreeItemMenuViewModel
            {
                Label = "Undo Changes",
                ExecuteAction = Undo,
                CanExecuteAction = CanUndo
            });
            TreeMenuItems.Add(workspaceMenu);
            TreeMenuItems.Add(null);

            // MenuItems is a separate menu acting on the XML editor of _xmlView, unlike
            // TreeMenuItems, which acts on the tree node.
            MenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Collapse All",
                ExecuteAction = () => { _xmlView.XmlEditor.CollapseAll();}
            });
            MenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Expand All",
                ExecuteAction = () => { _xmlView.XmlEditor.ExpandAll(); }
            });
            MenuItems.Add(null);
            MenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Copy",
                ExecuteAction = EditorCopy
            });
            MenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Paste",
                CanExecuteAction = CanEditorPaste,
                ExecuteAction = EditorPaste
            });

            // The watcher is created at most once, and only under the same file-or-workspace
            // condition that CanReloadApplication checks. base.OnInitializeViewModel runs last,
            // after all menus are in place.
            if (!string.IsNullOrEmpty(Path) || !string.IsNullOrEmpty(DevGroup))
            {
                if (_watcher == null)
                {
                    CreateWatcher();
                }
            }
            base.OnInitializeViewModel();
        }

        public bool CanReloadApplication()
        {
            // True when the app is backed either by a file path or by a workspace dev group; an
            // app with neither has nothing to reload from.
            return !string.IsNullOrEmpty(Path) || !string.IsNullOrEmpty(DevGroup);
        }

        public bool CanPublishApplication()
        {
            return false;
        }

        public bool CanInstallApplication()
        {
            return false;
        }

        /// <summary>
        /// When Path is null the location comes from the stored workspace definition for DevGroup
        /// and Name; if none is stored, a new definition holding only those two values is built and
        /// its FullPath is used instead.
        /// </summary>
        public async void OpenFolder()
        {
            string fullPath = Path;
            if (fullPath == null)
            {
                var workspaceDef = await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionAsync(DevGroup, Name);
                if (workspaceDef == null)
                {
                    workspaceDef = new WorkspaceDefinition
                    {
                        Name = Name,
                        DevGroup = DevGroup
                    };
                }

                fullPath = workspaceDef.FullPath;
            }

            if (fullPath == null) return;

            // An existing file is opened in Explorer with the file selected; otherwise only its
            // directory is opened. For "C:\Apps\Sales.xml" the argument is /select,
            // "C:\Apps\Sales.xml" when the file exists and "C:\Apps" when it does not.
            if (!System.IO.File.Exists(fullPath))       
            {
                System.Diagnostics.Process.Start("explorer.exe", $"\"{System.IO.Path.GetDirectoryName(fullPath)}\"");
            }
            else
            {
                System.Diagnostics.Process.Start("explorer.exe", $"/select, \"{fullPath}\"");
            }                
        }

        public async void PersistLocally()
        {
            // The project must already have a path, because the app file is placed relative to it.
            var projectPath = GetAncestorViewModel<ProjectViewModel>().Path;
            if (string.IsNullOrEmpty(projectPath))
            {
                Shell.ShowError("The project must be saved before persisting a reference locally.");
                return;
            }

            if (!Shell.ShowQuestion("Persist Locally", "Persisting the application will cause the entire project to be saved. Are you sure?")) return;

            // For a project at C:\Work\proj.xml and an app named Sales, Path becomes
            // C:\Work\Applications\Sales.xml.
            Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(projectPath),
                "Applications",
                $"{Name}.xml");

            // Marking the app dirty makes the project save that follows write it to its new path.
            IsDirty = true;

            await GetAncestorViewModel<ProjectViewModel>().Save(projectPath);
        }

        protected override void OnUninitializeViewModel()
        {
            // Teardown reverses initialization: the watcher is stopped, messages are no longer
            // received, and the application service is told the app is unloaded before the base
            // teardown runs.
            DisposeWatcher();
            EventAggregator.Unsubscribe(this);
			Shell.ApplicationService.AppUnloaded(this);
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Adds a collapsible General group with editors for ImportCultures (a combo box filled
            // from AppList), Version (an integer up-down) and Label and Description. Each label
            // editor lists LabelList entries, and its add callback writes the new label straight
            // back into the property.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, a => a.ImportCultures, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => AppList))
                .WithEditor(this, a => a.Version, new IntegerUpDownEditorViewModel<long>())
                .WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, this, () => LabelList, () => AddLabel(l => Label = l, true), new CultureLabelConverter()))
                .WithEditor(this, a => a.Description, new LabelEditorViewModel<IEnumerable<string>>(App, this, () => LabelList, () => AddLabel(l => Description = l, true), new CultureLabelConverter()))
            );
        }

        /// <summary>
        /// Steps run in a fixed order: script-name collision check, validation check, optional
        /// save, then the environment prompt. A failure or refusal at any step ends the method
        /// before the prompt.
        /// </summary>
        public async void InstallApplication()
        {
            // check if any current app scripts collides with workflowdef's scripts
            if ((WorkflowDefs).Any(wd => wd.WorkflowResources.Scripts.Any(s => (Scripts).Any(script => script.Name == s.Name))))
            {
                Shell.ShowError($"Script(s) can not have the same name defined in the Application and in WorkflowDef resources.");
                return;
            }

            // Check for app errors
            if (Shell.ValidationService.HasAppErrors(this))
            {
                if (!Shell.ShowQuestion("Install Application", "There are currently errors in this application. Do you want to continue anyway?")) return;
            }
            // With SaveOnInstall set, the same command handler as the Save Project menu item is
            // run, and installation is abandoned if the save reports false.
            if (alnevan.resourcebuilder.kBuilder.Settings.Settings.SaveOnInstall)
            {
                var iCommandService = IoC.Get<ICommandService>();
                var command = iCommandService.GetCommand(alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuDefinitions.SaveProjectMenuItem.CommandDefinition);
                var commandRouter = IoC.Get<ICommandRouter>();

                var commandHandler = commandRouter.GetCommandHandler(alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuDefinitions.SaveProjectMenuItem.CommandDefinition);
                var saveResult = await commandHandler.Run(command);

                if (!saveResult)
                {
                    return;
                }
            }

            // The prompt lists the names of the user's environments in alphabetical order and
            // installs only this app; the dialog title carries the configured username.
            var installEnvPrompt = new InstallEnvironmentPromptViewModel((await Shell.ApplicationService.GetUserEnvironments()).Select(e => e.Name).OrderBy(s => s));
            installEnvPrompt.Apps = new[] { this };
            Shell.ShowInput($"{alnevan.resourcebuilder.kBuilder.Settings.Settings.Username} Environments", null, null, null, installEnvPrompt);
        }
    }
}
