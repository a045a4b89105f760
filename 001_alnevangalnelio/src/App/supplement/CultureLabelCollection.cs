/*
 * Builds CultureLabel items through CultureLabel.Create and, once constructed, expands grouped
 * action entries into one tagged label per child.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.app.supplement
{
    public class CultureLabelCollection : PropertiedCollection<CultureLabel> {
        public CultureLabelCollection(string collectionName) : base(collectionName, CultureLabel.Create) {
        }

        public CultureLabelCollection(PropertyCollection properties) : base(properties, CultureLabel.Create) {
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
            // Case-sensitive parse; a name that fails, or a group with no children, is left in
            // Properties untouched.
            if (!SupplementAction.TryParse(pc.PropertyName, out action)) return;
            foreach (var p in pc)
                Add(new CultureLabel(p).SupplementAction(action));
            Properties.Remove(pc);
        }
    }
}
