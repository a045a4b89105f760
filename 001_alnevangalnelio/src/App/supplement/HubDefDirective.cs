/*
 * Defines the abstract directive type and its collection. Create turns a property collection into
 * an Add or Remove directive according to its name and returns null otherwise.
 * HubDefDirectiveCollection hands that factory to its base, and the function, event-handler and
 * save types keep their directives in it.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                  Auto-Generated  HubDefDirective             //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefDirective : Propertied
    {

        public HubDefDirective(string name) : base(name) { }
        public HubDefDirective(PropertyCollection properties) : base(properties) { }

        public static HubDefDirective Create(PropertyCollection properties)
        {
            // Only two names are recognised here; there is no Update case, so an entry named by
            // Update.Names.Update yields null.
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefDirective(properties);
                case Remove.Names.Remove: return new RemoveHubDefDirective(properties);
            }
            return null;
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                Generated  HubDefDirectiveCollection            //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefDirectiveCollection : PropertiedCollection<HubDefDirective>
    {
        public HubDefDirectiveCollection(String collectionName) 
        : base(collectionName, HubDefDirective.Create) { }
        public HubDefDirectiveCollection(PropertyCollection properties) 
        : base(properties, HubDefDirective.Create) { }
    }
}
