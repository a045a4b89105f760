/*
 * Holds a data path string for a command chronology in a node named CommandChronology.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition {
    public class CommandChronology : Propertied {
        public CommandChronology()
            : base("CommandChronology") {
        }
        public CommandChronology(PropertyCollection properties)
            : base(properties) {
        }


        /// <summary>
        /// Returns the raw stored string; no path checking is done here.
        /// </summary>
        public string DataPath() {
            return Properties.String("DataPath");
        }

        public CommandChronology DataPath(string dataPath) {
            Properties.String("DataPath", dataPath);

            return this;
        }
    }
}
