/*
 * Definition of an inflow: its name, description, transaction scope, the source definitions it
 * accepts and the operations it runs. The copy constructor makes an independent copy that
 * duplicates each source definition and each operation rather than sharing them with the original.
 */
using System.Collections.Generic;
using alnevan.galnelio.inflow.operation;

namespace alnevan.galnelio.inflow
{
    public class InflowDef
    {
        private string _name;
        private string _description;
        private InflowTransactionScope _transactionScope;
        private List<SourceDef> _sourceDefs;
        private List<Operation> _operations;

        public string Name { get { return _name; } set{ _name = value; } }
        public string Description { get { return _description; } set{ _description = value; } }
        public InflowTransactionScope TransactionScope { get { return _transactionScope; } set{ _transactionScope = value; } }
        public List<SourceDef> SourceDefs { get { return _sourceDefs; } set { _sourceDefs = value; } }
        public List<Operation> Operations { get { return _operations; } set { _operations = value; } }

        public InflowDef()
        {
            SourceDefs = new List<SourceDef>();
            Operations = new List<Operation>();
        }

        /// <summary>
        /// Null lists in the original become empty lists here, so a copy never has null SourceDefs
        /// or Operations.
        /// </summary>
        public InflowDef(InflowDef inflowDef)
        {
            Name = inflowDef.Name;
            Description = inflowDef.Description;
            TransactionScope = inflowDef.TransactionScope;

            SourceDefs = new List<SourceDef>();
            if (inflowDef.SourceDefs != null)
            {
                foreach (var sourceDef in inflowDef.SourceDefs)
                {
                    SourceDefs.Add(new SourceDef(sourceDef));
                }
            }

            Operations = new List<Operation>();
            if (inflowDef.Operations != null)
            {
                foreach (var operation in inflowDef.Operations)
                {
                    // Operations are copied through their own Copy method, not shared with the
                    // original.
                    Operations.Add(operation.Copy());
                }
            }
        }

        public override string ToString()
        {
            // Only calls object.ToString, which yields the type's full name.
            return base.ToString();
        }
    }
}
