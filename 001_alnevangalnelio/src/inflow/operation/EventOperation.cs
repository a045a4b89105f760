/*
 * Describes an event operation by source, name, new-entity policy and a condition collection, and
 * makes copies through Copy. The copy constructor copies the base fields first, then its own four.
 */
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.inflow.operation
{
    public class EventOperation : Operation
    {
        #region constructor/destructor

        /// <summary>
        /// Leaves every field at its default, so When stays null until it is set.
        /// </summary>
        public EventOperation() 
        {
        }

        public EventOperation(EventOperation eventOperation) : base(eventOperation)
        {
            Source = eventOperation.Source;
            Name = eventOperation.Name;
            NewEntityPolicy = eventOperation.NewEntityPolicy;
            // The condition collection is assigned as-is; no new ConditionCollection is built
            // here, unlike the target attribute lists in the other copy constructors.
            When = eventOperation.When;
        }

        #endregion

        #region public methods

        public override Operation Copy()
        {
            return new EventOperation(this);
        }

        #endregion

        #region public fields

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public NewEntityPolicy NewEntityPolicy
        {
            get { return _newEntityPolicy; }
            set { _newEntityPolicy = value; }
        }

        public ConditionCollection When
        {
            get { return _whenCondition; }
            set { _whenCondition = value; }
        }

        #endregion

        #region private fields

        private string _source;
        private string _name;
        private NewEntityPolicy _newEntityPolicy;
        private ConditionCollection _whenCondition;

        #endregion
    }
}
