using alnevan.galnelio.contact;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    /// <summary>
    /// A provider for default values that can be set on an entity from various sources
    /// </summary>
    public interface IDefaultProvider
    {
        /// <summary>
        /// The contact to be marked as the default
        /// </summary>
        /// <returns></returns>
        ContactHeader GetContact();

        /// <summary>
        /// The version string to be used
        /// </summary>
        /// <returns></returns>
        string GetVersion();
    }
}
