/*
 * Holds one setting for inserting a child, the name of its default step, in a node named
 * ChildInsert.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition {
    public class ChildInsert : Propertied {
        private static class Names {
            public const string ChildInsert = "ChildInsert";
            public const string DefaultStep = "DefaultStep";
        }
        
        /// <summary>
        /// Returns the stored string, or whatever Properties.String gives for an unset key.
        /// </summary>
        public string DefaultStep() {
            return Properties.String(Names.DefaultStep);
        }
        public ChildInsert DefaultStep(string defaultStep) {
            Properties.String(Names.DefaultStep, defaultStep);

            return this;
        }
        public ChildInsert()
            : base(Names.ChildInsert) {
        }
        
        public ChildInsert(PropertyCollection properties)
            : base(properties) {
        }
    }
}
