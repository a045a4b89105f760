/*
 * Supplies a default for entity-typed attributes, carrying display text together with an entity
 * key and definition name, or a set of entities. Value exposes only the display text. The copy
 * constructor clones the key and rebuilds the condition, and shares the entity set by reference.
 */
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultEntity : DefaultValueBase
    {
        private string _text;
        private EntityKey _key;
        private string _entityDef;
        private EntitySet _entities;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }

        public EntitySet Entities
        {
            get { return _entities; }
            set { _entities = value; }
        }

        public DefaultEntity()
        {
            DataType = EntityAttributeDataType.Entity;
        }
        /// <summary>
        /// Text defaults to an empty string; Key and EntityDef stay null.
        /// </summary>
        public DefaultEntity(EntitySet entitySet, string text = "")
        {
            Entities = entitySet;
            Text = text;
            DataType = EntityAttributeDataType.Entity;
        }
        /// <summary>
        /// Points at one record through its definition name and key, with Text as the display
        /// value.
        /// </summary>
        public DefaultEntity(string text, string entityDef,EntityKey key)
        {
            Text = text;
            Key = key;
            EntityDef = entityDef;
            DataType = EntityAttributeDataType.Entity;
        }

        /// <summary>
        /// Copy constructor. Key is copied from the source, so the copy points at the same record. Entities is shared
        /// by reference with the source, not duplicated.
        /// </summary>
        public DefaultEntity(DefaultEntity defaultEntity)
        {
            Text = defaultEntity.Text;
            Key = defaultEntity.Key?.CloneKey();
            EntityDef = defaultEntity.EntityDef;
            DataType = defaultEntity.DataType;
            CultureCode = defaultEntity.CultureCode;
            Entities = defaultEntity.Entities;
            if (defaultEntity.Condition != null)
                Condition = new ConditionCollection(defaultEntity.Condition.Properties.Clone());

        }

        /// <summary>
        /// Returns only the display Text, not Key or Entities, so a null Text makes the inherited
        /// IsEmpty report true.
        /// </summary>
        public override object Value()
        {
            return Text;
        }
    }
}
