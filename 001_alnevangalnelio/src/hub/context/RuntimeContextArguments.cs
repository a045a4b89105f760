/*
 * Bundles a hub context provider and a metadata provider so they can be passed on as one argument;
 * both remain settable after construction.
 */
using alnevan.galnelio.hub.context;

namespace alnevan.galnelio.hub.context
{
    public class RuntimeContextArguments
    {
        public IHubContextProvider ContextProvider { get; set; }
        public IHubContextMetadataProvider MetadataProvider { get; set; }

        public RuntimeContextArguments(IHubContextProvider contextProvider, IHubContextMetadataProvider metadataProvider)
        {
            ContextProvider = contextProvider;
            MetadataProvider = metadataProvider;
        }

    }
}
