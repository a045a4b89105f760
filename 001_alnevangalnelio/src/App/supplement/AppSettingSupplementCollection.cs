/*
 * A property-backed list of AppSettingSupplement items, built by name or over existing properties,
 * with AppSettingSupplement.Create making each item.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public class AppSettingSupplementCollection : PropertiedCollection<AppSettingSupplement> {
        public AppSettingSupplementCollection(string collectionName) : base(collectionName, AppSettingSupplement.Create) {
        }

        public AppSettingSupplementCollection(PropertyCollection properties) : base(properties, AppSettingSupplement.Create) {
        }
    }
}
