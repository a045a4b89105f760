/*
 * Typed list of LogInfo items kept in a property collection, with createLogInfo wrapping each
 * item's stored properties in a new LogInfo for either constructor.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class LogInfoCollection : PropertiedCollection<LogInfo>
    {

        public LogInfoCollection(string name) : base(name, createLogInfo) { }

        public LogInfoCollection(PropertyCollection properties) : base(properties, createLogInfo) { }

        static LogInfo createLogInfo(PropertyCollection properties)
        {
            return new LogInfo(properties);
        }
    }
}
