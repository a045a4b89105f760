/*
 * Pairs a string key with an entity set. The copy constructor takes the key as it is and rebuilds
 * the entity set through EntitySet's copy constructor, passing copyKeys on. A null source set
 * leaves Entities null.
 */
using alnevan.galnelio.entity;
using System.Xml.Serialization;

namespace alnevan.galnelio.app
{
    public class KeyedEntitySet
    {
        private string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        
        private EntitySet _entities;

        public EntitySet Entities
        {
            get { return _entities; }
            set { _entities = value; }
        }

        public KeyedEntitySet() { }

        public KeyedEntitySet(KeyedEntitySet item, bool copyKeys)
        {
            this.Key = item.Key;
            if (item.Entities != null)
            {
                this.Entities = new EntitySet(item.Entities, copyKeys);
            }
        }

    }
}
