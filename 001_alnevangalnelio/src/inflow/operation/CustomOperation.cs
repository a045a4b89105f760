/*
 * Holds a named operation with a list of target attributes, and copies it deeply. The copy
 * constructor first runs the base copy for the shared operation fields. It then builds a fresh
 * list holding a new TransformTargetAttribute for each source entry, so the copy's list and
 * entries are separate objects from the original's. Copy returns such a copy typed as Operation.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.inflow.operation
{
    public class CustomOperation : Operation
    {
        #region constructor/destructor

        public CustomOperation() 
        {
            TargetAttributes = new List<TransformTargetAttribute>();
        }

        public CustomOperation(CustomOperation customOperation) : base(customOperation)
        {
            Name = customOperation.Name;
            TargetAttributes = new List<TransformTargetAttribute>();

            // A null source list gives the copy an empty list rather than null.
            if (customOperation.TargetAttributes != null)
            {
                foreach (TransformTargetAttribute targetAttribute in customOperation.TargetAttributes)
                {
                    TargetAttributes.Add(new TransformTargetAttribute(targetAttribute));
                }
            }
        }

        #endregion

        #region public methods

        public override Operation Copy()
        {
            return new CustomOperation(this);
        }

        #endregion
    
        #region public fields

        /// <summary>
        /// The Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The targetAttributes
        /// </summary>
        public List<TransformTargetAttribute> TargetAttributes
        {
            get { return _targetAttributes; }
            set { _targetAttributes = value; }
        }

        #endregion

        #region private fields

        private List<TransformTargetAttribute> _targetAttributes;

        #endregion
    }
}
