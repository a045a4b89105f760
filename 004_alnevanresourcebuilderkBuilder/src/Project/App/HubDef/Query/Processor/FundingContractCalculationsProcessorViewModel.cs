/*
 * Closes the contract-calculations view model over FundingContractCalculationsProcessor. All
 * inspector properties and editors come from the generic base, and the constructor only forwards
 * the processor.
 */
using alnevan.galnelio.hub.query.processor;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Query.Processor
{
    public class FundingContractCalculationsProcessorViewModel : ContractCalculationsProcessorViewModel<FundingContractCalculationsProcessor>
    {
        public FundingContractCalculationsProcessorViewModel( FundingContractCalculationsProcessor fundingContractCalculationsProcessor ) : base( fundingContractCalculationsProcessor )
        {

        }
    }
}
