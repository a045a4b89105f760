/*
 * Reads a culture supplement entry (its code, its action and its labels) from a property
 * collection and converts it to a galnelio.culture.Culture. Create uses the entry's name to choose
 * between a plain culture, a culture tagged with an action, or null. Labels come either from a
 * "Labels" child or from the entry's own children, and Label adds them lazily under "Labels".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class Culture : Propertied {
        const string _culture = "Culture";

        protected CultureLabelCollection _labels;

        public SupplementAction SupplementAction() {
            return Properties.EnumOrDefault<SupplementAction>("SupplementAction", app.supplement.SupplementAction.None);
        }

        public Culture SupplementAction(SupplementAction action) {
            Properties.String("SupplementAction", action.ToString());
            return this;
        }

        public string Code() {
            return Properties.String("Code");
        }

        public Culture Code(string code) {
            Properties.String("Code", code);
            return this;
        }

        #region Constructors

        public Culture(string name) : base(name) {
        }

        public Culture(PropertyCollection properties) : base(properties) {
        }

        #endregion

        /// <summary>
        /// Returns an empty sequence, never null, when no labels collection exists yet.
        /// </summary>
        public IEnumerable<CultureLabel> Labels() {
            IEnumerable<CultureLabel> e = _labels;

            return e != null ? e : Enumerable.Empty<CultureLabel>();
        }

        public Culture Label(CultureLabel label) {
            // The first Label call creates the "Labels" child; later calls reuse it.
            if (_labels == null)
                _labels = new CultureLabelCollection(Properties.New("Labels"));
            _labels.Add(label);
            return this;
        }

        #region Create

        public static Culture Create(PropertyCollection properties) {
            // An "Add" or "Update" entry with children returns null, leaving CultureCollection to
            // split it into one culture per child. An empty one falls through and becomes a
            // culture carrying that action. A "Culture" entry gets no action, and any other name
            // gives null.
            switch (properties.PropertyName) {
                case ConstantNames.Add:
                case ConstantNames.Update:                
                    if (properties.Count > 0) return null;
                    break;
                case _culture: 
                    return new Culture(properties);
                default: 
                    return null;
            }
            SupplementAction action;
            // Case-insensitive parse; if it fails, action keeps the enum's default value.
            Enum.TryParse<SupplementAction>(properties.PropertyName, true, out action);
            return new Culture(properties).SupplementAction(action);
        }

        #endregion

        #region Convert

        public alnevan.galnelio.culture.Culture Convert() {
            var culture = new galnelio.culture.Culture() { Code = this.Code() };
            foreach (CultureLabel label in this.Labels()) {
                if (!string.IsNullOrEmpty(label.Key()))
                    culture.Labels[label.Key()] = new galnelio.culture.Label() { Key = label.Key(), Value = label.Value() };
            }
            return culture;
        }

        #endregion

        #region Protected

        protected override void onPropertiesSet() {
            var labels = Properties.Properties("Labels");
            if (labels != null) {
                _labels = new CultureLabelCollection(labels);
                return;
            }
            // Without a "Labels" child, a nonempty entry is read as a flat list of labels over its
            // own Properties.
            if (Properties.Count > 0)
                _labels = new CultureLabelCollection(Properties);
        }

        #endregion
    }
}
