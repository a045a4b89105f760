/*
 * Represents one workflow activity in the tree and inspector, and pairs it with a type-specific
 * settings view model. The constructor makes sure Resource.Settings holds a settings object of the
 * right class for the ActivityType. On initialization, SetupActivityType wraps that object in the
 * matching settings view model and adds it as a child, and CreateInspectableObjectBuilder asks
 * that child to append its editors. Uninitialization removes the child again. Move Up and Move
 * Down reorder the item within the parent collection's Children, while their enablement checks
 * read the Activities list of the action, event or step transition that owns the collection.
 */
using Gemini.Modules.Inspector;
using alnevan.galnelio.workflow.activity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowAction;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStep.WorkflowEvent;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStepTransition;
using System;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity
{
    public class WorkflowActivityViewModel : ResourceViewModel<Activity>, ICloneableViewModel
    {
        public override Uri IconSource => ImageSourceHelper.GetResource("WorkflowActivity.png");

        public override bool CanOpen => false;

        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    // The name is validated before anything is assigned, so an invalid name throws
                    // and leaves Resource.Name and DisplayName as they were.
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    // This goes through the DisplayName override, so the tree label gets the
                    // activity type appended rather than showing the bare name.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override string DisplayName
        {
            get { return base.DisplayName; }
            set
            {
                // The resource key is "ActivityType" followed by the enum name, e.g.
                // ActivityTypeCloseTask. ResourceManager.GetString returns null for a missing key,
                // which makes the suffix "()".
                var type = Resources.ResourceManager.GetString($"ActivityType{Type}");
                // Example: "Approve" becomes "Approve (text)", where text is the localized type
                // string. A null or empty name yields only "(text)".
                if (!string.IsNullOrEmpty(value))
                    base.DisplayName = $"{value} ({type})";
                else
                    base.DisplayName = $"({type})";
            }
        }

        public ActivityType Type
        {
            get { return Resource.ActivityType; }
        }

        /// <summary>
        /// For each handled ActivityType, a null Settings is replaced with a new settings object of
        /// the class that SetupActivityType later casts to. Settings that are already present are
        /// kept unchanged.
        /// </summary>
        public WorkflowActivityViewModel(Activity workflowActivity) : base(workflowActivity)
        {
            switch (Resource.ActivityType)
            {
                case ActivityType.EntityTransform:
                    if (Resource.Settings == null)
                        Resource.Settings = new EntityTransformActivitySettings();
                    break;
                case ActivityType.StepTransition:
                    if (Resource.Settings == null)
                        Resource.Settings = new StepTransitionActivitySettings();
                    break;
                case ActivityType.CreateTask:
                    if (Resource.Settings == null)
                        Resource.Settings = new CreateTaskActivitySettings();
                    break;
                case ActivityType.CloseTask:
                    if (Resource.Settings == null)
                        Resource.Settings = new CloseTaskActivitySettings();
                    break;
                case ActivityType.UpdateTask:
                    if (Resource.Settings == null)
                        Resource.Settings = new UpdateTaskActivitySettings();
                    break;
                case ActivityType.CreateActivityNotification:
                    if (Resource.Settings == null)
                        Resource.Settings = new CreateActivityNotificationSettings();
                    break;
                case ActivityType.SendForSignature:
                    if (Resource.Settings == null)
                        Resource.Settings = new SendForSignatureActivitySettings();
                    break;
                case ActivityType.InvokeMethod:
                    if (Resource.Settings == null)
                        Resource.Settings = new InvokeMethodActivitySettings();
                    break;
                case ActivityType.ExecuteScript:
                    if (Resource.Settings == null)
                        Resource.Settings = new ExecuteScriptActivitySettings();
                    break;
                case ActivityType.CancelSignatureRequest:
                    if (Resource.Settings == null)
                        Resource.Settings = new CancelSignatureRequestActivitySettings();
                    break;
                case ActivityType.WebNotificationActivity:
                    if (Resource.Settings == null)
                        Resource.Settings = new WebNotificationActivitySettings();
                    break;
                // An unhandled type is accepted only if the activity already carries settings;
                // with null settings, construction throws.
                default:
                    if (Resource.Settings == null)
                        throw new InvalidOperationException("Activity Type is not handled.");
                    break;
            }
        }

        protected override void OnInitializeViewModel()
        {
            // Routes the name through the DisplayName setter so the type suffix is present from
            // the first time the item is shown.
            DisplayName = this.Name;

            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Move Up",
                ExecuteAction = MoveUp,
                CanExecuteAction = CanMoveUp
            });

            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Move Down",
                ExecuteAction = MoveDown,
                CanExecuteAction = CanMoveDown
            });

            // Both the permission check and the removal are left to the parent, so this item never
            // detaches itself directly.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => { return ParentViewModel.CanRemoveChild(this); },
                ExecuteAction = () => { ParentViewModel.Children.Remove(this); }
            });

            // Adds the type-specific settings child; the inspector and uninitialization both look
            // for this child later.
            SetupActivityType();

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            // SingleOrDefault allows teardown when SetupActivityType added no settings child.
            var settings = this.GetChildren<Settings.ISettingsViewModel>().SingleOrDefault();
            // Removing the child lets a later initialization build a fresh settings view model
            // instead of finding a stale one.
            if (settings != null)
                Children.Remove(settings);

            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// The inspector lists the base editors first, then the settings child's group.
        /// SingleOrDefault would throw if two settings children existed, which the Any guard in
        /// SetupActivityType prevents.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var inspectableObject = base.CreateInspectableObjectBuilder();

            var settings = this.GetChildren<Settings.ISettingsViewModel>().SingleOrDefault();
            if (settings != null)
                settings.AddPropertyEditors(inspectableObject);

            return inspectableObject;
        }

        private void SetupActivityType()
        {
            // An existing settings child means setup already ran, so a repeated initialization
            // does not add a second one.
            if (this.GetChildren<Settings.ISettingsViewModel>().Any())
                return;

            ViewModel settings = null;
            // Each case casts Resource.Settings to the class that matches ActivityType. The
            // constructor guarantees a non-null object of that class only when it created the
            // object itself; existing settings of a different class make the cast throw.
            switch (Type)
            {
                case ActivityType.EntityTransform:
                    settings = new EntityTransformSettingsViewModel((EntityTransformActivitySettings)Resource.Settings);
                    break;
                case ActivityType.StepTransition:
                    settings = new StepTransitionSettingsViewModel((StepTransitionActivitySettings)Resource.Settings);
                    break;
                case ActivityType.CreateTask:
                    settings = new CreateTaskSettingsViewModel((CreateTaskActivitySettings)Resource.Settings);
                    break;
                case ActivityType.CloseTask:
                    settings = new CloseTaskSettingsViewModel((CloseTaskActivitySettings)Resource.Settings);
                    break;
                case ActivityType.UpdateTask:
                    settings = new UpdateTaskSettingsViewModel((UpdateTaskActivitySettings)Resource.Settings);
                    break;
                case ActivityType.CreateActivityNotification:
                    settings = new CreateNotificationSettingsViewModel((CreateActivityNotificationSettings)Resource.Settings);
                    break;
                case ActivityType.SendForSignature:
                    settings = new SendForSignatureSettingsViewModel((SendForSignatureActivitySettings)Resource.Settings);
                    break;
                case ActivityType.InvokeMethod:
                    settings = new InvokeMethodSettingsViewModel((InvokeMethodActivitySettings)Resource.Settings);
                    break;
                case ActivityType.ExecuteScript:
                    settings = new ExecuteScriptSettingsViewModel((ExecuteScriptActivitySettings)Resource.Settings);
                    break;
                case ActivityType.CancelSignatureRequest:
                    settings = new CancelSignatureRequestSettingsViewModel((CancelSignatureRequestActivitySettings)Resource.Settings);
                    break;
                case ActivityType.WebNotificationActivity:
                    settings = new WebNotificationSettingsViewModel((WebNotificationActivitySettings)Resource.Settings);
                    break;
            }

            // Types without a case leave settings null, so no child is added and the inspector
            // shows only the base editors.
            if (settings != null)
                Children.Add(settings);
        }

        /// <summary>
        /// Finds the owning collection, then checks for a WorkflowAction, WorkflowEvent or
        /// WorkflowStepTransition parent in that order, and uses the first match's Activities list.
        /// Example: with three activities and this one at index 2, the method returns false.
        /// </summary>
        private bool CanMoveDown()
        {
            var parent = GetParentViewModel<CollectionViewModel<WorkflowActivityViewModel>>();
            var workflowActionParent = parent.GetParentViewModel<WorkflowActionViewModel>();
            var workflowEventParent = parent.GetParentViewModel<WorkflowEventViewModel>();
            var workflowStepTransitionParent = parent.GetParentViewModel<WorkflowStepTransitionViewModel>();

            System.Collections.Generic.List<Activity> activities = null;
            if (workflowActionParent != null)
            {
                activities = workflowActionParent.Resource.Activities;
            }
            else if (workflowEventParent != null)
            {
                activities = workflowEventParent.Resource.Activities;
            }
            else if (workflowStepTransitionParent != null)
            {
                activities = workflowStepTransitionParent.Resource.Activities;
            }

            if (activities.IndexOf(Resource) == activities.Count - 1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Same parent lookup as CanMoveDown; only the activity at index 0 cannot move up.
        /// </summary>
        private bool CanMoveUp()
        {
            var parent = GetParentViewModel<CollectionViewModel<WorkflowActivityViewModel>>();
            var workflowActionParent = parent.GetParentViewModel<WorkflowActionViewModel>();
            var workflowEventParent = parent.GetParentViewModel<WorkflowEventViewModel>();
            var workflowStepTransitionParent = parent.GetParentViewModel<WorkflowStepTransitionViewModel>();

            System.Collections.Generic.List<Activity> activities = null;
            if (workflowActionParent != null)
            {
                activities = workflowActionParent.Resource.Activities;
            }
            else if (workflowEventParent != null)
            {
                activities = workflowEventParent.Resource.Activities;
            }
            else if (workflowStepTransitionParent != null)
            {
                activities = workflowStepTransitionParent.Resource.Activities;
            }

            if (activities.IndexOf(Resource) == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Moves within the parent collection's Children and depends on CanMoveUp having kept the
        /// index above 0, so that currentIndex - 1 is a valid position.
        /// </summary>
        private void MoveUp()
        {
            var parent = GetParentViewModel<CollectionViewModel<WorkflowActivityViewModel>>();
            var currentIndex = parent.Children.IndexOf(this);
            parent.Children.Move(currentIndex, currentIndex - 1);
        }

        /// <summary>
        /// Mirrors MoveUp; CanMoveDown keeps currentIndex + 1 within range.
        /// </summary>
        private void MoveDown()
        {
            var parent = GetParentViewModel<CollectionViewModel<WorkflowActivityViewModel>>();
            var currentIndex = parent.Children.IndexOf(this);
            parent.Children.Move(currentIndex, currentIndex + 1);
        }

        /// <summary>
        /// The copy wraps a new Activity built from this resource and is not attached to any parent
        /// here. Its constructor fills in settings only if the new Activity has none.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new WorkflowActivityViewModel(new Activity(Resource, false));
        }
    }
}
