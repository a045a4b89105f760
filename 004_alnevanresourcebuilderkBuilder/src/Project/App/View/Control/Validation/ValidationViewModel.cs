/*
 * View model that exposes a validation resource's fields for editing and wraps its host script in
 * a fixed child node. Every setter writes to the resource only when the value differs and then
 * marks the model dirty, so assigning the same value changes nothing. The remove menu entry and
 * display name are set at initialization rather than in the constructor.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Validation
{
    using Caliburn.Micro;
    using alnevan.galnelio.condition;
    using alnevan.galnelio.ui;
    using alnevan.resourcebuilder.kBuilder.Core;
    using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    public class ValidationViewModel : ResourceViewModel<Validation>
    {
        public ValidationViewModel(Validation validation)
            : base(validation)
        {
            // The host script node is made once with the validation and cannot be removed, so
            // every validation keeps exactly one.
            ScriptSettingsViewModel hostScript = new ScriptSettingsViewModel(validation.HostScript);
            hostScript.DisplayName = "Host Script";
            hostScript.CanRemove = false;
            this.HostScript = hostScript;
            Children.Add(HostScript);
        }

        /// <summary>
        /// Validations cannot be opened as documents.
        /// </summary>
        public override bool CanOpen => false;

        public override string Name
        {
            get => Resource.Name;
            set
            {
                // Unchanged names are skipped, invalid ones throw before anything is written, and
                // a valid one also updates DisplayName.
                if (Resource.Name != value)
                {
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value, Array.Empty<char>()))
                    {
                        throw new Exception("Invalid Name");
                    }

                    this.Resource.Name = value;
                    this.DisplayName = value;
                    this.DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public Validation.ValidationType Type
        {
            get => Resource.Type;
            set
            {
                if (Resource.Type != value)
                {
                    Resource.Type = value;
                    this.DirtyNotifyOfPropertyChange(nameof(Type));
                }
            }
        }

        [DisplayName("Validation Description")]
        public string ValidationDescription
        {
            get => Resource.ValidationDescription;
            set
            {
                if (Resource.ValidationDescription != value)
                {
                    Resource.ValidationDescription = value;
                    this.DirtyNotifyOfPropertyChange(nameof(ValidationDescription));
                }
            }
        }

        public int Length
        {
            get => Resource.Length;
            set
            {
                // Comparing before writing keeps dirty marking to real changes: setting Length
                // from 10 to 10 neither writes nor notifies.
                if (Resource.Length != value)
                {
                    Resource.Length = value;
                    this.DirtyNotifyOfPropertyChange(nameof(Length));
                }
            }
        }

        public string Expression
        {
            get => Resource.Expression;
            set
            {
                if (Resource.Expression != value)
                {
                    Resource.Expression = value;
                    this.DirtyNotifyOfPropertyChange(nameof(Expression));
                }
            }
        }

        [DisplayName("Compare To Operator")]
        public OperatorType CompareToOperator
        {
            get => Resource.CompareToOperator;
            set
            {
                if (Resource.CompareToOperator != value)
                {
                    Resource.CompareToOperator = value;
                    this.DirtyNotifyOfPropertyChange(nameof(CompareToOperator));
                }
            }
        }

        [DisplayName("Compare To Field")]
        public string CompareToField
        {
            get => Resource.CompareToField;
            set
            {
                if (Resource.CompareToField != value)
                {
                    Resource.CompareToField = value;
                    this.DirtyNotifyOfPropertyChange(nameof(CompareToField));
                }
            }
        }

        [DisplayName("Min Value")]
        public decimal? MinValue
        {
            get => Resource.MinValue;
            set
            {
                // Nullable comparison: moving between null and a number counts as a change, while
                // two nulls do not.
                if (Resource.MinValue != value)
                {
                    Resource.MinValue = value;
                    this.DirtyNotifyOfPropertyChange(nameof(MinValue));
                }
            }
        }

        [DisplayName("Max Value")]
        public decimal? MaxValue
        {
            get => Resource.MaxValue;
            set
            {
                if (Resource.MaxValue != value)
                {
                    Resource.MaxValue = value;
                    this.DirtyNotifyOfPropertyChange(nameof(MaxValue));
                }
            }
        }

        public ScriptSettingsViewModel HostScript { get; private set; }

        protected override void OnInitializeViewModel()
        {
            // DisplayName is taken from the resource name before the base initialization runs.
            DisplayName = Name;

            // The remove entry is added when the model is initialized, and needs ParentViewModel
            // to be set by the time it is used.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            base.OnInitializeViewModel();
        }
    }
}
