/*
 * Defines the abstract log definition, which carries a name and a lazily created list of log
 * fields under a Fields child. Field creates the list on the first call, and onPropertiesSet
 * rebinds it to an existing child. Fields() returns an empty sequence while the list is null.
 * Create picks the Add, Update or Remove subclass by name and returns null otherwise, and
 * HubDefLogCollection supplies Create as its factory.
 */
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                     Auto-Generated Abstract HubDefLog      //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefLog : Propertied
    {
        /// <summary>
        /// Null until the first Field call or until a Fields child is found.
        /// </summary>
        private HubDefLogFieldCollection _fields;

        public HubDefLog(string name) : base(name) { }
        public HubDefLog(PropertyCollection properties) : base(properties) { }

        public string Name()
        {
            // Uses the literal "Name"; the nested Names class here only declares Fields.
            return Properties.String("Name");
        }
        public HubDefLog Name(string log)
        {
            Properties.String("Name", log);
            return this;
        }

        public IEnumerable<HubDefLogField> Fields()
        {
            return _fields ?? Enumerable.Empty<HubDefLogField>();
        }

        public HubDefLog Field(HubDefLogField field)
        {
            if(_fields == null) { _fields = new HubDefLogFieldCollection(Properties.New(Names.Fields)); }
            _fields.Add(field);
            return this;
        }

        protected override void onPropertiesSet()
        {
            // When no Fields child exists, the field keeps its value, so an object that already
            // gained fields through Field keeps them.
            var props = Properties.Properties(Names.Fields);
            if(props != null)
            {
                _fields = new HubDefLogFieldCollection(props);
            }
        }

        public static HubDefLog Create(PropertyCollection properties)
        {
            // Any name other than the three constants returns null.
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefLog(properties);
                case Update.Names.Update: return new UpdateHubDefLog(properties);
                case Remove.Names.Remove: return new RemoveHubDefLog(properties);
            }
            return null;
        }

        internal class Names
        {
            public const string Fields = "Fields";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated Collection HubDefLogCollection  //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefLogCollection : PropertiedCollection<HubDefLog>
    {

        public HubDefLogCollection(String collectionName) 
        : base(collectionName, HubDefLog.Create) { }

        public HubDefLogCollection(PropertyCollection properties) 
        : base(properties, HubDefLog.Create) { }
    }

}
