/*
 * A type condition for a cost setting identified by Name. Its app name is fixed in code instead of
 * stored, so it has no setter and never appears in the property collection.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
    /// Generated Code, Do not change this directly
    public class CostSettingCondition : TypeCondition<CostSettingCondition> {

        public CostSettingCondition() : base("CostSetting") { }
        public CostSettingCondition(PropertyCollection properties) : base(properties) { }

        public string AppName() {
            return "_alnevan_CostProjectConfiguration";
        }

        /// <summary>
        /// Name is marked as the display label and is the only value this class stores itself.
        /// </summary>
        [Bindable(true)]
        [DisplayLabel]
        public string Name() {
            return Properties.String("Name");
        }

        public CostSettingCondition Name(string name) {
            Properties.String("Name", name);
            return this;
        }
    }
}
