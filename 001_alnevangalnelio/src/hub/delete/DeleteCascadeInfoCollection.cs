/*
 * Ordered collection of DeleteCascadeInfo entries. Both constructors pass createDeleteCascadeInfo
 * as the item factory, so entries loaded from properties are rebuilt as DeleteCascadeInfo objects.
 */
namespace alnevan.galnelio.hub.delete;

using alnevan.galnelio.property;

    public class DeleteCascadeInfoCollection : PropertiedCollection<DeleteCascadeInfo>
    {
        public DeleteCascadeInfoCollection(string name)
            : base(name, createDeleteCascadeInfo)
        {}

        public DeleteCascadeInfoCollection(PropertyCollection properties)
            : base(properties, createDeleteCascadeInfo)
        {}

        private static DeleteCascadeInfo createDeleteCascadeInfo(PropertyCollection properties)
        {
            return new DeleteCascadeInfo(properties);
        }
    }
