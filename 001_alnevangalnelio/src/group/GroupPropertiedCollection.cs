/*
 * Collects GroupPropertied items, giving the base class GroupPropertied.Create as the factory that
 * turns a property collection into a GroupPropertied.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.group
{
    public class GroupPropertiedCollection : PropertiedCollection<GroupPropertied>
    {
        #region Constructors
        
        public GroupPropertiedCollection(string collectionName) : 
            base(collectionName, GroupPropertied.Create)
        { }

        public GroupPropertiedCollection(PropertyCollection properties) : 
            base(properties, GroupPropertied.Create) 
        { }

        #endregion
    }
}
