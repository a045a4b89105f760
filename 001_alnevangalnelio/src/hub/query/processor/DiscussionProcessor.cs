/*
 * Processor with no settings of its own, named "DiscussionProcessor"; ProcessorCollection maps
 * that name back to this type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.processor
{
    public class DiscussionProcessor : Processor
    {
        public DiscussionProcessor() : base("DiscussionProcessor")
        {
        }

        public DiscussionProcessor(PropertyCollection properties) : base(properties)
        {
        }
    }
}
