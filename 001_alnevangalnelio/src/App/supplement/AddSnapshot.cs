/*
 * A SupplementSnapshot that takes the name "Add" when built empty, or wraps a given property
 * collection through the base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public class AddSnapshot : SupplementSnapshot {
        internal class Names { public const string Add = "Add"; }

        #region Constructors

        public AddSnapshot() : base(Names.Add) {
        }

        public AddSnapshot(PropertyCollection properties) : base(properties) {
        }

        #endregion
    }
}
