/*
 * Base for the inflow operations, holding the description, transaction scope and working set that
 * each subclass's copy constructor passes up. Copy throws here, so a subclass is copyable only if
 * it overrides Copy to call its own copy constructor, which chains to this one.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.inflow.operation
{
    public class Operation
    {
        #region constructor/destructor

        public Operation() 
        {
        }

        /// <summary>
        /// The argument must not be null, because its fields are read directly.
        /// </summary>
        public Operation(Operation operation)
        {
            WorkingSet = operation.WorkingSet;
            Description = operation.Description;
            TransactionScope = operation.TransactionScope;
        }

        #endregion

        #region public methods

        public virtual Operation Copy()
        {
            // Reached when Copy is called on a plain Operation or on a subclass that does not
            // override it.
            throw new NotSupportedException();
        }

        #endregion

        #region public fields

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public OperationTransactionScope TransactionScope
        {
            get { return _transactionScope; }
            set { _transactionScope = value; }
        }

        public string WorkingSet
        {
            get { return _workingSet; }
            set { _workingSet = value; }
        }
        #endregion

        #region private fields

        private string _description;
        private OperationTransactionScope _transactionScope;
        private string _workingSet;

        #endregion
    }
}
