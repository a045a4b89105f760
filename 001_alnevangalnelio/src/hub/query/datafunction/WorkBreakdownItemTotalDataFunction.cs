/*
 * Configuration for the data function registered as WorkBreakdownItemTotal. It stores a cost unit
 * name under a literal key and passes that name as its only query parameter.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.query.datafunction
{
    public class WorkBreakdownItemTotalDataFunction : DataFunction<WorkBreakdownItemTotalDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String("CostUnitName"); }
        public WorkBreakdownItemTotalDataFunction CostUnitName(string costUnitName) { Properties.String("CostUnitName", costUnitName); return this; }

        public override ParameterCollection Parameters()
        {
            // Built once, on the first call, from the CostUnitName value at that moment; every
            // later call returns the same collection instance.
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                _parameters.Add(new Parameter("CostUnitName", CostUnitName()));
            }
            return _parameters;
        }

        /// <summary>
        /// Registers under WorkBreakdownItemTotal, the name that DataFunctionCollection maps back
        /// to this class.
        /// </summary>
        public WorkBreakdownItemTotalDataFunction() : base(Names.WorkBreakdownItemTotal)
        {
        }

        public WorkBreakdownItemTotalDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string WorkBreakdownItemTotal = "WorkBreakdownItemTotal";
        }
    }
}
