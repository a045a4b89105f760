/*
 * Processor named "FundSourceCalculations" with one flag, SplitFinancialPeriods, which reads false
 * when unset, and a Prepare override that puts the given partition id on the query.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.processor
{
    [Bindable(bindable: true)]
    public class FundSourceCalculations : Processor
    {
        public static class Names
        {
            public const string FundSourceCalculations = "FundSourceCalculations";
        }

        public bool SplitFinancialPeriods()
        {
            return Properties.BoolOrDefault("SplitFinancialPeriods", false).GetValueOrDefault();
        }

        public FundSourceCalculations SplitFinancialPeriods(bool value)
        {
            Properties.Bool("SplitFinancialPeriods", value);
            return this;
        }

        /// <summary>
        /// Also reached through Processor's three-argument Prepare, which passes the domain
        /// partition id here as partitionId. A null id is passed on unchanged.
        /// </summary>
        public override void Prepare(Query query, long? partitionId)
        {
            query.Partition().Id(partitionId); //when FundSourceCalculations is the implicit, we'll just use the passed on calcProcessorPartitionId
        }

        public FundSourceCalculations() : base(Names.FundSourceCalculations) { }
        public FundSourceCalculations(PropertyCollection properties) : base(properties) { }
    }
}
