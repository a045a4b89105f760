/*
 * Holds the state of a find-and-replace prompt: the search text, the optional replacement text,
 * the replace-mode toggle and the match-case option. Match case starts from the shared settings
 * and is written back to them on each change, so it carries over between prompts. Confirming
 * copies the search text into the prompt's Input before the base confirmation runs. ReplaceAll
 * first raises the IsReplaceAll flag and then confirms the same way.
 */
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script.Find
{
    public class FindViewModel : PromptViewModel
    {
        #region Text

        private string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                NotifyOfPropertyChange(() => Text);
            }
        }

        #endregion
        #region ReplaceMode

        private bool _replaceMode;
        public bool ReplaceMode
        {
            get { return _replaceMode; }
            set
            {
                if (_replaceMode != value)
                {
                    _replaceMode = value;
                    NotifyOfPropertyChange(() => ReplaceMode);
                    // Both enabled flags return this field, so they are refreshed here; without
                    // these notifications, bound controls would keep their old enabled state.
                    NotifyOfPropertyChange(() => ReplaceTextIsEnabled);
                    NotifyOfPropertyChange(() => IsReplaceAllEnabled);
                }
            }
        }

        #endregion

        #region MatchCase

        private bool _matchCase;
        public bool MatchCase
        {
            get { return _matchCase; }
            set
            {
                if (_matchCase != value)
                {
                    _matchCase = value;

                    // Saving here is what lets the next prompt's constructor start with the same
                    // choice.
                    Settings.Settings.MatchCase = value;
                    NotifyOfPropertyChange(() => MatchCase);
                }
            }
        }

        #endregion

        #region ReplaceTextIsEnabled
        /// <summary>
        /// Enabled only while replace mode is on; for example, false hides nothing but disables
        /// replacement input.
        /// </summary>
        public bool ReplaceTextIsEnabled
        {
            get { return _replaceMode; }
        }
        #endregion

        #region IsReplaceAllEnabled
        public bool IsReplaceAllEnabled
        {
            get { return _replaceMode; }
        }
        #endregion

        #region IsReplaceAll

        public bool IsReplaceAll { get; private set; }

        #endregion
        #region ReplaceText

        private string _replaceText;
        public string ReplaceText
        {
            get { return _replaceText; }
            set
            {
                if (_replaceText != value)
                {
                    _replaceText = value;
                    NotifyOfPropertyChange(() => ReplaceText);
                }
            }
        }

        #endregion

        public FindViewModel()
        {
            // Assigns the field rather than the property, so loading the saved value neither
            // writes it back to settings nor raises a change notification.
            _matchCase = Settings.Settings.MatchCase;
        }

        public override void OK()
        {
            // Input is filled before base.OK so the base confirmation sees the current search
            // text.
            Input = Text;
            base.OK();
        }
        public void ReplaceAll()
        {
            // Set before confirming so the flag is already true once OK completes, which tells a
            // replace-all apart from a plain OK.
            IsReplaceAll = true;
            OK();
        }

    }
}
