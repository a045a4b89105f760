/*
 * Configuration for the data function registered as WorkBreakdownItemQuantity. It stores a cost
 * unit name under a literal key and passes that name as its only query parameter.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.query.datafunction
{
    public class WorkBreakdownItemQuantityDataFunction : DataFunction<WorkBreakdownItemQuantityDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String("CostUnitName"); }
        public WorkBreakdownItemQuantityDataFunction CostUnitName(string costUnitName) { Properties.String("CostUnitName", costUnitName); return this; }

        public override ParameterCollection Parameters()
        {
            // Built once, on the first call, from the CostUnitName value at that moment; every
            // later call returns the same instance.
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                _parameters.Add(new Parameter("CostUnitName", CostUnitName()));
            }
            return _parameters;
        }

        /// <summary>
        /// Registers under WorkBreakdownItemQuantity, the name that DataFunctionCollection switches
        /// on.
        /// </summary>
        public WorkBreakdownItemQuantityDataFunction() : base(Names.WorkBreakdownItemQuantity)
        {
        }

        public WorkBreakdownItemQuantityDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string WorkBreakdownItemQuantity = "WorkBreakdownItemQuantity";
        }
    }
}
