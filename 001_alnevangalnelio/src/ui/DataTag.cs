using System;
using System.Linq;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.hub.condition;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Represents a UI Element that is suppposed to display a single EntityProperty
    /// </summary>
    [Loader(typeof(DataTagLoader))]
    public class DataTag : AppResourceBase
    {
        #region Private Members
        private Condition _disabledWhen;

        /// <summary>
        /// Logic used to determine if the value in the corresponding DataTag UI control is actually required given the rest of the values on the page. 
        /// Possible use would be switching an attribute from required to optional
        /// based on the value of another attribute on the page (for example, if an AttributeGroup configuration for a certain profile type 
        /// required "Tax ID Number" and "Foreign Tax Ident. No." and it would be best if Tax ID Number would have been optional unless the 
        /// value of Foreign Tax Ident. No. is empty).
        /// </summary>
        private Condition _requiredOnly;
        private EntityKey _key;
        private string _label;
        private string _cultureLabelKey;
        private BooleanType _isRequired;
        private BooleanType _isVisible;
        private BooleanType _isConfigurable;
        private BooleanType _isRequiredLocked;
        private DataTagValidationMode _validationMode;
        private string _configDisplayLabel;
        private AttributeGroupCollection _attributeGroups;
        #endregion
        #region Public Properties
        /// <summary>
        /// Reference key for an EntityProperty
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// Display text for the UI Element
        /// </summary>
        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }
        /// <summary>
        /// label configured in the configuration tool Non- culture data.
        /// When a datatag json does not contain culturelabelkey then it will contain loaded with the label configured in configuration tool.
        /// </summary>
        public string CultureLabelKey
        {
            get { return _cultureLabelKey; }
            set { _cultureLabelKey = value; }
        }
        /// <summary>
        /// Specifies that the UI Control should validate if the Attribute Value is null
        /// </summary>
        public BooleanType IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }
        /// <summary>
        /// Specifies the visiblity of the UI Control
        /// </summary>
        public BooleanType IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }
        /// <summary>
        /// Specifies whether Attribute Config should appear when the
        /// AttributeGroupWrap UI controls are used. The config button provides a way
        /// for the user to modify the attribute configuration within an
        /// AttributegroupWrap UI control. Among the attribute configuration
        /// settings are Required, etc.
        /// </summary>
        public BooleanType IsConfigurable
        {
            get { return _isConfigurable; }
            set { _isConfigurable = value; }
        }
        /// <summary>
        /// Specifies whether RequiredWhen is locked so that it can not be
        /// changed through the config window.If IsConfigurable is false and
        /// IsRequiredLocked is false, RequiresWhen value is used to evaluated
        /// whether AttributeValue is required when the data is submitted.
        /// </summary>
        public BooleanType IsRequiredLocked
        {
            get { return _isRequiredLocked; }
            set { _isRequiredLocked = value; }
        }
        /// <summary>
        /// Specifies whether the implemented UI Control should validate the value of the DataTag or not.
        /// </summary>
        public DataTagValidationMode ValidationMode
        {
            get { return _validationMode; }
            set { _validationMode = value; }
        }
        /// <summary>
        /// If set to true, it will continue doing the validation whether the IsRequired value is true or not.
        /// </summary>
        public Boolean AlwaysValidateIsRequired { get; set; }
        /// <summary>
        /// Display text for the UI Element to the Config Window
        /// </summary>
        public String ConfigDisplayLabel
        {
            get { return _configDisplayLabel; }
            set { _configDisplayLabel = value; }
        }
        /// <summary>
        /// A collection of AttributeGroup instances.
        /// </summary>
        public AttributeGroupCollection AttributeGroups
        {
            // Lazily creates an empty collection, so this getter never returns null, although the
            // setter may still store null.
            get 
            {
                if (_attributeGroups == null)
                {
                    _attributeGroups = new AttributeGroupCollection("DataTag.AttributeGroups");
                }
                return _attributeGroups; 
            }
            set { _attributeGroups = value; }
        }

        /// <summary>
        /// Condition under which the control is disabled; null when none is configured, and the
        /// copy constructor keeps it null.
        /// </summary>
        public Condition DisabledWhen
        {
            get { return _disabledWhen; }
            set { _disabledWhen = value; }
        }

        public Condition RequiredOnly
        {
            get { return _requiredOnly; }
            set { _requiredOnly = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// The parameterless constructor always starts with an empty key, so Key is non-null until
        /// a caller assigns null.
        /// </summary>
        public DataTag()
        {
            Key = new EntityKey();
        }
        /// <summary>
        /// This copy constructor created for not copying the Id property and expect the dataTag.Id to equal 0 (zero)
        /// </summary>
        /// <param name="dataTag"></param>
        /// <param name="copyKeys"></param>
        public DataTag(DataTag dataTag, bool copyKeys) :
            base(dataTag)
        {
            Label = dataTag.Label;
            CultureLabelKey = dataTag.CultureLabelKey;
            IsRequired = dataTag.IsRequired;
            IsConfigurable = dataTag.IsConfigurable;
            IsRequiredLocked = dataTag.IsRequiredLocked;
            ValidationMode = dataTag.ValidationMode;
            AlwaysValidateIsRequired = dataTag.AlwaysValidateIsRequired;
            IsVisible = dataTag.IsVisible;
            ConfigDisplayLabel = dataTag.ConfigDisplayLabel;

            // With copyKeys false, or a null source key, the copy starts with a new empty
            // EntityKey instead of the source's.
            Key = copyKeys && dataTag.Key != null ? new EntityKey(dataTag.Key) : new EntityKey();

            // Reads the field, not the property, so the source's lazy getter does not create an
            // empty collection. An empty or null source leaves the copy's field null until first
            // read.
            if (dataTag._attributeGroups?.Any() == true)
            {
                AttributeGroups = new AttributeGroupCollection(dataTag._attributeGroups.Properties.Clone());
            }
           
            // A null condition stays null on the copy; a non-null one is rebuilt through
            // ConditionFactory from cloned properties.
            if (dataTag.DisabledWhen != null)
                DisabledWhen = ConditionFactory.CreateCondition(dataTag.DisabledWhen.Properties.Clone());
            if (dataTag.RequiredOnly != null)
                RequiredOnly = ConditionFactory.CreateCondition(dataTag.RequiredOnly.Properties.Clone());
        }
        #endregion
    }
}
