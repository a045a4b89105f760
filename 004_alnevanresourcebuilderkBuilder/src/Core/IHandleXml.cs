using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A view model that writes its own state into an XML element and reads it back.
    /// </summary>
    public interface IHandleXml
    {
        void Persist(XElement element);

        void Hydrate(XElement element);

        void AllHydrated();
    }
}
