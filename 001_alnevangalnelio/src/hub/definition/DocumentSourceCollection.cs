/*
 * Reads document sources from a property node and picks the subclass from each child node's name.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition {
    public class DocumentSourceCollection : PropertiedCollection<DocumentSource> {
        public DocumentSourceCollection(string collectionName) : base(collectionName, createDocumentSource){

        }
        public DocumentSourceCollection(PropertyCollection properties) : base(properties, createDocumentSource) {

        }
        /// <summary>
        /// Entity gives EntityDocumentSource and File gives FileDocumentSource. Any other name
        /// throws DefinitionException with that name, so one bad child stops the load.
        /// </summary>
        private static DocumentSource createDocumentSource( PropertyCollection properties ) {

            switch ( properties.PropertyName ) {
                case "Entity":
                    return new EntityDocumentSource( properties );
                case "File":
                    return new FileDocumentSource( properties );
                default:
                    throw new DefinitionException( "Unknown DocumentSource " + properties.PropertyName );
            }

        }
    }
}
