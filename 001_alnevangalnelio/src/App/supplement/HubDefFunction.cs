/*
 * Defines the abstract function definition with a name, an update mode and a lazily created
 * directive list kept under a Directives child. Directive builds the list on first use, and
 * onPropertiesSet rebinds it to an existing child. Directives() returns an empty sequence while
 * the list is null. Create chooses the Add, Update or Remove subclass by the property collection's
 * name and returns null for anything else. HubDefFunctionCollection supplies Create as its
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                  Auto-Generated  HubDefFunction             //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefFunction : Propertied
    {
        /// <summary>
        /// Shares HubDefDirectiveCollection with the event-handler and save types; null until first
        /// use.
        /// </summary>
        private HubDefDirectiveCollection _directives;

        public HubDefFunction(string name) : base(name) { }
        public HubDefFunction(PropertyCollection properties) : base(properties) { }

        public String Name()
        {
            return Properties.String(Names.Name);
        }
        public HubDefFunction Name(String function)
        {
            Properties.String(Names.Name, function);
            return this;
        }

        /// <summary>
        /// Mode(string) stores the value as text, and it is parsed only here, through EnumOrNull.
        /// </summary>
        public UpdateMode? Mode()
        {
            return Properties.EnumOrNull<UpdateMode>(Names.Mode);
        }
        public HubDefFunction Mode(string mode)
        {
            Properties.String(Names.Mode, mode);
            return this;
        }

        public IEnumerable<HubDefDirective> Directives()
        {
            return _directives ?? Enumerable.Empty<HubDefDirective>();
        }
        public HubDefFunction Directive(HubDefDirective directive) 
        {
            // The child entry is only requested once a directive is actually added, so functions
            // without directives never call Properties.New(Names.Directives).
            if(_directives == null) { _directives = new HubDefDirectiveCollection(Properties.New(Names.Directives)); }
            _directives.Add(directive);
            return this; 
        }
        protected override void onPropertiesSet()
        {
            // An absent Directives child leaves the field as it was.
            var props = Properties.Properties(Names.Directives);
            if (props != null)
            {
                _directives = new HubDefDirectiveCollection(props);
            }
        }
        public static HubDefFunction Create(PropertyCollection properties)
        {
            // For example, a collection named by Update.Names.Update yields UpdateHubDefFunction,
            // while an unmatched name yields null.
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefFunction(properties);
                case Update.Names.Update: return new UpdateHubDefFunction(properties);
                case Remove.Names.Remove: return new RemoveHubDefFunction(properties);
            }
            return null;
        }

        /// <summary>
        /// The property names this class reads and writes.
        /// </summary>
        public static class Names
        {
            public const string Directives = "Directives";
            public const string Mode = "Mode";
            public const string Name = "Name";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                Generated  HubDefFunctionCollection            //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefFunctionCollection : PropertiedCollection<HubDefFunction>
    {
        public HubDefFunctionCollection(String collectionName) 
        : base(collectionName, HubDefFunction.Create) { }
        public HubDefFunctionCollection(PropertyCollection properties) 
        : base(properties, HubDefFunction.Create) { }
    }
}
