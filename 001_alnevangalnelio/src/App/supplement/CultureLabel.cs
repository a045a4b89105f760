/*
 * Extends the shared propertied culture label with a supplement action. Create maps an entry's
 * name to a plain label, an action-tagged label or null. onPropertiesSet fills Value from the
 * entry's raw value when no Value property is present.
 */
using System;
using alnevan.galnelio.culture.propertied;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class CultureLabel : alnevan.galnelio.culture.propertied.CultureLabel {
        const string _label = "Label";

        public SupplementAction SupplementAction() {
            return Properties.EnumOrDefault<SupplementAction>("SupplementAction", app.supplement.SupplementAction.None);
        }

        public CultureLabel SupplementAction(SupplementAction action) {
            Properties.String("SupplementAction", action.ToString());
            return this;
        }

        #region Constructors

        public CultureLabel(PropertyCollection properties)  : base(properties) {
        }

        #endregion


        #region Create

        public static CultureLabel Create(PropertyCollection properties) {
            // Unlike Culture.Create, "Remove" is accepted too; a named action entry with children
            // returns null, so CultureLabelCollection can split it per child.
            switch (properties.PropertyName) {
                case ConstantNames.Add:
                case ConstantNames.Update:
                case ConstantNames.Remove:
                    if (properties.Count > 0) return null;
                    break;
                case _label:
                    return new CultureLabel(properties);
                default:
                    return null;
            }
            SupplementAction action;
            Enum.TryParse<SupplementAction>(properties.PropertyName, true, out action);
            return new CultureLabel(properties).SupplementAction(action);
        }

        #endregion

        #region Protected

        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            // Runs after the base hook, so Value has already been read. For example, an entry
            // whose raw value is "Save" and which has no Value property ends up with Value "Save".
            if (string.IsNullOrEmpty(Value()) && !string.IsNullOrEmpty(Properties.RawValue()))
                Value(Properties.RawValue());
        }

        #endregion
    }
}
