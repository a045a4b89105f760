/*
 * Defines the abstract log field and its collection; a log field names the field definition it
 * refers to through a FieldDef string. Create returns an Add or Remove subclass by the property
 * collection's name and null for any other name. HubDefLogFieldCollection supplies Create to its
 * base, and HubDefLog keeps its fields in that collection.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                     Auto-Generated Abstract HubDefLogField      //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefLogField : Propertied
    {
        public HubDefLogField(string name) : base(name) { }
        public HubDefLogField(PropertyCollection properties) : base(properties) { }
        
        public String FieldDef()
        {
            // FieldDef is a plain string, so the link to a field definition is by text and is not
            // checked here.
            return Properties.String(Names.FieldDef);
        }
        public HubDefLogField FieldDef(String name)
        {
            Properties.String(Names.FieldDef, name);
            return this;
        }

        public static HubDefLogField Create(PropertyCollection properties)
        {
            // No Update case exists, so an entry named by Update.Names.Update yields null.
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefLogField(properties);
                case Remove.Names.Remove: return new RemoveHubDefLogField(properties);
            }
            return null;
        }

        /// <summary>
        /// The property names this class reads and writes.
        /// </summary>
        public static class Names
        {
            public const string FieldDef = "FieldDef";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated Collection HubDefLogFieldCollection  //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefLogFieldCollection : PropertiedCollection<HubDefLogField>
    {
        public HubDefLogFieldCollection(String collectionName) 
        : base(collectionName, HubDefLogField.Create) { }
        public HubDefLogFieldCollection(PropertyCollection properties) 
        : base(properties, HubDefLogField.Create) { }
    }

}
