/*
 * Base type for documents attached to an approval. Each document holds at most one condition and
 * is turned back into a concrete subclass from its stored property name by Create.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.approval
{
    public abstract class ApprovalDocument : Propertied
    {
        private static class Names
        {

            public const string Condition = "Condition";

        }

        /// <summary>
        /// Backed by a collection, but used as a single slot: the getter returns the first entry,
        /// or null when none exists.
        /// </summary>
        private ConditionCollection _conditions;
        [Bindable(true)]
        public Condition Condition() => _conditions?.FirstOrDefault();

        /// <summary>
        /// Clears any existing condition before adding the new one, so at most one is held. Passing
        /// null leaves the collection empty, and the getter then returns null.
        /// </summary>
        public ApprovalDocument Condition(Condition condition)
        {
            _conditions?.Clear();
            if (condition != null)
            {
                if (_conditions == null)
                {
                    _conditions = new ConditionCollection(Properties.New(Names.Condition));
                }
                _conditions.Add(condition);
            }

            return this;
        }

        //One of the "Required" constructors
        public ApprovalDocument(string name) : base(name)
        {
        }

        //One of the "Required" constructors
        public ApprovalDocument(PropertyCollection properties) : base(properties)
        {
        }


        /// <summary>
        /// Chooses the subclass by the stored property name. "CompositeDocument" gives a
        /// CompositeApprovalDocument, and any name not listed gives null.
        /// </summary>
        public static ApprovalDocument Create(PropertyCollection properties)
        {
            switch(properties.PropertyName)
            {
                case "PortableView":
                    return new PortableViewApprovalDocument(properties);
                case "CompositeDocument":
                    return new CompositeApprovalDocument(properties);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Rewraps a stored "Condition" child so that Condition() returns it after loading.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection properties = Properties.Properties(Names.Condition);

            if (properties != null)
            {
                _conditions = new ConditionCollection(properties);
            }
        }
    }
}
