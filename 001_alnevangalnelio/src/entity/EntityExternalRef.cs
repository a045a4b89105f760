namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds a reference to an entity in an external application.
    /// </summary>
    public class EntityExternalRef
    {
        private string _appId;
        private string _id;

        /// <summary>
        /// External APP Unique ID
        /// </summary>
        public string AppId
        {
            get { return _appId; }
            set { _appId = value; }
        }

        /// <summary>
        /// External ID 
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityExternalRef" /> class.
        /// </summary>
        public EntityExternalRef()
        {
        }

        /// <summary>
        /// Creates a copy of the given external reference.
        /// </summary>
        /// <param name="entityExternalRef">The external reference.</param>
        public EntityExternalRef(EntityExternalRef entityExternalRef)
        {
            AppId = entityExternalRef.AppId;
            Id = entityExternalRef.Id;
        }
    }
}
