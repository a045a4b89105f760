/*
 * Groups the attribute configurations for one entity definition under a key, together with a list
 * name. The copy constructor copies the definition name and rebuilds each attribute configuration,
 * keeping keys only when copyKeys is set.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class EntityConfiguration
    {
        private string _listName;
        private EntityKey _key;
        private List<EntityAttributeConfiguration> _attributeConfigs;
        private string _entityDefName;

        #region Accessors
        public string ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public List<EntityAttributeConfiguration> AttributeConfigs
        {
            get { return _attributeConfigs; }
            set { _attributeConfigs = value; }
        }
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Key and AttributeConfigs start non-null, as a fresh EntityKey and an empty list.
        /// ListName and EntityDefName start null.
        /// </summary>
        public EntityConfiguration()
        {
            this.Key = new EntityKey();
            this.AttributeConfigs = new List<EntityAttributeConfiguration>();
        }

        /// <summary>
        /// Calling this() first gives the copy its own empty list and a fresh key, which stays when
        /// copyKeys is false. copyKeys defaults to false.
        /// </summary>
        public EntityConfiguration(EntityConfiguration entityConfiguration, bool copyKeys = false)
            : this()
        {
            this.EntityDefName = entityConfiguration.EntityDefName;
            // Like the nested attributes, the top-level key is copied only when copyKeys is set.
            if(copyKeys)
            {
               this.Key = new EntityKey(entityConfiguration.Key);
            }


            // Each attribute copy recurses into its own tokens and nested children, so the whole
            // attribute tree is rebuilt for the new entity configuration.
            foreach (EntityAttributeConfiguration entityAttributeConfig in entityConfiguration.AttributeConfigs)
            {
                // Attribute configs keep their keys only when copyKeys is set.
                this.AttributeConfigs.Add(new EntityAttributeConfiguration(entityAttributeConfig, copyKeys));
            }
        }
        #endregion
    }
}
