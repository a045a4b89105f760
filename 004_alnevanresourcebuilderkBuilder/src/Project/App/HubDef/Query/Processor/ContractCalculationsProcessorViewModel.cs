/*
 * View model for a contract-calculations processor resource, built on the general processor view
 * model.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Query.Processor
{
    public abstract class ContractCalculationsProcessorViewModel : ProcessorViewModel
    {

        /// <summary>
        /// Hides the base Resource and casts it back to the processor type the constructor
        /// received.
        /// </summary>
        public new alnevan.galnelio.hub.query.processor.ContractCalculationsProcessor Resource
        {
            get { return (alnevan.galnelio.hub.query.processor.ContractCalculationsProcessor)base.Resource; }
        }

        public ContractCalculationsProcessorViewModel(alnevan.galnelio.hub.query.processor.ContractCalculationsProcessor contractCalculationsProcessor)
            : base(contractCalculationsProcessor)
        {
            
        }
    }
}
