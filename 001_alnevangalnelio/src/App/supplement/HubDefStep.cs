/*
 * Defines the abstract step, which holds a name, an update mode and three independent, lazily
 * created child lists: event handlers under OnEvents, commands under Commands and saves under
 * Save. Each adder builds its own list on first use, and each reader returns an empty sequence
 * while its list is null. onPropertiesSet rebinds every list whose child entry already exists.
 * Create returns an Add or Update step by name and null otherwise, and HubDefStepCollection
 * supplies it as its factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                  Auto-Generated  HubDefStep             //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefStep : Propertied
    {
        /// <summary>
        /// The three lists are independent; any of them may be null while the others are populated.
        /// </summary>
        private HubDefOnEventCollection _onEvents;
        private HubDefCommandCollection _commands;
        private HubDefSaveCollection _save;

        public HubDefStep(string name) : base(name) { }
        public HubDefStep(PropertyCollection properties) : base(properties) { }

        public String Name()
        {
            return Properties.String("Name");
        }
        public HubDefStep Name(String name)
        {
            Properties.String("Name", name);
            return this;
        }
        /// <summary>
        /// Parsed through EnumOrNull on read; Mode(String) stores the raw text.
        /// </summary>
        public UpdateMode? Mode()
        {
            return Properties.EnumOrNull<UpdateMode>("Mode");
        }
        public HubDefStep Mode(String mode)
        {
            Properties.String("Mode", mode);
            return this;
        }

        public IEnumerable<HubDefOnEvent> OnEvents()
        {
            return _onEvents ?? Enumerable.Empty<HubDefOnEvent>();
        }
        public HubDefStep OnEvent(HubDefOnEvent onEvent) 
        {
            if(_onEvents == null) { _onEvents = new HubDefOnEventCollection(Properties.New(Names.OnEvents)); }
            _onEvents.Add(onEvent);
            return this; 
        }
        public IEnumerable<HubDefCommand> Commands()
        {
            return _commands ?? Enumerable.Empty<HubDefCommand>();
        }
        public HubDefStep Command(HubDefCommand command) 
        {
            // Only the Commands list is created here; the other two stay null until their own
            // adders run.
            if(_commands == null) { _commands = new HubDefCommandCollection(Properties.New(Names.Commands)); }
            _commands.Add(command);
            return this; 
        }
        /// <summary>
        /// Save is overloaded: with no argument it reads the save list, and with an argument it
        /// appends to it.
        /// </summary>
        public IEnumerable<HubDefSave> Save()
        {
            return _save ?? Enumerable.Empty<HubDefSave>();
        }
        public HubDefStep Save(HubDefSave save) 
        {
            if(_save == null) { _save = new HubDefSaveCollection(Properties.New(Names.Save)); }
            _save.Add(save);
            return this; 
        }
        protected override void onPropertiesSet()
        {
            // The one props variable is reused across the three lookups, and each check is
            // separate. For example, a step with only a Commands child gets _commands set, while
            // _onEvents and _save keep their current values.
            var props = Properties.Properties(Names.OnEvents);
            if (props != null)
            {
                _onEvents = new HubDefOnEventCollection(props);
            }
            props = Properties.Properties(Names.Commands);
            if (props != null)
            {
                _commands = new HubDefCommandCollection(props);
            }
            props = Properties.Properties(Names.Save);
            if (props != null)
            {
                _save = new HubDefSaveCollection(props);
            }
        }
        public static HubDefStep Create(PropertyCollection properties)
        {
            // No Remove case exists, so an entry named by Remove.Names.Remove yields null.
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefStep(properties);
                case Update.Names.Update: return new UpdateHubDefStep(properties);
            }
            return null;
        }

        internal class Names
        {
            public const string OnEvents = "OnEvents";
            public const string Commands = "Commands";
            public const string Save = "Save";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                Generated  HubDefStepCollection            //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefStepCollection : PropertiedCollection<HubDefStep>
    {
        public HubDefStepCollection(String collectionName) 
        : base(collectionName, HubDefStep.Create) { }
        public HubDefStepCollection(PropertyCollection properties) 
        : base(properties, HubDefStep.Create) { }
    }
}
