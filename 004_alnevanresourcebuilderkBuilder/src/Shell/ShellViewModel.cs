/*
 * Acts as the application's main window model: it extends the Gemini shell with inspector
 * selection tracking, a back-navigation history of tree items, global exception logging to the
 * output tool, and modal prompt, question, input, progress and folder dialogs. Selecting a view
 * model records it in a weak-reference history, then updates the inspector and publishes a
 * selection message once the dispatcher is idle. The asynchronous prompts can wait in a queue of
 * completion sources until another prompt finishes and releases one. Once imports are set,
 * error-list filters are loaded from settings, event subscription begins and the update service
 * starts; later filter changes are written back to settings.
 */
using Caliburn.Micro;
using DevExpress.XtraReports.UI;
using EO.WebBrowser.DOM;
using EO.WebBrowser.Wpf;
using Gemini.Framework;
using Gemini.Framework.Services;
using Gemini.Modules.ErrorList;
using Gemini.Modules.ErrorList.Messages;
using Gemini.Modules.Inspector;
using Gemini.Modules.Output;
using Gemini.Modules.Shell.Views;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Settings;
using MahApps.Metro.IconPacks;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using WPFFolderBrowser;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    /// <summary>
    /// Exported both as the Gemini IShell and under its own type, so other parts can import it for
    /// the members the base shell lacks.
    /// </summary>
    [Export(typeof(IShell))]
    [Export(typeof(ShellViewModel))]
    public class ShellViewModel : Gemini.Modules.Shell.ViewModels.ShellViewModel,
                                  IPartImportsSatisfiedNotification,
                                  IHandle<ErrorListChanged>
    {
        /// <summary>
        /// Waiting asynchronous prompts, in arrival order; every finished prompt, sync or async,
        /// completes the oldest one, letting that prompt go ahead.
        /// </summary>
        private readonly Queue<TaskCompletionSource<object>> _taskCompletions = new Queue<TaskCompletionSource<object>>();

        /// <summary>
        /// True while an idle-time inspector update is already scheduled, so several selection
        /// changes before idle end in one update.
        /// </summary>
        private bool _inspectorChanging;
        /// <summary>
        /// Checked in the ErrorListChanged handler; while true, filter changes are not copied into
        /// settings.
        /// </summary>
        private bool _changingErrorList;

        #region Static constructor

        static ShellViewModel()
        {
            //Configure Caliburn.Micro to also locate views withing the namespace of the shell.
            ViewLocator.AddNamespaceMapping(
                typeof(ShellViewModel).Namespace,
                typeof(ShellView).Namespace,
                "View");
        }

        #endregion

        #region Imports

        [Import]
        public IEventAggregator EventAggregator { get; private set; }

        [Import]
        private IInspectorTool _inspectorTool;

        [Import]
        private IOutput _output;

        [Import]
        public UIService UIService { get; private set; }

        /// <summary>
        /// Newest entry is at index 0 and is the current selection. Weak references mean the
        /// history does not keep tree items alive on its own.
        /// </summary>
        private List<WeakReference<TreeItemViewModel>> _selectionHistory = new List<WeakReference<TreeItemViewModel>>();
        public IEnumerable<WeakReference<TreeItemViewModel>> SelectionHistory { get { return _selectionHistory; } }

        #region InspectorSelectedViewModel

        /// <summary>
        /// The view model shown in the inspector tool; tree items set here are also recorded in the
        /// selection history.
        /// </summary>
        public ViewModel InspectorSelectedViewModel
        {
            get => _inspectorSelectedViewModel;
            set
            {
                if (_inspectorSelectedViewModel != value)
                {
                    // Captured before the assignment so the published message can report what was
                    // selected before this change.
                    var previousSelection = _inspectorSelectedViewModel;
                    _inspectorSelectedViewModel = value;

                    // The history entry is added even when an update is already pending, so every
                    // tree selection is recorded, not only the last one of a batch.
                    if (value is TreeItemViewModel)
                        _selectionHistory.Insert(0, new WeakReference<TreeItemViewModel>(value as TreeItemViewModel));

                    // An update is already queued and will read the newest value when it runs, so
                    // nothing more needs scheduling.
                    if (_inspectorChanging)
                        return;

                    _inspectorChanging = true;

                    // UI events are typically batched until next idle so binding to
                    // the SelectedItem will be notified later
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new Action(() =>
                    {
                        // The flag is cleared first, so a selection made after this point
                        // schedules a new update. Example: selecting A, then B, then C before idle
                        // runs this once, with previous A and current C.
                        _inspectorChanging = false;
                        // A view model that exists but is not yet initialized gets no inspector
                        // update and no message. A null selection still goes on and clears the
                        // inspector.
                        if (_inspectorSelectedViewModel?.IsViewModelInitialized == false)
                            return;

                        _inspectorTool.SelectedObject = _inspectorSelectedViewModel?.ToInspectableObject();

                        this.EventAggregator.PublishOnUIThread(new InspectorSelectionChangedEventMessage(
                                                                   previousSelection,
                                                                   _inspectorSelectedViewModel));
                    }));
                }
            }
        }
        private ViewModel _inspectorSelectedViewModel;

        /// <summary>
        /// Needs more than one live entry because index 0 is the current selection; dead or
        /// uninitialized entries are dropped first.
        /// </summary>
        public bool CanNavigateSelectionBack
        {
            get
            {
                CleanupSelectionHistory();
                return _selectionHistory.Count > 1;
            }
        }

        #endregion

        #endregion

        #region State file

        /// <summary>
        /// Keeps the base shell's state file name but stores the file under the application's
        /// config folder.
        /// </summary>
        public override string StateFile => Path.Combine(PathHelper.ConfigPath, base.StateFile);

        #endregion

        /// <summary>
        /// Shows the toast notifications from ShowNotification.
        /// </summary>
        private NotificationManager _notificationManager = new NotificationManager();

        #region Constructor

        /// <summary>
        /// Hooks both process-wide and dispatcher exception events for the shell's lifetime, so
        /// unhandled errors go to the output tool.
        /// </summary>
        public ShellViewModel()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
        }


        /// <summary>
        /// Empties the history and asks WPF to re-query command availability, so back-navigation
        /// commands update.
        /// </summary>
        public void ClearSelectionHistory()
        {
            _selectionHistory.Clear();
            RefreshCommands();
        }

        /// <summary>
        /// Example with history [C, B, A]: C is removed, B is alive, so B is removed too and
        /// selected, which leaves [A]. If selecting B goes through InspectorSelectedViewModel, B is
        /// inserted again at the front, and removing it first keeps it from being listed twice.
        /// </summary>
        public void NavigateSelectionBack()
        {
            CleanupSelectionHistory();
            if (_selectionHistory.Count > 1)
            {
                _selectionHistory.RemoveAt(0);
                if (_selectionHistory.First().TryGetTarget(out TreeItemViewModel tree))
                {
                    _selectionHistory.RemoveAt(0);
                    tree.TreeIsSelected = true;
                }
                else
                {
                    // The target was collected after cleanup; the recursive call cleans again and
                    // tries the next entry, and that call refreshes commands itself.
                    NavigateSelectionBack();
                    return;
                }
            }
            RefreshCommands();
        }

        /// <summary>
        /// Walks the list backwards so each RemoveAt leaves the indexes still to be visited
        /// unchanged.
        /// </summary>
        private void CleanupSelectionHistory()
        {
            for (int i = _selectionHistory.Count - 1; i >= 0; i--)
            {
                if (!_selectionHistory[i].TryGetTarget(out TreeItemViewModel target) ||
                    !target.IsViewModelInitialized)
                {
                    _selectionHistory.RemoveAt(i);
                }
            }

            // Keeps only the 50 newest entries; for example, 53 entries lose the three oldest at
            // indexes 50 to 52.
            if (_selectionHistory.Count > 50)
                _selectionHistory.RemoveRange(50, _selectionHistory.Count - 50);
        }

        /// <summary>
        /// Logs UI-thread exceptions to the output tool and marks them handled, so the application
        /// keeps running.
        /// </summary>
        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // These types return before Handled is set, so the dispatcher's default handling still
            // applies to them.
            if (e.Exception is Win32Exception ||
                e.Exception is WarningException)
                return; // ignore style issues with theme brushes

            e.Handled = true;

            // Exceptions thrown from this method, or from a source starting with DevExpress, are
            // marked handled but not logged.
            if (e.Exception.TargetSite?.Name == "OnBindingValueInThemeStyleChanged")
                return;

            string source = e.Exception.Source;
            if (source != null &&
                source.StartsWith("DevExpress"))
            {
                return;
            }

            Output(e.Exception.ToString());
        }

        /// <summary>
        /// These event args have no Handled flag, so this handler can only log; the listed
        /// exception types are not logged.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Win32Exception ||
                e.ExceptionObject is AppDomainUnloadedException ||
                e.ExceptionObject is WarningException)
            {
                return;
            }
            Output(e.ExceptionObject.ToString());
        }

        /// <summary>
        /// Makes WPF call CanExecute again on all commands, for example after the selection history
        /// changes.
        /// </summary>
        public void RefreshCommands()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Resolved from the IoC container on first access and cached; the same lazy pattern is
        /// used for the settings and update services below.
        /// </summary>
        private ApplicationService _applicationService;
        public ApplicationService ApplicationService
        {
            get
            {
                if (_applicationService == null)
                    _applicationService = IoC.Get<ApplicationService>();
                return _applicationService;
            }
        }

        [Import]
        public ValidationService ValidationService { get; private set; }

        private SettingsService _settingsService;
        public SettingsService SettingsService
        {
            get
            {
                if (_settingsService == null)
                    _settingsService = IoC.Get<SettingsService>();
                return _settingsService;
            }
        }

        private UpdateService _updateService;
        public UpdateService UpdateService
        {
            get
            {
                if (_updateService == null)
                    _updateService = IoC.Get<UpdateService>();
                return _updateService;
            }
        }

        #endregion

        /// <summary>
        /// Sets up the credentials toolbar link before base initialization: clicking it opens the
        /// input prompt with the saved username and password filled in.
        /// </summary>
        protected override void OnInitialize()
        {
            ToolBarDefinitions.CredentialsToolBarItem.Link += () =>
            {
                var viewModel = IoC.Get<CredentialsPromptViewModel>();

                if (!string.IsNullOrEmpty(Settings.Settings.Username))
                {
                    viewModel.Username = Settings.Settings.Username;
                    viewModel.Password = Settings.Settings.Password;
                }

                // Blocks until the dialog closes, then reads the result from the same view model
                // passed in here.
                this.ShowInput("alnevan Credentials", null, "Username is required.", promptViewModel: viewModel);

                if (viewModel.Accepted)
                {
                    ToolBarDefinitions.CredentialsToolBarItem.SetText(viewModel.Username);
                    var password = viewModel.Password;

                    // The accepted values are saved to settings before
                    // EnvironmentChangedEventMessage is published, so subscribers read the new
                    // credentials.
                    Settings.Settings.Username = viewModel.Username;
                    Settings.Settings.Password = password;

                    EventAggregator.PublishOnUIThread(new EnvironmentChangedEventMessage());
                }
            };

            base.OnInitialize();
        }

        /// <summary>
        /// Snapshot of the tools that were visible when tools were last hidden; null when there is
        /// nothing to restore.
        /// </summary>
        private IEnumerable<ITool> _visibleTools;
        /// <summary>
        /// Hiding remembers which tools were visible; showing brings back just those, selects the
        /// output tool and clears the snapshot. Showing with no snapshot does nothing.
        /// </summary>
        public void ToggleToolsVisible(bool visible)
        {
            if (!visible) _visibleTools = Tools.Where(t => t.IsVisible).ToArray();
            if (!visible)
                foreach (ITool tool in _visibleTools)
                    tool.IsVisible = false;
            else if (_visibleTools != null)
            {
                foreach (ITool tool in _visibleTools)
                    tool.IsVisible = true;
                ShowTool<IOutput>();
                _visibleTools = null;
            }
        }

        public bool CloseAllDocuments()
        {
            return CloseAllDocuments(null);
        }

        /// <summary>
        /// Closes the documents that the filter accepts, or all documents when the filter is null,
        /// but only if every one of them agrees to close; a single refusal returns false and closes
        /// none.
        /// </summary>
        public bool CloseAllDocuments(Func<IDocument, bool> closeDocument)
        {
            IDocument[] documents = Documents.Where(d => closeDocument?.Invoke(d) ?? true).ToArray();
            bool canClose = true;
            foreach (var document in documents)
            {
                ((IGuardClose)document).CanClose(b => canClose = b);
                if (!canClose)
                    return false;
            }

            // The documents are closed inside a ForceCloseContext scope that is disposed once the
            // loop ends.
            using (new ForceCloseContext())
            {
                foreach (var document in documents)
                    CloseDocument(document);
            }

            return true;
        }

        /// <summary>
        /// Calls to this method, including their argument expressions, are removed from builds
        /// without the DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        public void OutputDebug(string text, bool activate = true)
        {
            Output(text, activate);
        }

        public void ResumeOutput()
        {
            _output.SuspendUpdate = false;
        }

        public void SuspendOutput()
        {
            _output.SuspendUpdate = true;
        }

        /// <summary>
        /// Prefixes each line with a 12-hour time, for example "02:05:09 PM: Build started", and
        /// selects the output tool unless activate is false.
        /// </summary>
        public void Output(string text, bool activate = true)
        {
            if (activate)
                _output.IsSelected = true;

            _output.AppendLine(DateTime.Now.ToString("hh:mm:ss tt") + ": " + text);
        }

        /// <summary>
        /// Shows a toast in the "WindowNotifications" area; brushes that are not given come from
        /// the ShellBackground and TextForeground resources, and the message is bold.
        /// </summary>
        public void ShowNotification(string message,
                                     TimeSpan? expirationTime = null,
                                     object icon = null,
                                     Brush background = null,
                                     Brush foreground = null,
                                     Action onClick = null)
        {
            if (background == null)
            {
                background = this.UIService.GetResource<Brush>("ShellBackground");
            }

            if (foreground == null)
            {
                foreground = this.UIService.GetResource<Brush>("TextForeground");
            }

            var content = new NotificationContent
            {
                Message = message,
                Icon = icon,
                Background = background,
                Foreground = foreground
            };
            content.MessageTextSettings.FontWeight = FontWeights.Bold;

            this._notificationManager.Show(content, "WindowNotifications", expirationTime, onClick);
        }

        public void ShowError(string message)
        {
            this.ShowMessage("Error", message, PackIconMaterialDesignKind.Error, Colors.Red);
        }

        /// <summary>
        /// The icon color is set only when given, so otherwise the prompt view model keeps its own
        /// default.
        /// </summary>
        public void ShowMessage(string title, string message, PackIconMaterialDesignKind iconKind = default, Color? iconColor = null, bool activateMain = true)
        {
            var viewModel = IoC.Get<PromptViewModel>();
            viewModel.DisplayName = title;
            viewModel.Message = message;
            viewModel.IconKind = iconKind;
            if (iconColor != null)
                viewModel.IconColor = iconColor.Value;

            this.ShowPrompt(viewModel, activateMain);
        }

        /// <summary>
        /// Shows a modal progress prompt that gets the runner to execute; unlike ShowProgressAsync
        /// it never waits in the prompt queue.
        /// </summary>
        public void ShowProgress(string title, string message, Func<Task> runner, int minDuration = 0, bool useProgressBar = false)
        {
            var viewModel = IoC.Get<ProgressViewModel>();
            viewModel.DisplayName = title;
            viewModel.Text = message;
            viewModel.Runner = runner;
            viewModel.MinDuration = minDuration;
            viewModel.UseProgressBar = useProgressBar;

            this.ShowPrompt(viewModel);
        }

        public Task ShowProgressAsync(string title, string message, Func<Task> runner, int minDuration = 0, bool useProgressBar = false, bool queue = true)
        {
            var viewModel = IoC.Get<ProgressViewModel>();
            viewModel.DisplayName = title;
            viewModel.Text = message;
            viewModel.Runner = runner;
            viewModel.MinDuration = minDuration;
            viewModel.UseProgressBar = useProgressBar;

            return this.ShowPromptAsync(viewModel, null, true, queue);
        }

        /// <summary>
        /// Returns true only when the dialog result is true, that is when Yes was chosen.
        /// </summary>
        public bool ShowQuestion(string title, string question, PackIconMaterialDesignKind iconKind = default, Color? iconColor = null)
        {
            var viewModel = IoC.Get<PromptViewModel>();
            viewModel.DisplayName = title;
            viewModel.Message = question;
            viewModel.IsCancelVisible = true;
            viewModel.CancelButtonText = "No";
            viewModel.OKButtonText = "Yes";
            viewModel.IconKind = iconKind;
            if (iconColor != null)
                viewModel.IconColor = iconColor.Value;

            return this.ShowPrompt(viewModel);
        }

        public Task<bool> ShowQuestionAsync(string title, string question, PackIconMaterialDesignKind iconKind = default, Color? iconColor = null, Screen parent = null)
        {
            var viewModel = IoC.Get<PromptViewModel>();
            viewModel.DisplayName = title;
            viewModel.Message = question;
            viewModel.IsCancelVisible = true;
            viewModel.CancelButtonText = "No";
            viewModel.OKButtonText = "Yes";
            viewModel.IconKind = iconKind;
            if (iconColor != null)
                viewModel.IconColor = iconColor.Value;

            return this.ShowPromptAsync(viewModel, parent);
        }

        /// <summary>
        /// Returns the entered text, or null when cancelled. A passed view model keeps its current
        /// Input unless defaultInput is non-null; validation and required-text messages are
        /// enforced by the prompt view model.
        /// </summary>
        public string ShowInput(string title, string message,
                                string inputRequiredMessage,
                                Func<string, bool> validation = null,
                                PromptViewModel promptViewModel = null,
                                string defaultInput = null)
        {
            if (promptViewModel == null)
                promptViewModel = IoC.Get<PromptViewModel>();

            if (defaultInput != null) promptViewModel.Input = defaultInput;

            promptViewModel.DisplayName = title;
            promptViewModel.Message = message;
            promptViewModel.IsCancelVisible = true;
            promptViewModel.IsInputVisible = true;
            promptViewModel.InputRequiredMessage = inputRequiredMessage;
            promptViewModel.Validation = validation;

            if (this.ShowPrompt(promptViewModel))
                return promptViewModel.Input;

            return null;
        }

        public async Task<string> ShowInputAsync(string title, string message,
                                string inputRequiredMessage,
                                Func<string, bool> validation = null,
                                PromptViewModel promptViewModel = null,
                                string defaultInput = null)
        {
            if (promptViewModel == null)
                promptViewModel = IoC.Get<PromptViewModel>();

            if (defaultInput != null) promptViewModel.Input = defaultInput;

            promptViewModel.DisplayName = title;
            promptViewModel.Message = message;
            promptViewModel.IsCancelVisible = true;
            promptViewModel.IsInputVisible = true;
            promptViewModel.InputRequiredMessage = inputRequiredMessage;
            promptViewModel.Validation = validation;

            // queue is false, so this prompt opens right away even while another window is active.
            if (await this.ShowPromptAsync(promptViewModel, null, true, false))
                return promptViewModel.Input;

            return null;
        }

        /// <summary>
        /// Returns the view model whether or not the dialog was accepted; callers read its inputs
        /// from it.
        /// </summary>
        public PromptTwoViewModel ShowInputTwo(string title, string message,
                                                       string inputRequiredMessage,
                                                       string message2,
                                                       string inputRequiredMessage2,
                                                       bool isSecondInputVisible = true,
                                                       Func<string, bool> validation = null,
                                                       PromptTwoViewModel promptViewModel = null)
        {
            if (promptViewModel == null)
                promptViewModel = IoC.Get<PromptTwoViewModel>();

            promptViewModel.DisplayName = title;
            promptViewModel.Message = message;
            promptViewModel.Message2 = message2;
            promptViewModel.IsCancelVisible = true;
            promptViewModel.IsInputVisible = true;
            promptViewModel.IsInput2Visible = isSecondInputVisible;
            promptViewModel.InputRequiredMessage = inputRequiredMessage;
            promptViewModel.InputRequiredMessage2 = inputRequiredMessage2;
            promptViewModel.Validation = validation;

            this.ShowPrompt(promptViewModel);

            return promptViewModel;
        }

        /// <summary>
        /// If queue is set and a window other than the main one is active, waits until a later
        /// prompt releases it; then opens the dialog, owned by the parent's view when one exists.
        /// </summary>
        private async Task<bool> ShowPromptAsync(Screen screen, Screen parent = null, bool activateMain = true, bool queue = true)
        {
            // if we are current not the main window active we need to wait until it is before showing the dialog
            var otherWindowActive = Application.Current.Windows.Cast<Window>().Any(w => w != Application.Current.MainWindow && w.IsActive);
            if (queue && otherWindowActive)
            {
                var taskCompletion = new TaskCompletionSource<object>();
                this._taskCompletions.Enqueue(taskCompletion);
                await taskCompletion.Task;
            }

            IDictionary<string, object> settings = null;
            if (parent != null)
            {
                // The Owner setting is added only when the parent has a view; otherwise the window
                // manager chooses the owner.
                object owner = ((ViewAware)parent).GetView();
                if (owner != null)
                {
                    settings = new Dictionary<string, object>
                    {
                        { "Owner", owner }
                    };
                }
            }

            var result = IoC.Get<IWindowManager>().ShowDialog(screen, null, settings);

            if (activateMain)
                IoC.Get<IMainWindow>().Activate();

            // Each closed prompt releases exactly one waiting prompt, in the order they were
            // queued.
            if (this._taskCompletions.Count > 0)
                this._taskCompletions.Dequeue().SetResult(null);

            // A null dialog result, for example when the window is closed without a choice, counts
            // as false.
            return result == true;
        }

        /// <summary>
        /// Same as ShowPromptAsync without waiting or owner settings, but it still releases one
        /// queued prompt when done.
        /// </summary>
        private bool ShowPrompt(Screen screen, bool activateMain = true)
        {
            var result = IoC.Get<IWindowManager>().ShowDialog(screen, null, null);

            if (activateMain)
                IoC.Get<IMainWindow>().Activate();

            if (this._taskCompletions.Count > 0)
                this._taskCompletions.Dequeue().SetResult(null);

            return result == true;
        }

        /// <summary>
        /// Returns the chosen folder path, or null if the dialog was cancelled.
        /// </summary>
        public string ShowFolderDialog(string title)
        {
            var dialog = new WPFFolderBrowserDialog
            {
                Title = title
            };

            var result = dialog.ShowDialog();
            if (result == true)
                return dialog.FileName;

            return null;
        }

        /// <summary>
        /// Shows the saved username on the credentials button, or "Set credentials..." when none is
        /// saved, then publishes EnvironmentChangedEventMessage.
        /// </summary>
        private void SelectedEnvironmentChanged()
        {
            if (string.IsNullOrEmpty(Settings.Settings.Username))
            {
                ToolBarDefinitions.CredentialsToolBarItem.SetText("Set credentials...");
            }
            else
            {
                ToolBarDefinitions.CredentialsToolBarItem.SetText(Settings.Settings.Username);
            }

            EventAggregator.PublishOnUIThread(new EnvironmentChangedEventMessage());
        }

        /// <summary>
        /// Combines a special folder with a two-level subfolder, for example the application data
        /// folder plus "alnevan\kBuilder".
        /// </summary>
        private static string GetConfigPath(System.Environment.SpecialFolder specialFolder)
        {
            string companyName = "alnevan\\kBuilder";
            return Path.Combine(System.Environment.GetFolderPath(specialFolder), companyName);
        }

        #region IPartImportsSatisfiedNotification Members
        /// <summary>
        /// Called by MEF once imports are set. It updates the credentials button, applies the
        /// error-list filters from settings, subscribes to events so ErrorListChanged reaches this
        /// class, and starts the update service.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.SelectedEnvironmentChanged();

            var errorList = IoC.Get<IErrorList>();
            errorList.ShowMessages = Settings.Settings.ShowMessages;
            errorList.ShowErrors = Settings.Settings.ShowErrors;
            errorList.ShowWarnings = Settings.Settings.ShowWarnings;

            this.EventAggregator.Subscribe(this);

            this.UpdateService.Start();
        }

        #endregion

        #region IHandle<ErrorListChanged> Members

        /// <summary>
        /// Copies the error-list filter flags into settings so the next start restores them in
        /// OnImportsSatisfied.
        /// </summary>
        Task IHandle<ErrorListChanged>.HandleAsync(ErrorListChanged message, CancellationToken cancellationToken)
        {
            if (_changingErrorList)
                return Task.CompletedTask;

            Settings.Settings.ShowErrors = message.ShowErrors;
            Settings.Settings.ShowWarnings = message.ShowWarnings;
            Settings.Settings.ShowMessages = message.ShowMessages;
            return Task.CompletedTask;
        }

        #endregion
    }
}
