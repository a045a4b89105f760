/*
 * Represents an "Add" function entry that exposes its functions as an ordered list. The list is
 * either built over Properties or, for an older layout, made up of a single Function that wraps
 * the whole entry.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.function;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefFunction : HubDefFunction
    {
        private PropertiedCollection<Function> _functions; const string _propertyNameFunction = "Function";
        public AddHubDefFunction() : base("Add") { }

        public AddHubDefFunction(PropertyCollection properties) : base(properties) { }

        public IOrdered<Function> Functions() { return _functions; }

        #region Properties Deserialization

        protected override void onPropertiesSet()
        {
            // When the older layout is recognized, the list is already filled, so the normal build
            // is skipped.
            if (backwardCompatibleTransform()) { return; }
            _functions = new PropertiedCollection<Function>(Properties);
        }

        bool backwardCompatibleTransform()
        {
            // The older layout is an "Add" node carrying a property whose name starts with "Name"
            // plus a "Directives" child, and all three checks must pass.
            if (Properties.PropertyName != "Add") { return false; }
            if (!Properties.HasProperty("Name", PropertyCollection.PropertyMatchType.StartsWith)) { return false; }
            if (Properties.Properties("Directives") == null) { return false; }
            _functions = new PropertiedCollection<Function>("Functions");
            _functions.Add(new Function(new PropertyCollection(Properties, _propertyNameFunction)));
            return true;
        }

        #endregion
    }
}
