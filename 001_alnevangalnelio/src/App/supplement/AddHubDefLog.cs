/*
 * Represents an "Add" log entry with an optional position and an ordered list of Log items exposed
 * through Logs(). onPropertiesSet reads the position first and then either builds the list over
 * Properties or, for an older layout, wraps the whole entry as a single Log.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefLog : HubDefLog
    {
        private PropertiedCollection<alnevan.galnelio.hub.definition.Log> _logs;
        private SupplementPosition _position;
        const string _propertyNameLog = "Log";

        public AddHubDefLog() : base("Add") { }

        public AddHubDefLog(PropertyCollection properties) : base(properties) { }

        public SupplementPosition Position() => _position;
        /// <summary>
        /// Writes the position into Properties and caches it, so a reload restores the same value.
        /// </summary>
        public AddHubDefLog Position(SupplementPosition position)
        {
            Properties.Properties("Position", position?.Properties);
            this._position = position;
            return this;
        }

        public IOrdered<alnevan.galnelio.hub.definition.Log> Logs() { return _logs; }

        #region Properties Deserialization

        protected override void onPropertiesSet()
        {
            // Reading Position before the layout check keeps it loaded on both paths, because the
            // transform path returns early.
            PropertyCollection position = Properties.Properties("Position");
            if (position != null)
            {
                _position = new SupplementPosition(position);
            }

            if (backwardCompatibleTransform()) { return; }
            _logs = new PropertiedCollection<alnevan.galnelio.hub.definition.Log>(Properties);
        }

        bool backwardCompatibleTransform()
        {
            // Older layout: an "Add" node with a property whose name starts with "Name" and a
            // "Fields" child, turned into a one-item list named "Logs".
            if (Properties.PropertyName != "Add") { return false; }
            if (!Properties.HasProperty("Name", PropertyCollection.PropertyMatchType.StartsWith)) { return false; }
            if (Properties.Properties("Fields") == null) { return false; }
            _logs = new PropertiedCollection<alnevan.galnelio.hub.definition.Log>("Logs");
            _logs.Add(new alnevan.galnelio.hub.definition.Log(new PropertyCollection(Properties, _propertyNameLog)));
            return true;
        }

        #endregion
    }
}
