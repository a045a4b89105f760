/*
 * Collection of processors stored under the "Processors" key. It rebuilds each entry as the
 * concrete Processor subclass that matches the entry's property name. It also records, by name, a
 * default processor for items and one for a single item.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.processor
{
    public class ProcessorCollection : PropertiedCollection<Processor>
    {
        private static class Names
        {
            public const string Processors = "Processors";
            public const string DefaultItemsProcessor = "DefaultItemsProcessor";
            public const string DefaultItemProcessor = "DefaultItemProcessor";
        }

        /// <summary>
        /// Holds only a processor name string; nothing here checks that a processor with that name
        /// exists in the collection.
        /// </summary>
        public string DefaultItemsProcessor()
        {
            return Properties.String(Names.DefaultItemsProcessor);
        }

        public ProcessorCollection DefaultItemsProcessor(string processorName)
        {
            Properties.String(Names.DefaultItemsProcessor, processorName);
            return this;
        }

        public string DefaultItemProcessor()
        {
            return Properties.String(Names.DefaultItemProcessor);
        }

        public ProcessorCollection DefaultItemProcessor(string processorName)
        {
            Properties.String(Names.DefaultItemProcessor, processorName);
            return this;
        }

        /* CONSTRUCTORS */

        public ProcessorCollection() : base(Names.Processors, createProcessor) { }
        public ProcessorCollection(PropertyCollection properties) : base(properties, createProcessor) { }

        /// <summary>
        /// Factory that both constructors hand to the base collection; it switches on the entry's
        /// PropertyName. Some cases reuse the subclasses' own name constants, and the literal ones
        /// equal the names those subclasses pass in their parameterless constructors, e.g.
        /// "WorkBreakdown" for WorkBreakdownProcessor, so a renamed processor needs its case
        /// updated too.
        /// </summary>
        private static Processor createProcessor(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "WorkBreakdown":
                    return new WorkBreakdownProcessor(properties);
                case "ExpenseContractCalculations":
                    return new ExpenseContractCalculationsProcessor(properties);
                case "FundingContractCalculations":
                    return new FundingContractCalculationsProcessor(properties);
                case "ResultCondition":
                    return new ResultConditionProcessor(properties);
                case InvitationStatusProcessor.Names.InvitationStatusProcessor:
                    return new InvitationStatusProcessor(properties);
                case FundSourceCalculations.Names.FundSourceCalculations:
                    return new FundSourceCalculations(properties);
                case "CalculatorProcessor":
                    return new CalculatorProcessor(properties);
                case "ExtractDefinitionProcessor":
                    return new ExtractDefinitionProcessor(properties);
                case "ConfigurationLinkProcessor":
                    return new ConfigurationLinkProcessor(properties);
                case "DiscussionProcessor":
                    return new DiscussionProcessor(properties);
                default:
                    // Any name not listed yields null instead of a processor.
                    return null;
            }
        }
    }
}
