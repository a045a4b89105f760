/*
 * A LookupListValue named "Add" when created without properties; given a property collection, it
 * passes that straight to the base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public class AddLookupListValue : LookupListValue {
        internal class Names { public const string Add = "Add"; }

        #region Constructors

        public AddLookupListValue() : base(Names.Add) {
        }

        public AddLookupListValue(PropertyCollection properties) : base(properties) {
        }
        #endregion
    }
}
