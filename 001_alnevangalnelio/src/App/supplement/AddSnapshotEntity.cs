/*
 * A SnapshotEntity named "Add" by its parameterless constructor; the second constructor hands an
 * existing property collection to the base unchanged.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public class AddSnapshotEntity : SnapshotEntity {
        internal class Names { public const string Add = "Add"; }

        #region Constructors

        public AddSnapshotEntity() : base(Names.Add) {
        }

        public AddSnapshotEntity(PropertyCollection properties) : base(properties) {
        }

        #endregion
    }
}
