/*
 * Abstract base for app setting supplements, with a factory that turns a property collection named
 * "Add" into an AddAppSettingSupplement.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public abstract class AppSettingSupplement : Propertied {

        public AppSettingSupplement(string name) : base(name) {
        }

        public AppSettingSupplement(PropertyCollection properties) : base(properties) {
        }

        #region Create

        /// <summary>
        /// Any other name, including "Update", "Copy" or "Remove", yields null.
        /// </summary>
        public static AppSettingSupplement Create(PropertyCollection properties) {
            if (properties.PropertyName == ConstantNames.Add) return new AddAppSettingSupplement(properties);
            return null;
        }

        #endregion
    }
}
