/*
 * Property-backed list of DataTag items built by DataTag.Create; after construction, it also turns
 * each grouped action entry into one tag per child.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class DataTagCollection : PropertiedCollection<DataTag> {
        public DataTagCollection(string collectionName) : base(collectionName, DataTag.Create) {
        }

        public DataTagCollection(PropertyCollection properties) : base(properties, DataTag.Create) {
        }

        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            if (_constructed)
                foreach (var prop in Properties.ToList())
                    addMultiple(prop);
        }

        private void addMultiple(PropertyCollection pc) {
            if (pc.Count == 0) return;
            SupplementAction action = SupplementAction.None;
            // Groups with no children, or whose name does not parse case-sensitively, are skipped
            // and stay in Properties.
            if (!SupplementAction.TryParse(pc.PropertyName, out action)) return;
            foreach (var p in pc)
                Add(new DataTag(p).SupplementAction(action));
            Properties.Remove(pc);
        }
    }
}
