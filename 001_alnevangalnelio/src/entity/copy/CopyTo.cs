/*
 * Holds the destination of a copy as one Step string in its own property node named CopyTo; Copy
 * keeps one instance under its To key.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy
{
    public class CopyTo : Propertied
    {
        #region Public Methods

        public string Step()
        {
            return Properties.String(Names.Step);
        }

        public CopyTo Step(string step)
        {
            // Writes the same key that Step() reads, then returns this for chaining.
            Properties.String(Names.Step, step);
            return this;
        }

        #endregion Public Methods

        #region Constructors

        public CopyTo() : base(Names.CopyTo)
        {
        }

        public CopyTo(PropertyCollection properties) : base(properties)
        {
        }

        #endregion Constructors

        #region Overrides of Propertied

        /// <summary>
        /// Only defers to the base class; CopyTo has no child nodes to rebuild.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

        }

        #endregion Overrides of Propertied

        #region Private

        private static class Names
        {
            public const string CopyTo = "CopyTo";
            public const string Step = "Step";
        }

        #endregion Private
    }
}
