/*
 * Defines the abstract query definition and its collection. Create returns AddHubDefQuery when the
 * property collection is named by Add.Names.Add and null for any other name. HubDefQueryCollection
 * hands that factory to its base.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                  Auto-Generated  HubDefQuery             //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefQuery : Propertied
    {

        public HubDefQuery(string name) : base(name) { }
        public HubDefQuery(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Queries carry no accessors of their own at this level; only the factory and the two
        /// constructors are declared.
        /// </summary>
        public static HubDefQuery Create(PropertyCollection properties)
        {
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefQuery(properties);
            }
            return null;
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                Generated  HubDefQueryCollection            //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefQueryCollection : PropertiedCollection<HubDefQuery>
    {
        public HubDefQueryCollection(String collectionName) 
        : base(collectionName, HubDefQuery.Create) { }
        public HubDefQueryCollection(PropertyCollection properties) 
        : base(properties, HubDefQuery.Create) { }
    }
}
