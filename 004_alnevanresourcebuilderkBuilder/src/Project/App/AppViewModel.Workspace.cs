/*
 * Handles an application resource's workspace and repository workflows: quick-action dialogs,
 * watching its file on disk for outside edits, adding it to a developer group's workspace, getting
 * the latest revision with conflict handling, and undoing to the repository revision.
 * CreateWatcher picks the file from Path or from the workspace definition, and OnWatcherChanged
 * pauses the watcher while it asks whether to reload. AddToWorkspace and GetLatest both run the
 * project's save command through the command router, and GetLatest stops if that save fails.
 * Conflicts found while getting latest are gathered into one prompt that is checked after
 * ShowProgress returns. Line-selection messages either act on the open XML view or are stored
 * until it exists.
 */
using System.Threading;
using AppRepository.Client.Model;

using Caliburn.Micro;

using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Menus;
using Gemini.Framework.Services;

using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.service;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddCostStatuses;
using alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddHubDef;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;

using MahApps.Metro.IconPacks;

using Microsoft.TeamFoundation.WorkItemTracking.WebApi.Models;
using Microsoft.VisualStudio.Services.Common;

using System;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

using APP = alnevan.galnelio.app.App;
using ProjectExplorerMenuDefinitions = alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuDefinitions;

namespace alnevan.resourcebuilder.kBuilder.Project.App;

