/*
 * Defines the abstract log definition with an ordered list of field definitions under a FieldDefs
 * child, marked Bindable and described by a Property attribute for that collection. Field
 * definitions are added singly or in bulk, removed individually, and read through FieldDefs(),
 * which substitutes an empty ordered set while the list is null. onPropertiesSet reloads the list
 * from the properties, and IBuild.Prepare makes sure the list exists. Create recognises only the
 * Update name.
 */
using alnevan.galnelio.hub.definition.log;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.generators;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                     Auto-Generated Abstract HubDefLogDef                //
    //////////////////////////////////////////////////////////////////////////////

    [Property<HubDefFieldDefCollection>("FieldDefs"), Bindable(true)]
    public abstract class HubDefLogDef : Propertied, IBuild
    {
        private HubDefFieldDefCollection _fieldDefs;

        public static HubDefLogDef Create(PropertyCollection properties)
        {
            switch(properties.PropertyName)
            {
                case Update.Names.Update: return new UpdateHubDefLogDef(properties);
            }
            return null;
        }

        public HubDefLogDef(string name) : base(name) { }
        public HubDefLogDef(PropertyCollection properties) : base(properties) { }
        
        [Bindable(true)]
        public IOrdered<HubDefFieldDef> FieldDefs()
        {
            return _fieldDefs ?? OrderedHelper<HubDefFieldDef>.Empty;
        }

        /// <summary>
        /// A null or empty sequence is ignored before the collection is touched, so passing nothing
        /// never calls Properties.New. For example, an empty list leaves a fresh object's
        /// FieldDefs() still returning the empty set.
        /// </summary>
        public HubDefLogDef FieldDefs(IEnumerable<HubDefFieldDef> fieldDefs)
        {
            if(fieldDefs != null && fieldDefs.Any())
            {
                if(_fieldDefs == null) { _fieldDefs = new HubDefFieldDefCollection(Properties.New(Names.FieldDefs)); }
                _fieldDefs.AddRange(fieldDefs);
            }
            return this;
        }

        public HubDefLogDef AddFieldDef(HubDefFieldDef fieldDef)
        {
            if (_fieldDefs == null) { _fieldDefs = new HubDefFieldDefCollection(Properties.New(Names.FieldDefs)); }
            _fieldDefs.Add(fieldDef);
            return this;
        }

        public HubDefLogDef RemoveFieldDef(HubDefFieldDef fieldDef)
        {
            // Removing from a list that was never created is a no-op, through the null-conditional
            // call.
            _fieldDefs?.Remove(fieldDef);
            return this;
        }

        protected override void onPropertiesSet()
        {
            // Calls the base first, then always reassigns the field. A missing FieldDefs child
            // makes the ?. chain yield null and clears the field, unlike the other types here,
            // which leave the field alone.
            base.onPropertiesSet();
            _fieldDefs = Properties.Properties(Names.FieldDefs)?.Map(p => new HubDefFieldDefCollection(p));
        }

        /// <summary>
        /// An explicit interface implementation, so it is reached only through an IBuild reference.
        /// It creates the collection if it is absent and otherwise leaves it untouched.
        /// </summary>
        void IBuild.Prepare()
        {
            if(_fieldDefs == null) { _fieldDefs = new HubDefFieldDefCollection(Properties.New(Names.FieldDefs)); }
        }


        /// <summary>
        /// The property names this class reads and writes.
        /// </summary>
        public static class Names
        {
            public const string FieldDefs = "FieldDefs";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated Collection HubDefLogDefCollection  //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefLogDefCollection : PropertiedCollection<HubDefLogDef>
    {

        public HubDefLogDefCollection(String collectionName) 
        : base(collectionName, HubDefLogDef.Create) { }

        public HubDefLogDefCollection(PropertyCollection properties) 
        : base(properties, HubDefLogDef.Create) { }
    }

}
