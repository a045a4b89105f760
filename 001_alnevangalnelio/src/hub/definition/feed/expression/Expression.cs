/*
 * Base for feed expressions: stores the target name in a "To" property and routes IBuild.Prepare
 * to a virtual prepare that does nothing unless a subclass overrides it.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.feed.expression
{
    public abstract class Expression : Propertied, IBuild
    {
        #region Methods
        /// <summary>
        /// The reader and the writer share the literal key "To"; renaming one side alone would stop
        /// stored values from being found.
        /// </summary>
        [Bindable(true)]
        public string To()
        {
            return Properties.String("To");
        }

        public Expression To(string to)
        {
            Properties.String("To", to);
            return this;
        }
        #endregion

        #region Construction
        protected Expression(string name)
            : base(name)
        { }

        protected Expression(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        #region IBuild
        void IBuild.Prepare()
        {
            prepare();
        }
        #endregion

        protected virtual void prepare()
        {
        }
    }
}