public partial class AppViewModel : DynamicViewModel<APP>, IAppViewModel, IAppResourcesViewModel,
    ICloneableViewModel, IHandle<XmlEditorSelectLineEventMessage>
{
    public static readonly string DefaultCultureCode = "en";
    public static readonly string DefaultCultureName = "English";

    /// <summary>
    /// Legacy visibility is refreshed only when the dialog returns true, so a cancelled or closed
    /// dialog (false or null) leaves it unchanged.
    /// </summary>
    private void AddMigratedHubDef()
    {
        var vm = new NavigationPromptViewModel(this, IoC.Get<AddHubDefViewModel>())
        {
            Title = "Add Migrated Hub Definition"
        };

        var result = IoC.Get<IWindowManager>().ShowDialog(vm);
        if (result == true)
        {
            UpdateLegacyVisibility();
        }
    }

    private void AddCostStatuses()
    {
        // This quick action requires a reference to alnevan_Cost, so it is blocked before the
        // dialog opens.
        if (!Shell.ApplicationService.GetReferencedAppsForApp(
                 Resource).Any(r => r.Name == "alnevan_Cost"))
        {
            Shell.ShowError("A reference to 'alnevan_Cost' is required to use this quick action.");
            return;
        }
        // The unit configuration page comes before the status configuration page, in the order
        // passed, and the dialog result is not used.
        var vm = new NavigationPromptViewModel(this,
            IoC.Get<AddCostUnitConfigurationViewModel>(),
            IoC.Get<AddCostStatusConfigurationViewModel>()) { Title = "Add Cost Statuses" };
        
        IoC.Get<IWindowManager>().ShowDialog(vm);
    }

    /// <summary>
    /// The file to watch is Path when it is set, otherwise the FullPath of the workspace definition
    /// for DevGroup and Name, which is null when no definition is found.
    /// </summary>
    private async void CreateWatcher()
    {
        string path = Path;
        if (string.IsNullOrEmpty(path))
        {
            path = (await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionAsync(DevGroup, Name))?.FullPath;
        }

        // Locking on this instance stops two overlapping calls of this async method from building
        // or tearing down the watcher at the same time.
        lock (this)
        {
            var dir = System.IO.Path.GetDirectoryName(path);
            if (dir != null)
            {
                // A watcher that already watches the same directory is kept as it is, with no
                // teardown.
                if (dir == _watcher?.Path)
                {
                    return;
                }
            }

            // The old watcher is disposed before the empty-path check, so an app with no
            // resolvable path ends with no watcher at all.
            DisposeWatcher();

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // FileSystemWatcher throws when its directory does not exist, so the directory is
            // created first.
            Directory.CreateDirectory(dir);

            // Only one file is watched. For example, C:\ws\MyApp.xml gives the directory C:\ws and
            // the filter MyApp.xml, and both write-time and creation-time changes raise Changed.
            _watcher = new FileSystemWatcher(System.IO.Path.GetDirectoryName(path))
            {
                Filter = System.IO.Path.GetFileName(path),
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.CreationTime
            };
            _watcher.Changed += OnWatcherChanged;
            _watcher.EnableRaisingEvents = true;
        }
    }

    /// <summary>
    /// Events are switched off first so that a burst of Changed events from one save raises one
    /// prompt; the handler runs off the UI thread, so the question is marshalled onto it.
    /// </summary>
    private async void OnWatcherChanged(object sender, FileSystemEventArgs e)
    {
        _watcher.EnableRaisingEvents = false;
        await Execute.OnUIThreadAsync(async () =>
        {
            var result = await Shell.ShowQuestionAsync("App Changed",
                $"{Name} has been modified. Reload?", PackIconMaterialDesignKind.None, null, IoC.Get<IMainWindow>() as Screen);
            
            if (result)
            {
                // Events stay off on the reload branch and are switched back on only when the user
                // declines.
                ReloadApplication();
            }
            else
            {
                _watcher.EnableRaisingEvents = true;
            }
        });
    }

    /// <summary>
    /// The handler is unhooked before disposal, and the field is cleared so CreateWatcher's path
    /// comparison sees no current watcher.
    /// </summary>
    private void DisposeWatcher()
    {
        if (_watcher != null)
        {
            _watcher.EnableRaisingEvents = false;
            _watcher.Changed -= OnWatcherChanged;
            _watcher.Dispose();
            _watcher = null;
        }
    }

    /// <summary>
    /// Unsaved changes need confirmation; the reload itself is handed to the owning
    /// ProjectViewModel, which is given this instance.
    /// </summary>
    private void ReloadApplication()
    {
        if (IsDirty)
        {
            if (!Shell.ShowQuestion(
                    "Application Modified",
                    "Reloading will lose all current changes to this application. Are you sure?"))
            {
                return;
            }
        }

        this.GetAncestorViewModel<ProjectViewModel>().ReloadApplication(this);
    }

    /// <summary>
    /// Steps: confirm, list the publishable dev groups, let the user pick one, serialize Resource
    /// to XML, store it as a definition at revision 0, delete the local file, clear Path, set
    /// DevGroup, then save the project.
    /// </summary>
    private async void AddToWorkspace()
    {
        if (!Shell.ShowQuestion("Add to Workspace",
                "Adding the application to the workspace will cause the entire project to be saved. Are you sure?"))
        {
            return;
        }

        // Where is lazy, so Any and the later Select each enumerate the filtered groups again.
        var devGroups = (await Shell.ApplicationService.GetDevGroups()).Where(d => d.CanPublish);
        if (!devGroups.Any())
        {
            Shell.ShowError("User belongs to no publishable Developer Groups in the Application Repository.");
            return;
        }

        var prompt =
            new PromptSelectionViewModel<string>(
                devGroups.Select(d => d.Name).OrderBy(s => s));

        const string text = "The name of the developer group is invalid.";
        Shell.ShowInput("Add to Workspace", "Choose a Developer Group:", text,
            null, prompt);
        // Accepted is read after ShowInput returns; if the user did not accept, nothing changes.
        if (prompt.Accepted)
        {
            var devGroup = prompt.SelectedItem;
            XElement appXml = null;
            // The XML is built inside RunUnCompressedAndUnPacked and taken out through the
            // captured appXml variable.
            ServiceHelper.RunUnCompressedAndUnPacked(() =>
            {
                var loader = new AppLoader();
                appXml = loader.CreateXml(Resource);
            });

            var definition = await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(devGroup, Name, 0, null, appXml.ToString());
            WorkspaceDefinition = definition;

            // A failed delete is swallowed, and Path is cleared either way, so the app is found
            // from then on through its workspace definition and DevGroup.
            try
            {
                File.Delete(Path);
            }
            catch
            {
            }
            Path = null;

            DevGroup = devGroup;

            var command = IoC.Get<ICommandService>().GetCommand(ProjectExplorerMenuDefinitions.SaveProjectMenuItem.CommandDefinition);
            await IoC.Get<ICommandRouter>().GetCommandHandler(ProjectExplorerMenuDefinitions.SaveProjectMenuItem.CommandDefinition).Run(command);
        }
    }

    /// <summary>
    /// Getting latest only makes sense for an app that belongs to a developer group.
    /// </summary>
    private bool CanGetLatest()
    {
        if (string.IsNullOrEmpty(DevGroup))
        {
            return false;
        }

        return true;
    }

    private async void GetLatest()
    {
        if (this.GetAncestorViewModel<ProjectViewModel>().IsDirty)
        {
            if (!Shell.ShowQuestion("Get Latest",
                    "Getting latest will cause the Project to save. Are you sure?"))
            {
                return;
            }
        }

        // The project is always saved before the fetch; if the save command reports false, the
        // fetch does not happen.
        var saveCommand = IoC.Get<ICommandService>().GetCommand(ProjectExplorerMenuDefinitions.SaveProjectMenuItem.CommandDefinition);
        if (!await IoC.Get<ICommandRouter>()
                .GetCommandHandler(ProjectExplorerMenuDefinitions.SaveProjectMenuItem.CommandDefinition)
                .Run(saveCommand))
        {
            return;
        }

        var workspaceDefinition = await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionAsync(DevGroup, Name);
        var existingDefinition = workspaceDefinition;
        // A missing workspace definition is reported as already up to date.
        if (existingDefinition == null)
        {
            Shell.ShowMessage("Application", "You have the latest version.");
            return;
        }

        ConflictsPromptViewModel conflictPrompt = null;
        // Inside the progress action: an equal revision means up to date; an unmodified workspace
        // copy is overwritten with the repository content; otherwise auto-resolve is tried, and if
        // that fails a conflict is queued with a callback.
        IoC.Get<ShellViewModel>().ShowProgress("Application", "Getting Latest...",
            async () =>
            {
                var devGroup = DevGroup;
                var def = await Shell.ApplicationService.GetAppDefinitionAsync(Name, devGroup);
                if (def == null)
                {
                    Shell.ShowError($"The Application Repository could not find in the DevGroup '{devGroup}' the Application '{Name}'");
                    return;
                }

                if (existingDefinition != null &&
                         def.AppRevisionId == existingDefinition.Revision)
                {
                    Shell.ShowMessage("Application", "You have the latest version.");
                    return;
                }

                if (!Shell.ApplicationService.WorkspaceService.HasUserModified(existingDefinition))
                {
                    await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(def.DevGroup, def.Name, def.AppRevisionId, null,
                        def.Content, true);
                }
                else
                {
                    if (!await Shell.ApplicationService.AutoResolveConflict(def.Name, def.DevGroup,
                            existingDefinition.Revision, def.AppRevisionId))
                    {
                        // The prompt is created lazily, so it stays null when no conflict was
                        // queued.
                        conflictPrompt ??= new ConflictsPromptViewModel();
                        conflictPrompt.AddConflict(def.Name, def.DevGroup,
                            def.AppRevisionId,
                            def.DevGroup,
                            existingDefinition.Revision, async (type) =>
                            {
                                // The callback loads the workspace's base revision and passes it,
                                // with the repository content, to HandleConflict; ContinueWith(t
                                // => t.Result) hands back the same result.
                                var d = await Shell.ApplicationService.GetAppDefinitionAsync(existingDefinition.Name,
                                    existingDefinition.DevGroup, existingDefinition.Revision);

                                return await Shell.ApplicationService.HandleConflict(type, def.Name, def.DevGroup, false,
                                        def.AppRevisionId,
                                        def.Content, def.DevGroup, true, d)
                                    .ContinueWith(t => t.Result);
                            });
                    }
                }
            });

        if (conflictPrompt != null &&
            conflictPrompt.Conflicts.Count > 0)
        {
            IoC.Get<ShellViewModel>().ShowInput("Conflicts", "Resolve conflicts:", null, null, conflictPrompt);
        }
    }

    /// <summary>
    /// Undo is offered only for apps in a dev group whose workspace definition has user
    /// modifications.
    /// </summary>
    private bool CanUndo()
    {
        if (string.IsNullOrEmpty(DevGroup))
        {
            return false;
        }

        if (!Shell.ApplicationService.WorkspaceService.HasUserModified(WorkspaceDefinition))
        {
            return false;
        }

        return true;
    }

    private async void Undo()
    {
        if (!Shell.ShowQuestion("Undo",
                $"The application will be reverted to the latest repository version. Are you sure?"))
        {
            return;
        }
        
        await UndoAsync();
    }

    /// <summary>
    /// Returns the progress task so callers can await it. When the repository has no definition
    /// nothing changes; otherwise the workspace copy is overwritten with the latest repository
    /// revision and the view model is refreshed.
    /// </summary>
    public System.Threading.Tasks.Task UndoAsync()
    {
        return IoC.Get<ShellViewModel>().ShowProgressAsync("Application", "Performing undo...",
            async () =>
            {
                var appDef = await IoC.Get<ApplicationService>().GetAppDefinitionAsync(Name, DevGroup);
                if (appDef != null)
                {
                    await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(DevGroup, Name, appDef.AppRevisionId, null,
                        appDef.Content, true);

                    Refresh();
                }
            });
    }

    private void EditorCopy()
    {
        _xmlView.XmlEditor.Copy();
    }

    /// <summary>
    /// Paste is enabled only while the Windows clipboard holds text.
    /// </summary>
    private bool CanEditorPaste()
    {
        return IoC.Get<WindowsClipboardService>().ContainsText;
    }

    

    private void EditorPaste()
    {
        _xmlView.XmlEditor.Paste();
    }

    #region IViewModel
    /// <summary>
    /// The clone wraps the same Resource in a new APP built with false, and the parent argument is
    /// not used.
    /// </summary>
    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
        return new AppViewModel(new APP(Resource, false));
    }
    #endregion IViewModel

    #region IHandle

    /// <summary>
    /// With the XML view open, the line is scrolled to, selected and focused; otherwise only its
    /// number is kept in _openLineNumber.
    /// </summary>
    Task IHandle<XmlEditorSelectLineEventMessage>.HandleAsync(XmlEditorSelectLineEventMessage message, CancellationToken cancellationToken)
    {
        if (_xmlView != null)
        {
            _xmlView.XmlEditor.ScrollToLine(message.Line);
            _xmlView.XmlEditor.SelectLine(message.Line);
            _xmlView.XmlEditor.Focus();
        }
        else
            _openLineNumber = message.Line;
        return Task.CompletedTask;
    }
    #endregion IHandle
}
