/*
 * Defines a worksheet action that can carry a Permission. The permission is kept both as a nested
 * property collection under the Permission key and as a cached object that onPropertiesSet
 * rebuilds from that collection.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.execution;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheetAction : Propertied
    {
        private Permission _permission;

        public EmbeddedWorksheetAction(string name) : base(name) { }

        public EmbeddedWorksheetAction(PropertyCollection properties) : base(properties) { }

        public Permission Permission()
        {
            return _permission;
        }

        /// <summary>
        /// Passing null clears the cached permission and hands null to the property store for the
        /// Permission key.
        /// </summary>
        public EmbeddedWorksheetAction Permission(Permission permission)
        {
            _permission = permission;
            Properties.Properties(nameof(Permission), permission?.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection permissionProps = Properties.Properties(nameof(Permission));
            if (permissionProps != null)
            {
                _permission = new Permission(permissionProps);
            }
        }
    }
}
