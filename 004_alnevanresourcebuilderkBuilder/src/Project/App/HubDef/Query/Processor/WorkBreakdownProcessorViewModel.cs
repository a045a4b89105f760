/*
 * Exposes two boolean options of a WorkBreakdownProcessor to the inspector. Each getter and setter
 * goes straight through the resource's accessor methods, and a change is marked dirty only when
 * the value actually differs.
 */
using alnevan.galnelio.hub.query.processor;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Query.Processor
{
    public class WorkBreakdownProcessorViewModel : ProcessorViewModel
    {
        /// <summary>
        /// Hides the base Resource with a typed cast. It cannot fail here, because the constructor
        /// only accepts a WorkBreakdownProcessor.
        /// </summary>
        public new WorkBreakdownProcessor Resource => (WorkBreakdownProcessor)base.Resource;

        [DisplayName("Verify Cost Item Status")]
        public bool VerifyCostItemStatus
        {
            get => Resource.VerifyCostItemStatus();
            set
            {
                if (Resource.VerifyCostItemStatus() != value)
                {
                    Resource.VerifyCostItemStatus(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Populate Fixed Budget Items")]
        public bool PopulateFixedBudgetItems
        {
            get => Resource.PopulateFixedBudgetItems();
            set
            {
                if (Resource.PopulateFixedBudgetItems() != value)
                {
                    Resource.PopulateFixedBudgetItems(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Adds no setup of its own and leaves all resource handling to ProcessorViewModel.
        /// </summary>
        public WorkBreakdownProcessorViewModel(WorkBreakdownProcessor workBreakdownProcessor)
            : base(workBreakdownProcessor)
        {
        }
    }
}
