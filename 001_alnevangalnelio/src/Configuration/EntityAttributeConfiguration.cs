/*
 * Describes the configuration of one entity definition attribute: data type, default value, label,
 * description, flags, lookup list, linked definition name, max length, data-loading settings,
 * tokens and nested child attribute configurations. The default constructor makes Key, Tokens and
 * Attributes non-null. The copy constructor rebuilds the tokens and recurses into child
 * attributes, passing copyKeys down so that one flag decides whether every key in the tree is
 * cloned or fresh.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.defaultvalue;

namespace alnevan.galnelio.configuration
{
    public class EntityAttributeConfiguration
    {
        private AttributeTokenCollection _tokens;
        private EntityKey _key;
        private DefaultValueBase _defaultValue;
        private EntityAttributeDataType _dataType;
        private string _description;
        private string _entityDefAttributeName;
        private bool _isRequired;
        private bool _isMultiLineInConfig;
        private bool _isXMLValue;
        private string _label;
        private string _lookupListName;
        private long? _maxLength;
        private bool _isConfigurable;
        private bool _isUniqueInHierarchy;
        private bool _isDefaultSetting;
        private string _linkedEntityDefName;
        /// <summary>
        /// Child attribute configurations. Each child is itself an EntityAttributeConfiguration, so
        /// the structure can nest to any depth.
        /// </summary>
        private List<EntityAttributeConfiguration> _attributes;
        private DataLoadSettings _dataLoadSettings;

        /// <summary>
        /// Every instance starts with a fresh EntityKey, an empty token collection named Tokens and
        /// an empty child list. The copy constructor can then add to them, and callers can iterate
        /// without null checks.
        /// </summary>
        public EntityAttributeConfiguration()
        {
            this.Key = new EntityKey();
            this.Tokens = new AttributeTokenCollection("Tokens");
            this.Attributes = new List<EntityAttributeConfiguration>();
        }

        /// <summary>
        /// Running this() first gives the copy its own empty Tokens and Attributes and a fresh key.
        /// copyKeys defaults to false, so a plain copy gets a new key unless told otherwise.
        /// </summary>
        public EntityAttributeConfiguration(EntityAttributeConfiguration entityAttributeConfiguration, bool copyKeys = false)
            : this()
        {
            this.DefaultValue = entityAttributeConfiguration.DefaultValue;
            this.DataType = entityAttributeConfiguration.DataType;
            this.Description = entityAttributeConfiguration.Description;
            this.EntityDefAttributeName = entityAttributeConfiguration.EntityDefAttributeName;
            this.IsRequired = entityAttributeConfiguration.IsRequired;
            this.IsMultiLineInConfig = entityAttributeConfiguration.IsMultiLineInConfig;
            this.IsXMLValue = entityAttributeConfiguration.IsXMLValue;
            this.Label = entityAttributeConfiguration.Label;
            this.LookupListName = entityAttributeConfiguration.LookupListName;
            this.MaxLength = entityAttributeConfiguration.MaxLength;
            this.IsConfigurable = entityAttributeConfiguration.IsConfigurable;
            this.IsUniqueInHierarchy = entityAttributeConfiguration.IsUniqueInHierarchy;
            this.IsDefaultSetting = entityAttributeConfiguration.IsDefaultSetting;
            this.LinkedEntityDefName = entityAttributeConfiguration.LinkedEntityDefName;
            // When the source has no DataLoadSettings, the copy keeps null. Otherwise both
            // instances point at the same DataLoadSettings object, so a change made through one is
            // seen by the other.
            if(entityAttributeConfiguration.DataLoadSettings != null)
            {
                this.DataLoadSettings = entityAttributeConfiguration.DataLoadSettings;
            }

            // Each token is copied with new AttributeToken(attributeToken) into this instance's
            // own collection, so the source's collection is not shared.
            foreach (AttributeToken attributeToken in entityAttributeConfiguration.Tokens)
            {
                this.Tokens.Add(new AttributeToken(attributeToken));
            }

            // Recursion: each child is copied with the same copyKeys value. In a tree of parent,
            // child and grandchild, all three keys are cloned when copyKeys is true, and all three
            // are fresh when it is false.
            foreach (var entityAttributeConfig in entityAttributeConfiguration.Attributes)
            {
                this.Attributes.Add(new EntityAttributeConfiguration(entityAttributeConfig, copyKeys));
            }

            // The key is set last and replaces the fresh one from this(). With copyKeys false,
            // that fresh key stays.
            if (copyKeys)
            {
                this.Key = new EntityKey(entityAttributeConfiguration.Key);
            }
        }

        #region Accessors
        public AttributeTokenCollection Tokens
        {
            get { return _tokens; }
            set { _tokens = value; }
        }
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public DefaultValueBase DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string EntityDefAttributeName
        {
            get { return _entityDefAttributeName; }
            set { _entityDefAttributeName = value; }
        }
        public bool IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }
        public bool IsMultiLineInConfig
        {
            get { return _isMultiLineInConfig; }
            set { _isMultiLineInConfig = value; }
        }
        public bool IsXMLValue
        {
            get { return _isXMLValue; }
            set { _isXMLValue = value; }
        }
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        public string LookupListName
        {
            get { return _lookupListName; }
            set { _lookupListName = value; }
        }
        public long? MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }
        public bool IsConfigurable
        {
            get { return _isConfigurable; }
            set { _isConfigurable = value; }
        }
        public bool IsUniqueInHierarchy
        {
            get { return _isUniqueInHierarchy; }
            set { _isUniqueInHierarchy = value; }
        }
        public bool IsDefaultSetting
        {
            get { return _isDefaultSetting; }
            set { _isDefaultSetting = value; }
        }
        public string LinkedEntityDefName
        {
            get { return _linkedEntityDefName; }
            set { _linkedEntityDefName = value; }
        }
        public List<EntityAttributeConfiguration> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
        public DataLoadSettings DataLoadSettings
        {
            get { return _dataLoadSettings; }
            set { _dataLoadSettings = value; }
        }
        #endregion
    }
}
