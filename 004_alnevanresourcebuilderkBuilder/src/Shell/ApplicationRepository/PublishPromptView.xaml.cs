/*
 * Publish prompt that collects a title, a comment, an optional work item number and a target dev
 * group or project, enabling OK only when the inputs required by the current mode are present. The
 * view model is exported as a new instance per import. On initialize it restores the last accepted
 * work item number and comment, then loads the project list in the background under the shell's
 * progress display. The view picks which field gets first focus from the view model's IsGated
 * flag. Accepting the dialog saves the work item number and comment in static fields, so the next
 * publish prompt starts with them.
 */
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// Interaction logic for PublishPromptView.xaml
    /// </summary>
    public partial class PublishPromptView
    {
        /// <summary>
        /// Element the view should focus first; it defaults to the Comment box and switches to
        /// Title for gated prompts.
        /// </summary>
        public static readonly DependencyProperty FocusElementProperty = DependencyProperty.Register(
            "FocusElement", typeof (FrameworkElement), typeof (PublishPromptView), new PropertyMetadata(default(FrameworkElement)));

        public FrameworkElement FocusElement
        {
            get => (FrameworkElement) GetValue(FocusElementProperty);
            set => SetValue(FocusElementProperty, value);
        }

        public PublishPromptView()
        {
            InitializeComponent();
            
            FocusElement = Comment;

            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Runs when a view model is attached; a null or non-gated view model leaves FocusElement
        /// as it was.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(((PublishPromptViewModel)e.NewValue)?.IsGated == true)
            {
                FocusElement = Title;
            }
        }
    }

    [Export(typeof(PublishPromptViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PublishPromptViewModel : PromptViewModel
    {
        private bool _isEnabled = true;
        private bool _isGated;
        private bool _showDevGroup = true;
        private bool _hasWarningsOrErrors;
        private string _title = string.Empty;
        private string _comment = string.Empty;
        private IEnumerable<AppRepository.Client.Model.GetDevGroup> _devGroups;
        private AppRepository.Client.Model.GetDevGroup _selectedDevGroup;
        private IEnumerable<AppRepository.Client.Model.GetProject> _projects;
        private AppRepository.Client.Model.GetProject _selectedProject;
        private int _workItemNumber;
        private bool _isWorkItemNumberVisible;

        /// <summary>
        /// Static, so they are shared by every instance of this prompt and carry over between
        /// dialogs; they are written only when the dialog is accepted in TryClose.
        /// </summary>
        private static int _lastWorkItemNumber = 0;
        private static string _lastComment = string.Empty;

        public PublishPromptViewModel()
        {
        }

        protected override void OnInitialize()
        {
            WorkItemNumber = _lastWorkItemNumber;
            Comment = _lastComment;
            IsInputVisible = false;

            // Projects stay unset until the fetch completes; the result is sorted by ProjectName
            // descending and prefixed with a default-constructed GetProject as an empty choice.
            IoC.Get<ShellViewModel>().ShowProgress("Publish", "Fetching Projects...", async () =>
            {
                var projects = await IoC.Get<ApplicationService>().GetProjectsAsync();
                Projects = new[] { new AppRepository.Client.Model.GetProject() }.Concat(projects.OrderByDescending(r => r.ProjectName));
            });

            base.OnInitialize();
        }

        [Import]
        public SourceControlService SourceControlService { get; private set; }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyOfPropertyChange(() => IsEnabled);
                }
            }
        }

        public bool IsGated
        {
            get => _isGated;
            set
            {
                if (_isGated != value)
                {
                    _isGated = value;
                    NotifyOfPropertyChange(() => IsGated);
                }
            }
        }

        public bool HasWarningsOrErrors
        {
            get => _hasWarningsOrErrors;
            set
            {
                if (_hasWarningsOrErrors != value)
                {
                    _hasWarningsOrErrors = value;
                    NotifyOfPropertyChange(() => HasWarningsOrErrors);
                }
            }
        }

        public IEnumerable<AppRepository.Client.Model.GetDevGroup> DevGroups
        {
            get => _devGroups;
            set
            {
                if (_devGroups != value)
                {
                    _devGroups = value;
                    NotifyOfPropertyChange(() => DevGroups);
                }
            }
        }

        public AppRepository.Client.Model.GetDevGroup SelectedDevGroup
        {
            get => _selectedDevGroup;
            set
            {
                if (_selectedDevGroup != value)
                {
                    _selectedDevGroup = value;
                    NotifyOfPropertyChange(() => SelectedDevGroup);
                    NotifyOfPropertyChange(() => IsOKEnabled);
                }
            }
        }

        public IEnumerable<AppRepository.Client.Model.GetProject> Projects
        {
            get => _projects;
            set
            {
                if (_projects != value)
                {
                    _projects = value;
                    NotifyOfPropertyChange(() => Projects);
                }
            }
        }

        public AppRepository.Client.Model.GetProject SelectedProject
        {
            get => _selectedProject;
            set
            {
                if (_selectedProject != value)
                {
                    // Selecting an entry with no ProjectName, such as the default-constructed
                    // first entry if its name is null, counts as no selection, which IsOKEnabled
                    // checks when IsProjectRequired is set.
                    if (value != null && value.ProjectName == null)
                    {
                        value = null;
                    }
                    _selectedProject = value;
                    NotifyOfPropertyChange(() => SelectedProject);
                    NotifyOfPropertyChange(() => IsOKEnabled);
                }
            }
        }

        public bool ShowDevGroup
        {
            get => _showDevGroup;
            set
            {
                if (_showDevGroup != value)
                {
                    _showDevGroup = value;
                    NotifyOfPropertyChange(() => ShowDevGroup);
                }
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (_title != value)
                {
                    _title = value;
                    NotifyOfPropertyChange(() => Title);
                    NotifyOfPropertyChange(() => IsOKEnabled);
                }
            }
        }

        public string Comment
        {
            get => _comment;
            set
            {
                if (_comment != value)
                {
                    _comment = value;
                    NotifyOfPropertyChange(() => Comment);
                    NotifyOfPropertyChange(() => IsOKEnabled);
                }
            }
        }

        /// <summary>
        /// Nullable for binding but stored as int: clearing the box stores 0, so the getter never
        /// returns null and IsFetchTitleEnabled becomes false.
        /// </summary>
        public int? WorkItemNumber
        {
            get => _workItemNumber;
            set
            {
                if (_workItemNumber != value)
                {
                    _workItemNumber = value.GetValueOrDefault();
                    NotifyOfPropertyChange(() => WorkItemNumber);
                    NotifyOfPropertyChange(() => IsFetchTitleEnabled);
                }
            }
        }

        public bool IsWorkItemNumberVisible
        {
            get => _isWorkItemNumberVisible;
            set
            {
                if (_isWorkItemNumberVisible != value)
                {
                    _isWorkItemNumberVisible = value;
                    NotifyOfPropertyChange(() => IsWorkItemNumberVisible);
                }
            }
        }
        public bool IsProjectRequired { get; set; }

        public bool IsFetchTitleEnabled
        {
            get { return WorkItemNumber > 0; }
        }

        /// <summary>
        /// The rules apply in order: a required project must be selected; when ShowDevGroup is true
        /// only a dev group is needed; otherwise a non-empty Comment is needed, plus a Title when
        /// IsGated. E.g. ShowDevGroup false, IsGated true, Comment "x" and Title "" gives false.
        /// </summary>
        public bool IsOKEnabled
        {
            get
            {
                if (IsProjectRequired && SelectedProject == null)
                {
                    return false;
                }

                return ShowDevGroup ? SelectedDevGroup != null : !string.IsNullOrEmpty(Comment) && (!IsGated || !string.IsNullOrEmpty(Title));
            }
        }

        /// <summary>
        /// Only a true result (OK) remembers the inputs; cancelling or closing without a result
        /// keeps the previous values.
        /// </summary>
        public override void TryClose(bool? dialogResult = null)
        {
            if (dialogResult == true)
            {
                _lastWorkItemNumber = WorkItemNumber.Value;
                _lastComment = Comment;
            }

            base.TryClose(dialogResult);
        }
        /// <summary>
        /// The number is captured before the await; if the user edits WorkItemNumber while the
        /// title is fetched, the stale title is dropped instead of overwriting Comment. IsEnabled
        /// is false during the fetch.
        /// </summary>
        public async void FetchTitle()
        {
            this.IsEnabled = false;
            var number = this.WorkItemNumber.Value;
            var title = await this.SourceControlService.GetWorkItemTitle(number);
            if (number == this.WorkItemNumber)
                this.Comment = title;
            this.IsEnabled = true;
        }
    }
}
