/*
 * Typed list of LogActionInfo items kept in a property collection; both constructors pass
 * createLogActionInfo, which wraps each item's stored properties in a new LogActionInfo.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class LogActionInfoCollection : PropertiedCollection<LogActionInfo>
    {

        public LogActionInfoCollection(string name) : base(name, createLogActionInfo) { }

        public LogActionInfoCollection(PropertyCollection properties)
            : base(properties, createLogActionInfo) { }

        static LogActionInfo createLogActionInfo(PropertyCollection properties)
        {
            return new LogActionInfo(properties);
        }
    }
}
