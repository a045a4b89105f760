/*
 * A LookupList whose parameterless constructor names it "Add"; the other constructor wraps
 * existing properties as the base does.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public class AddLookupList : LookupList {
        internal class Names { public const string Add = "Add"; }

        #region Constructors

        public AddLookupList() : base(Names.Add) {
        }

        public AddLookupList(PropertyCollection properties) : base(properties) {
        }

        #endregion
    }
}
