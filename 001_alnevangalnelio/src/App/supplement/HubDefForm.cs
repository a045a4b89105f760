/*
 * Extends Form with a name and a lazily built list of operations, stored under an Operations child
 * of the property collection. Operation creates that list on first use, and onPropertiesSet
 * rebinds it to an existing Operations child. Operations() returns an empty sequence while the
 * list is still null. Create recognises only the literal name Update, and HubDefFormCollection
 * supplies Create as its factory argument.
 */
using alnevan.galnelio.hub.definition.form;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                     Auto-Generated Abstract HubDefForm                //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefForm : Form
    {
        private HubDefFormOperationCollection _operations;
        public HubDefForm(string name) : base(name) { }
        public HubDefForm(PropertyCollection properties) : base(properties) { }

        public string Name()
        {
            return Properties.String("Name");
        }
        public HubDefForm Name(string log)
        {
            Properties.String("Name", log);
            return this;
        }

        public IEnumerable<HubDefFormOperation> Operations()
        {
            return _operations ?? Enumerable.Empty<HubDefFormOperation>();
        }

        public HubDefForm Operation(HubDefFormOperation field)
        {
            // Properties.New is only called once, on the first added operation.
            if(_operations == null) { _operations = new HubDefFormOperationCollection(Properties.New(Names.Operations)); }
            _operations.Add(field);
            return this;
        }

        protected override void onPropertiesSet()
        {
            var props = Properties.Properties(Names.Operations);
            if(props != null)
            {
                _operations = new HubDefFormOperationCollection(props);
            }
        }

        public static HubDefForm Create(PropertyCollection properties)
        {
            // Matches the literal "Update" rather than Update.Names.Update, so every other name,
            // including the Add or Remove constants, returns null.
            switch(properties.PropertyName)
            {
                case "Update": return new UpdateHubDefForm(properties);
            }
            return null;
        }

        internal class Names
        {
            public const string Operations = "Operations";
        }
    }

    public class UpdateHubDefForm : HubDefForm
    {
        /// <summary>
        /// The parameterless constructor names the form Update via the nested Names, which hides
        /// HubDefForm.Names through the new modifier.
        /// </summary>
        public UpdateHubDefForm() : base(Names.Update) { }
        public UpdateHubDefForm(PropertyCollection properties) : base(properties) { }

        internal new class Names
        {
            public const string Update = "Update";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated Collection HubDefFormCollection  //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefFormCollection : PropertiedCollection<HubDefForm>
    {

        public HubDefFormCollection(String collectionName)
        : base(collectionName, HubDefForm.Create) { }

        public HubDefFormCollection(PropertyCollection properties)
        : base(properties, HubDefForm.Create) { }
    }

}
