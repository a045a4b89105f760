/*
 * Holds share filters kept as properties. Unlike RestrictionCollection, its factory turns every
 * stored entry into a ShareFilter without checking the property name.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.sharefilters
{
    [Bindable(true)]
    public class ShareFilterCollection : PropertiedCollection<ShareFilter>
    {
        #region constructors

        public ShareFilterCollection(string name) : base(name, createShareFilter) { }
        public ShareFilterCollection(PropertyCollection properties) : base(properties, createShareFilter) { }

        #endregion

        private static ShareFilter createShareFilter(PropertyCollection properties)
        {
            return new ShareFilter(properties);
        }
    }
}
