/*
 * Describes an action that holds an ordered list of child actions, a path and an optional From
 * Sourcing. The child list is created lazily under the "Actions" key. Adding a child or calling
 * IBuild.Prepare creates it, and the PropertyCollection constructor wraps a list that is already
 * stored. From is cached in a field that the setter and onPropertiesSet keep in step with
 * Properties.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class ItemsAction : Action, IBuild
    {
        internal class Names
        {
            public const string Items   = "Items";
            public const string From    = "From";
            public const string Path    = "Path";
            public const string Actions = "Actions";
        }

        private Sourcing? _from;

        /// <summary>
        /// Null until a child is added, Prepare runs or stored actions are loaded. Until then
        /// Actions() falls back to the shared empty list.
        /// </summary>
        protected ActionCollection? _actions;

        [Bindable(true)]
        public Sourcing? From()
        {
            return _from;
        }

        public ItemsAction From(Sourcing? mapData)
        {
            Properties.Properties(Names.From, mapData?.Properties);
            this._from = mapData;

            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string? Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemsAction Path(string? path)
        {
            Properties.String(Names.Path, path);
            return this;
        }


        public ItemsAction Action(Action action)
        {
            createActions();
            _actions!.Add(action);

            return this;
        }

        [Bindable(true)]
        public IOrdered<Action> Actions()
        {
            return _actions ?? OrderedHelper<Action>.Empty;
        }

        public ItemsAction() : base(Names.Items)
        {

        }

        public ItemsAction(PropertyCollection properties) : base(properties)
        {
            var actions = properties.Properties(Names.Actions);
            if (actions != null)
            {
                _actions = new ActionCollection(actions);
            }
        }

        /// <summary>
        /// Here _from is rebuilt before base.onPropertiesSet runs. The child list is not rebuilt
        /// here, only in the constructor.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var mapData = Properties.Properties(Names.From);
            if (mapData != null)
            {
                _from = new Sourcing(mapData);
            }

            base.onPropertiesSet();
        }


        protected void createActions()
        {
            if (_actions == null)
            {
                _actions = new ActionCollection(Properties.New(Names.Actions));
            }
        }


        /// <summary>
        /// Makes sure the Actions collection exists even when there are no children.
        /// </summary>
        void IBuild.Prepare()
        {
            createActions();
        }
    }
}
