/*
 * Property-backed aspect that holds an entity definition name and at most one DataAspect. Both
 * values live in the underlying PropertyCollection: EntityDef as a string and the DataAspect as a
 * nested collection. When the object is built from existing properties, onPropertiesSet rebuilds
 * the collection wrapper.
 */
using alnevan.galnelio.entity.aspect;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.entity
{
    public class EntityDefDataAspect : Propertied
    {
        #region Properties
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public EntityDefDataAspect EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);

            return this;
        }

        public DataAspect DataAspect()
        {
            // Returns the first stored DataAspect, or null when none has been set or loaded.
            return _dataAspect?.FirstOrDefault();
        }

        public EntityDefDataAspect DataAspect(DataAspect dataAspect)
        {
            // The nested collection is created in the properties only on the first set.
            if (_dataAspect == null)
            {
                _dataAspect = new DataAspectCollection(Properties.New(Names.DataAspect));
            }

            // Cleared before adding, so after this call the collection holds only the given
            // aspect.
            _dataAspect.Clear();
            _dataAspect.Add(dataAspect);

            return this;
        }

        #endregion

        #region Lifecycle
        public EntityDefDataAspect()
            : base(Names.EntityDefAspect)
        {
        }

        public EntityDefDataAspect(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // When the object is built from existing properties, the saved DataAspect collection
            // is wrapped again so the getter can find it.
            var dataAspectProperties = Properties.Properties(Names.DataAspect);

            if (dataAspectProperties != null)
            {
                _dataAspect = new DataAspectCollection(dataAspectProperties);
            }
        }

        public static EntityDefDataAspect Create(PropertyCollection properties)
        {
            return new EntityDefDataAspect(properties);
        }
        #endregion

        #region Fields
        private DataAspectCollection _dataAspect;
        #endregion

        private static class Names
        {
            public const string EntityDefAspect = "EntityDefDataAspect";

            public const string EntityDef = "EntityDef";
            public const string DataAspect = "DataAspect";
        }
    }
}
