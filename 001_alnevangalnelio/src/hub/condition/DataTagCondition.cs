/*
 * A type condition for a data tag, stored as an app name, a tag name and an optional tag property.
 * Each is read and written under a literal key, and each setter returns the instance for chaining.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
    /// Generated Code, Do not change this directly
    [Bindable(true)]
    public class DataTagCondition : TypeCondition<DataTagCondition> {
        [Bindable(true)]
        [AppNameEditor(false)]
        public string AppName() { 
            return Properties.String("AppName");
        }

        public DataTagCondition AppName(string appName) {
            Properties.String("AppName", appName); 
            return this;
        }

        [Bindable(true)]
        [DisplayLabel]
        public string Name() {
            return Properties.String("Name");
        }

        public DataTagCondition Name(string name) {
            Properties.String("Name", name); 
            return this;
        }

        [Bindable(true)]
        [DisplayLabel]
        public DataTagProperty? Property()
        {
            // Returns null when no Property is stored, so callers can tell an unset property from
            // any enum value.
            return Properties.EnumOrNull<DataTagProperty>("Property");
        }

        public DataTagCondition Property(DataTagProperty? property)
        {
            Properties.Enum("Property", property);
            return this;
        }

        public DataTagCondition() : base("DataTag") { }        
        /// <summary>
        /// Passes the given name to the base instead of DataTag, so the stored type name is
        /// whatever the caller supplies.
        /// </summary>
        public DataTagCondition(string name) : base(name) { } 
        public DataTagCondition(PropertyCollection properties) : base(properties) { } 
    }
}
