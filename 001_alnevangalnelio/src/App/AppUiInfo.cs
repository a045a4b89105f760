/*
 * Bundles a UI's actions, events and compiled scripts into three lists. The parameterless
 * constructor creates the lists empty. The second constructor chains to it, then adds a new copy
 * of each element from whichever argument lists are not null, so a null argument leaves that list
 * empty.
 */
using alnevan.galnelio.script;
using System.Collections.Generic;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.app
{
    public class AppUiInfo
    {
        /// <summary>
        /// Action here means the ui.action type, because System is not imported; the copying
        /// constructor spells the type out in full.
        /// </summary>
        private List<Action> _actions;
        public List<Action> Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }
        private List<Event> _events;
        public List<Event> Events
        {
            get { return _events; }
            set { _events = value; }
        }
        private List<CompiledScript> _scripts;
        public List<CompiledScript> Scripts
        {
            get { return _scripts; }
            set { _scripts = value; }
        }

        public AppUiInfo()
        {
            this.Actions = new List<Action>();
            this.Events = new List<Event>();
            this.Scripts = new List<CompiledScript>();
        }

        /// <summary>
        /// Chaining to this() must happen first, because the loops below Add into the lists it
        /// creates.
        /// </summary>
        public AppUiInfo(List<alnevan.galnelio.ui.action.Action> actions, List<alnevan.galnelio.ui.Event> events, List<CompiledScript> scripts) : this()
        {
            if (actions != null)
            {
                foreach (alnevan.galnelio.ui.action.Action action in actions)
                {
                    this.Actions.Add(new alnevan.galnelio.ui.action.Action(action));
                }
            }
            if (events != null)
            {
                // The @ prefix lets the C# keyword event serve as the loop variable's name.
                foreach (Event @event in events)
                {
                    this.Events.Add(new Event(@event));
                }
            }
            if (scripts != null)
            {
                foreach (CompiledScript compiledScript in scripts)
                {
                    this.Scripts.Add(new CompiledScript(compiledScript));
                }
            }
        }
    }
}
