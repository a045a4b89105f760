/*
 * Holds text box options: a BooleanType flag for cloaking characters and a TextInputType for the
 * input type. The copy constructor copies both values directly, and the parameterless constructor
 * leaves both at their types' defaults.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    public class TextBoxSettings: ControlSettings
    {
        #region Constructor

        public TextBoxSettings()
        {
        }

        public TextBoxSettings(TextBoxSettings textBoxSettings)
        {
            this.CloakCharacters = textBoxSettings.CloakCharacters;
            this.InputType = textBoxSettings.InputType;
        }

        #endregion

        #region Properties

        public BooleanType CloakCharacters
        {
            get { return _cloakCharacters; }
            set { _cloakCharacters = value; }
        }

        public TextInputType InputType
        {
            get { return _inputType; }
            set { _inputType = value; }
        }

        #endregion

        #region Private Fields

        private BooleanType _cloakCharacters;
        private TextInputType _inputType;

        #endregion
    }
}
