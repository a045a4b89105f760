/*
 * Extends the base prompt with a second message, input and required-input text. OK checks the
 * second field before the base checks the first. Unlike the base class, these setters raise change
 * notification even when the value is unchanged.
 */
using Caliburn.Micro;
using System.ComponentModel.Composition;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    [Export(typeof(PromptTwoViewModel))]
    [System.ComponentModel.Composition.PartCreationPolicy(CreationPolicy.NonShared)]
    public class PromptTwoViewModel : PromptViewModel
    {
        private string _message2;
        private string _input2 = string.Empty;
        private string _inputRequiredMessage2 = string.Empty;
        /// <summary>
        /// Defaults to visible with empty Input2, so out of the box OK refuses until a second value
        /// is typed.
        /// </summary>
        private bool _isInput2Visible = true;

        public string Message2
        {
            get => _message2;
            set
            {
                this._message2 = value;
                this.NotifyOfPropertyChange("Message2");
            }
        }

        public string Input2
        {
            get => _input2;

            set
            {
                this._input2 = value;
                this.NotifyOfPropertyChange("Input2");
            }
        }

        public string InputRequiredMessage2
        {
            get => _inputRequiredMessage2;

            set
            {
                this._inputRequiredMessage2 = value;
                this.NotifyOfPropertyChange("InputRequiredMessage2");
            }
        }

        public bool IsInput2Visible
        {
            get => _isInput2Visible;

            set
            {
                this._isInput2Visible = value;
                this.NotifyOfPropertyChange("IsInput2Visible");
            }
        }

        public PromptTwoViewModel() : base() { }

        public override void OK()
        {
            // Example: both fields visible and empty: the second field's message shows first, and
            // the base check on Input runs only once Input2 is filled.
            if (this.IsInput2Visible && string.IsNullOrEmpty(this.Input2))
            {
                // Falls back to a generic text when no custom message for the second field is set.
                Caliburn.Micro.IoC.Get<ShellViewModel>().ShowMessage(
                    "Input Required",
                    !string.IsNullOrEmpty(this.InputRequiredMessage2) ? this.InputRequiredMessage2 : "An input is required.");
            }
            else
            {
                base.OK();
            }
        }
    }
}
