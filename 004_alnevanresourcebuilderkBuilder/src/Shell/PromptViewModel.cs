/*
 * Backs a modal prompt with a message, an optional text input, optional icon and configurable OK
 * and Cancel buttons. OK accepts only when the input is hidden, or when it is non-empty and any
 * Validation callback does not reject it; otherwise the shell shows an "Input Required" message
 * and the prompt stays open. Accepted records whether OK passed. Synchronous hooks (OnInitialize,
 * CanClose, TryClose) let subclasses override the asynchronous Caliburn.Micro lifecycle.
 */
using Caliburn.Micro;
using MahApps.Metro.IconPacks;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    [Export(typeof(PromptViewModel))]
    [System.ComponentModel.Composition.PartCreationPolicy(CreationPolicy.NonShared)]
    public class PromptViewModel : Screen
    {
        private string _message;
        /// <summary>
        /// Button captions default to "OK" and "Cancel" until a caller overrides them.
        /// </summary>
        private string _okButtonText = "OK";
        private string _cancelButtonText = "Cancel";
        private string _inputRequiredMessage = string.Empty;
        private string _input = string.Empty;
        private bool _isCancelVisible;
        private bool _isInputVisible;
        private PackIconMaterialDesignKind _iconKind;
        private Color _iconColor;

        /// <summary>
        /// Resolved from the IoC container on every read; no instance is kept.
        /// </summary>
        public alnevan.resourcebuilder.kBuilder.Services.UIService UIService => Caliburn.Micro.IoC.Get<alnevan.resourcebuilder.kBuilder.Services.UIService>();

        public string Message
        {
            get => _message;
            set
            {
                if (_message != value)
                {
                    _message = value;
                    this.NotifyOfPropertyChange("Message");
                }
            }
        }

        public bool IsCancelVisible
        {
            get => _isCancelVisible;
            set
            {
                if (_isCancelVisible != value)
                {
                    _isCancelVisible = value;
                    this.NotifyOfPropertyChange("IsCancelVisible");
                }
            }
        }

        public string OKButtonText
        {
            get => _okButtonText;
            set
            {
                if (_okButtonText != value)
                {
                    _okButtonText = value;
                    this.NotifyOfPropertyChange("OKButtonText");
                }
            }
        }

        public string CancelButtonText
        {
            get => _cancelButtonText;
            set
            {
                if (_cancelButtonText != value)
                {
                    _cancelButtonText = value;
                    this.NotifyOfPropertyChange("CancelButtonText");
                }
            }
        }

        public bool IsInputVisible
        {
            get => _isInputVisible;
            set
            {
                if (_isInputVisible != value)
                {
                    _isInputVisible = value;
                    this.NotifyOfPropertyChange("IsInputVisible");
                }
            }
        }

        public string InputRequiredMessage
        {
            get => _inputRequiredMessage;
            set
            {
                if (_inputRequiredMessage != value)
                {
                    _inputRequiredMessage = value;
                    this.NotifyOfPropertyChange("InputRequiredMessage");
                }
            }
        }

        public string Input
        {
            get => _input;
            set
            {
                if (_input != value)
                {
                    _input = value;
                    this.NotifyOfPropertyChange("Input");
                }
            }
        }

        /// <summary>
        /// Computed from IconKind, so the IconKind setter raises its change notification too.
        /// </summary>
        public bool IsIconVisible => IconKind != PackIconMaterialDesignKind.None;

        public PackIconMaterialDesignKind IconKind
        {
            get => _iconKind;
            set
            {
                if (_iconKind != value)
                {
                    _iconKind = value;
                    NotifyOfPropertyChange(nameof(IconKind));
                    NotifyOfPropertyChange(nameof(IsIconVisible));
                }
            }
        }

        public Color IconColor
        {
            get => _iconColor;
            set
            {
                if (_iconColor != value)
                {
                    _iconColor = value;
                    NotifyOfPropertyChange(nameof(IconColor));
                }
            }
        }

        /// <summary>
        /// Set to true only when OK passes its checks; Cancel and other closes leave it as it was.
        /// </summary>
        public bool Accepted { get; protected set; }

        /// <summary>
        /// Extra check on non-empty input; null means no check, and only an explicit false result
        /// blocks acceptance.
        /// </summary>
        public Func<string, bool> Validation { get; set; }

        public PromptViewModel() { }

        public virtual void OK()
        {
            // && binds tighter than ||. Example: input visible, Input "abc" and Validation
            // returning false gives true || ... evaluated as false, so the message is shown; with
            // the input hidden, OK always accepts.
            if (!this.IsInputVisible || !string.IsNullOrEmpty(this.Input) && this.Validation?.Invoke(this.Input) != false)
            {
                this.Accepted = true;
                this.TryClose(true);
            }
            else
            {
                // A failed Validation shows the same "Input Required" text as empty input.
                Caliburn.Micro.IoC.Get<ShellViewModel>().ShowMessage("Input Required", !string.IsNullOrEmpty(this.InputRequiredMessage) ? this.InputRequiredMessage : "An input is required.");
            }
        }

        public virtual void Cancel()
        {
            this.TryClose(false);
        }

        // Caliburn.Micro 5 runs the screen's lifecycle asynchronously; these hand it to the
        // synchronous members that the prompts override.
        protected override Task OnInitializeAsync(CancellationToken cancellationToken)
        {
            OnInitialize();
            return base.OnInitializeAsync(cancellationToken);
        }

        protected virtual void OnInitialize()
        {
        }

        public override Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
        {
            // Bridges the callback-style CanClose to a task; the task completes only when the
            // callback is invoked.
            var result = new TaskCompletionSource<bool>();
            CanClose(result.SetResult);
            return result.Task;
        }

        public virtual void CanClose(Action<bool> callback)
        {
            // Default allows closing immediately; overrides decide by calling the callback with
            // their answer.
            callback(true);
        }

        public virtual void TryClose(bool? dialogResult = null)
        {
            // Starts the asynchronous close without awaiting it, so the caller continues before
            // the close finishes.
            _ = TryCloseAsync(dialogResult);
        }
    }
}
