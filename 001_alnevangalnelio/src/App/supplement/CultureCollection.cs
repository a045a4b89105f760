/*
 * A property-backed list of Culture items built by Culture.Create, which also splits grouped
 * action entries into separate cultures.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.app.supplement
{
    public class CultureCollection : PropertiedCollection<Culture> {
        public CultureCollection(string collectionName) : base(collectionName, Culture.Create) {
        }

        public CultureCollection(PropertyCollection properties) : base(properties, Culture.Create) {
        }

        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            // Iterates a ToList snapshot because addMultiple removes entries from Properties while
            // the loop runs.
            if (_constructed)
                foreach (var prop in Properties.ToList())
                    addMultiple(prop);
        }

        private void addMultiple(PropertyCollection pc) {
            if (pc.Count == 0) return;
            SupplementAction action;
            // This parse is case-sensitive, unlike the one in Create. Empty groups and names that
            // fail to parse are left alone. For a group whose name parses and which holds two
            // children, two cultures tagged with that action are added and the group entry is
            // removed.
            if (!SupplementAction.TryParse(pc.PropertyName, out action)) return;
            foreach (var p in pc)
                Add(new Culture(p).SupplementAction(action));
            Properties.Remove(pc);
        }
    }
}
