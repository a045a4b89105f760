namespace alnevan.galnelio.hub.delete;

using alnevan.galnelio.property;

    /// <summary>
    /// Wraps each stored property node as a DeleteCascadeInfo.
    /// </summary>
    public class DeleteCascadeInfoCollection : PropertiedCollection<DeleteCascadeInfo>
    {
        public DeleteCascadeInfoCollection(string name)
            : base(name, createField)
        {}

        public DeleteCascadeInfoCollection(PropertyCollection properties)
            : base(properties, createField)
        {}

        private static DeleteCascadeInfo createField(PropertyCollection properties)
        {
            return new DeleteCascadeInfo(properties);
        }
    }
