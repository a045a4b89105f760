/*
 * Processor with no settings of its own, named "ExtractDefinitionProcessor"; ProcessorCollection
 * rebuilds it from an entry carrying that name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.processor
{
    public class ExtractDefinitionProcessor : Processor
    {
        public ExtractDefinitionProcessor() : base("ExtractDefinitionProcessor")
        {
        }

        public ExtractDefinitionProcessor(PropertyCollection properties) : base(properties)
        {
        }
    }
}
