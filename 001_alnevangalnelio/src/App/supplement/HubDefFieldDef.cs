/*
 * Defines the abstract field definition and its collection. Create produces an AddHubDefFieldDef
 * when the property collection is named by Add.Names.Add and returns null for every other name.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                  Auto-Generated  HubDefFieldDef             //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefFieldDef : Propertied
    {

        public HubDefFieldDef(string name) : base(name) { }
        public HubDefFieldDef(PropertyCollection properties) : base(properties) { }

        public static HubDefFieldDef Create(PropertyCollection properties)
        {
            // With a single case, entries named by the Update or Remove constants come back as
            // null here.
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefFieldDef(properties);
            }
            return null;
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                Generated  HubDefFieldDefCollection            //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefFieldDefCollection : PropertiedCollection<HubDefFieldDef>
    {
        /// <summary>
        /// HubDefLogDef builds this collection for its FieldDefs entry.
        /// </summary>
        public HubDefFieldDefCollection(String collectionName) 
        : base(collectionName, HubDefFieldDef.Create) { }
        public HubDefFieldDefCollection(PropertyCollection properties) 
        : base(properties, HubDefFieldDef.Create) { }
    }
}
