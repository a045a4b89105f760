/*
 * Configuration for the data function registered as WorkBreakdownItemSubCostUnitTotal. It stores a
 * cost unit name and a sub cost unit name in its properties and passes both, in that order, as
 * query parameters.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.query.datafunction
{
    public class WorkBreakdownItemSubCostUnitTotalDataFunction : DataFunction<WorkBreakdownItemSubCostUnitTotalDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String(Names.CostUnitName); }
        public WorkBreakdownItemSubCostUnitTotalDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

        public string SubCostUnitName() { return Properties.String(Names.SubCostUnitName); }
        public WorkBreakdownItemSubCostUnitTotalDataFunction SubCostUnitName(string subCostUnitName) { Properties.String(Names.SubCostUnitName, subCostUnitName); return this; }

        public override ParameterCollection Parameters()
        {
            // Built once, on the first call, from both names as they are at that moment. Every
            // later call returns the same collection, so both names should be set before the first
            // call.
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                _parameters.Add(new Parameter(Names.CostUnitName, CostUnitName()));
                _parameters.Add(new Parameter(Names.SubCostUnitName, SubCostUnitName()));
            }
            return _parameters;
        }

        /// <summary>
        /// Registers under WorkBreakdownItemSubCostUnitTotal, the name that DataFunctionCollection
        /// switches on.
        /// </summary>
        public WorkBreakdownItemSubCostUnitTotalDataFunction() : base(Names.WorkBreakdownItemSubCostUnitTotal)
        {
        }

        public WorkBreakdownItemSubCostUnitTotalDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string WorkBreakdownItemSubCostUnitTotal = "WorkBreakdownItemSubCostUnitTotal";
            public const string CostUnitName = "CostUnitName";
            public const string SubCostUnitName = "SubCostUnitName";
        }
    }
}
