/*
 * Provides a text inspector whose prompt button runs an action given by the caller. When built
 * with a name, description and value it reports those instead of the base inspector's and keeps
 * the value in its own field; otherwise Name, Description and Value fall back to EditorBase.
 */
using System;
using Caliburn.Micro;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Inspector with textbox and prompt button for text inspection and editing support
    /// </summary>
    public class TextBoxWithPromptEditorViewModel<TValue> : EditorBase<TValue>, ILabelledInspector
    {
        /// <summary>
        /// Run by Prompt; when null, Prompt does nothing.
        /// </summary>
        private System.Action PromptAction { get; set; }
        private TValue _value = default;
        private string _name;
        private string _description;
        private string _toolTip;
        private bool _isValueEnabled = true;

        /// <summary>
        /// A null local name or description falls back to the base inspector's.
        /// </summary>
        public override string Name { get => _name ?? base.Name; }

        public override string Description { get => _description ?? base.Description; }

        /// <summary>
        /// True when a local description was given or the base has one.
        /// </summary>
        public override bool HasDescription => _description != null || base.HasDescription;

        public string ToolTip
        {
            get => _toolTip;
            set
            {
                if (_toolTip != value)
                {
                    _toolTip = value;
                    NotifyOfPropertyChange(() => ToolTip);
                }
            }
        }

        public bool IsValueEnabled
        {
            get => _isValueEnabled;
            set
            {
                if (_isValueEnabled != value)
                {
                    _isValueEnabled = value;
                    NotifyOfPropertyChange(() => IsValueEnabled);
                }
            }
        }

        public override TValue Value
        {
            // A non-null local value hides the base value.
            get => _value ?? base.Value;
            set
            {
                // While a non-null value is held locally, writes stay local and raise Value here;
                // without one they go to the base editor.
                if (_value != null)
                {
                    _value = value;
                    NotifyOfPropertyChange(() => Value);
                }
                else
                {
                    base.Value = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxWithPromptEditorViewModel{TValue}"/> class.
        /// </summary>
        public TextBoxWithPromptEditorViewModel(System.Action promptAction) : base()
        {
            PromptAction = promptAction;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxWithPromptEditorViewModel{TValue}"/> class.
        /// </summary>
        public TextBoxWithPromptEditorViewModel(string name, string description, TValue value, System.Action promptAction) : base()
        {
            _name = name;
            _description = description;
            // The value stored here decides whether later reads and writes of Value use this field
            // or the base editor.
            _value = value;
            PromptAction = promptAction;
        }

        public void Prompt()
        {
            PromptAction?.Invoke();
        }
    }
}
