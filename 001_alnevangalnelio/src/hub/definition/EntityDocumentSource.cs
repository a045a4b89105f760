/*
 * A document source that names an entity definition and is stored in a node named Entity. Because
 * of that name, DocumentSourceCollection reads it back as an EntityDocumentSource.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition.directive;

namespace alnevan.galnelio.hub.definition {
    public class EntityDocumentSource : DocumentSource{

        public static class Names {
            public const string Entity = "Entity";
            public const string EntityDef = "EntityDef";
        }
        /// <summary>
        /// The Entity name is the one DocumentSourceCollection's factory matches to create this
        /// type.
        /// </summary>
        public EntityDocumentSource() :base(Names.Entity) {

        }
        
        public EntityDocumentSource(PropertyCollection properties): base(properties) {

        }

        /// <summary>
        /// Returns the stored entity definition name under the EntityDef key.
        /// </summary>
        public string EntityDef() {
            return Properties.String( Names.EntityDef );
        }

        public EntityDocumentSource EntityDef(string entityDef) {
            Properties.String( Names.EntityDef, entityDef );

            return this;
        }
    }
}
