/*
 * Represents an "Add" log-field entry with an ordered list of Field items, exposed through
 * Fields(), and an optional position. onPropertiesSet rebuilds both from Properties, and the
 * Position setter writes to Properties while caching the value.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefLogField : HubDefLogField
    {
        private PropertiedCollection<Field> _fields;
        private SupplementPosition _position;

        public AddHubDefLogField() : base("Add") { }

        public AddHubDefLogField(PropertyCollection properties) : base(properties) { }

        public SupplementPosition Position() => _position;
        public AddHubDefLogField Position(SupplementPosition position)
        {
            Properties.Properties("Position", position?.Properties);
            this._position = position;
            return this;
        }

        public IOrdered<Field> Fields() { return _fields; }

        #region Properties Deserialization

        protected override void onPropertiesSet()
        {
            _fields = new PropertiedCollection<Field>(Properties);

            PropertyCollection position = Properties.Properties("Position");
            // Without a "Position" child, the cached position is left as it was.
            if (position != null)
            {
                _position = new SupplementPosition(position);
            }
        }

        #endregion
    }
}
