/*
 * Models an items-event directive as string settings (Name, Path, Entities, Event) in the base
 * Properties store, plus one optional Where condition. Each setter writes one key and returns the
 * instance for chaining. The condition lives in a ConditionCollection over a nested property
 * collection, and both the Where setter and onPropertiesSet assign the same _where field.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ItemsEventDirective
        : Directive
    {
        [Bindable(true)]
        public string Name()
        {
            return (Properties.String(Names.Name));
        }

        public ItemsEventDirective Name(string name)
        {
            Properties.String(Names.Name, name);
            return (this);
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return (Properties.String(Names.Path));
        }

        public ItemsEventDirective Path(string path)
        {
            Properties.String(Names.Path, path);
            return (this);
        }

        [Bindable(true)]
        [PathEditor]
        public string Entities()
        {
            return (Properties.String(Names.Entities));
        }

        public ItemsEventDirective Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return(this);
        }

        [Bindable(true)]
        public string Event()
        {
            return (Properties.String(Names.Event));
        }

        public ItemsEventDirective Event(string eventName)
        {
            Properties.String(Names.Event, eventName);
            return (this);
        }

        /// <summary>
        /// Yields null both when no collection exists and when it exists but is empty, because
        /// FirstOrDefault returns null on an empty sequence.
        /// </summary>
        [Bindable(true)]
        public Condition Where()
        {
            var conditions = _where;
            if (conditions == null)
                return null;

            return conditions.FirstOrDefault();
        }

        /// <summary>
        /// Holds at most one condition because any earlier entry is cleared first. Passing null
        /// empties an existing collection but keeps it; on a fresh directive it creates nothing, so
        /// no Where key is added until a real condition is given.
        /// </summary>
        public ItemsEventDirective Where(Condition visibleWhen)
        {
            _where?.Clear();

            if (visibleWhen != null)
            {
                if (_where == null)
                    _where = new ConditionCollection(Properties.New(Names.Where));

                _where.Add(visibleWhen);
            }
            return this;
        }

        protected ConditionCollection _where;

        public ItemsEventDirective()
            : base(Names.ItemsEvent)
        {
        }

        public ItemsEventDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Rebinds _where to a stored Where sub-collection so a directive built from existing
        /// properties exposes its saved condition. If none is stored, _where is left untouched.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection conditions = Properties.Properties(Names.Where);
            if (conditions != null)
                _where = new ConditionCollection(conditions);
        }

        private static class Names
        {
            public const string ItemsEvent = "ItemsEvent";
            public const string Name = "Name";
            public const string Path = "Path";
            public const string Event = "Event";
            public const string Where = "Where";
            public const string Entities = "Entities";
        }
    }
}
