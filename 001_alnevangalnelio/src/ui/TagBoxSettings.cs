/*
 * Settings for a tag box control: whether unresolved entries are allowed, whether to warn when no
 * email exists, a filter parameter name, the attributes used for label and value, and an entity
 * for unresolved entries. The parameterless constructor sets nothing, so the strings and
 * UnresolvedEntity start null. The copy constructor copies the plain values and builds a new
 * Entity only when the source has one.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.ui
{
    public class TagBoxSettings : ControlSettings
    {
        #region Constructor

        public TagBoxSettings()
        {
        }

        public TagBoxSettings(TagBoxSettings tagBoxSettings)
        {
            this.AllowUnresolved = tagBoxSettings.AllowUnresolved;
            this.DisplayWarningOnNoEmailExists = tagBoxSettings.DisplayWarningOnNoEmailExists;
            this.FilterParameter = tagBoxSettings.FilterParameter;
            this.LabelAttributeName = tagBoxSettings.LabelAttributeName;
            this.ValueAttribute = tagBoxSettings.ValueAttribute;

            if (tagBoxSettings.UnresolvedEntity != null)
            {
                // A new Entity is built from the source's entity, with false as the second
                // argument, so the copy and the source hold different Entity objects. If the
                // source entity is null, this property stays null.
                this.UnresolvedEntity = new Entity(tagBoxSettings.UnresolvedEntity, false);
            }
        }

        #endregion

        #region Properties

        public bool AllowUnresolved
        {
            get { return _allowUnresolved; }
            set { _allowUnresolved = value; }
        }

        /// <summary>
        /// This flag is a BooleanType, while AllowUnresolved is a plain bool.
        /// </summary>
        public BooleanType DisplayWarningOnNoEmailExists
        {
            get { return _displayWarningOnNoEmailExists; }
            set { _displayWarningOnNoEmailExists = value; }
        }

        public string FilterParameter
        {
            get { return _filterParameter; }
            set { _filterParameter = value; }
        }

        public string LabelAttributeName
        {
            get { return _labelAttributeName; }
            set { _labelAttributeName = value; }
        }

        public Entity UnresolvedEntity
        {
            get { return _unresolvedEntity; }
            set { _unresolvedEntity = value; }
        }

        public string ValueAttribute
        {
            get { return _valueAttribute; }
            set { _valueAttribute = value; }
        }

        #endregion

        #region Fields

        private bool _allowUnresolved;
        private BooleanType _displayWarningOnNoEmailExists;
        private string _filterParameter;
        private string _labelAttributeName;
        private Entity _unresolvedEntity;
        private string _valueAttribute;

        #endregion
    }
}
