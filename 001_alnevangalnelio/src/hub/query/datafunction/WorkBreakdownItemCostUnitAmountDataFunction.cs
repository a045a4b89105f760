/*
 * Configuration for the data function registered as WorkBreakdownItemCostUnitAmount. It stores a
 * cost unit name under a literal key and passes that name as its only query parameter.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.query.datafunction
{
    public class WorkBreakdownItemCostUnitAmountDataFunction : DataFunction<WorkBreakdownItemCostUnitAmountDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String("CostUnitName"); }
        public WorkBreakdownItemCostUnitAmountDataFunction CostUnitName(string costUnitName) { Properties.String("CostUnitName", costUnitName); return this; }

        public override ParameterCollection Parameters()
        {
            // Built once, on the first call, and reused afterwards, so a later CostUnitName change
            // does not reach it.
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                _parameters.Add(new Parameter("CostUnitName", CostUnitName()));
            }
            return _parameters;
        }

        public WorkBreakdownItemCostUnitAmountDataFunction() : base(Names.WorkBreakdownItemTotal)
        {
        }

        public WorkBreakdownItemCostUnitAmountDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            /// <summary>
            /// The constant is named WorkBreakdownItemTotal, but its value is
            /// WorkBreakdownItemCostUnitAmount, the name that DataFunctionCollection maps to this
            /// class.
            /// </summary>
            public const string WorkBreakdownItemTotal = "WorkBreakdownItemCostUnitAmount";
        }
    }
}
