/*
 * Describes a data tag supplement (its name, label, culture label key, three tri-state flags and
 * an action), all kept in its property collection. Create maps an entry's name to a plain tag, an
 * action-tagged tag or null. DataTagCollection expands grouped action entries into tags through
 * the same constructor.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class DataTag : Propertied {

        const string _dataTag = "DataTag";

        public string Name() {
            return Properties.String("Name");
        }

        public DataTag Name(string name) {
            Properties.String("Name", name);
            return this;
        }

        public string Label() {
            return Properties.String("Label");
        }

        public DataTag Label(string label) {
            Properties.String("Label", label);
            return this;
        }

        public string CultureLabelKey() {
            return Properties.String("CultureLabelKey");
        }

        public DataTag CultureLabelKey(string cultureLabelKey) {
            Properties.String("CultureLabelKey", cultureLabelKey);
            return this;
        }

        /// <summary>
        /// Stored as a bool but read back through TryEnum&lt;BooleanType&gt;; a missing or
        /// unparseable entry reads as BooleanType.Default rather than failing.
        /// </summary>
        public BooleanType IsRequired() {
            BooleanType result;
            if (!Properties.TryEnum<BooleanType>("IsRequired", out result))
                return BooleanType.Default;
            return result;
        }

        public DataTag IsRequired(bool isRequired) {
            Properties.Bool("IsRequired", isRequired);
            return this;
        }

        /// <summary>
        /// Same fallback: without a parseable "IsRequiredLocked" entry, the result is
        /// BooleanType.Default.
        /// </summary>
        public BooleanType IsRequiredLocked() {
            BooleanType result;
            if (!Properties.TryEnum<BooleanType>("IsRequiredLocked", out result))
                return BooleanType.Default;
            return result;
        }

        public DataTag IsRequiredLocked(bool isRequiredLocked) {
            Properties.Bool("IsRequiredLocked", isRequiredLocked);
            return this;
        }

        /// <summary>
        /// Falls back to BooleanType.Default the same way when "IsVisible" is absent or fails to
        /// parse.
        /// </summary>
        public BooleanType IsVisible() {
            BooleanType result;
            if (!Properties.TryEnum<BooleanType>("IsVisible", out result))
                return BooleanType.Default;
            return result;
        }

        public DataTag IsVisible(bool isVisible) {
            Properties.Bool("IsVisible", isVisible);
            return this;
        }

        public SupplementAction SupplementAction() {
            // An absent action reads as SupplementAction.None.
            return Properties.EnumOrDefault<SupplementAction>("SupplementAction", app.supplement.SupplementAction.None);
        }

        public DataTag SupplementAction(SupplementAction action) {
            Properties.String("SupplementAction", action.ToString());
            return this;
        }


        #region Constructors

        public DataTag(string name) : base(name) {
        }

        public DataTag(PropertyCollection properties) : base(properties) {
        }

        #endregion

        #region Create

        public static DataTag Create(PropertyCollection properties) {
            // An "Add", "Update" or "Remove" entry with children returns null so that
            // DataTagCollection can expand it; an empty one becomes a tag carrying that action. A
            // "DataTag" entry gives an untagged tag, and other names give null.
            switch (properties.PropertyName) {
                case ConstantNames.Add:
                case ConstantNames.Update:
                case ConstantNames.Remove:
                    if (properties.Count > 0) return null;
                    break;
                case _dataTag:
                    return new DataTag(properties);
                default:
                    return null;
            }
            SupplementAction action;
            // The parse ignores case; a failed parse leaves action at the enum's default.
            Enum.TryParse<SupplementAction>(properties.PropertyName, true, out action);
            return new DataTag(properties).SupplementAction(action);
        }

        #endregion
    }
}
