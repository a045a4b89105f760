/*
 * Migration action described by an entity definition name, From and To path strings and an Events
 * string, each stored under a literal key, with setters returning this for chaining. Its HubRecall
 * name is what Action.Create matches to rebuild it.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class HubRecall : Action
    {
        #region Construction/Destruction
        /// <summary>
        /// These keys equal the literals used by the accessors, so changing only one side would
        /// split reads from writes.
        /// </summary>
        internal static class Names
        {
            public const string HubRecall = "HubRecall";
            public const string EntityDefName = "EntityDefName";
            public const string From = "From";
            public const string To = "To";
            public const string Events = "Events";
        }
        public HubRecall() :
            base(Names.HubRecall)
        {
        }

        public HubRecall(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Methods
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }
        public HubRecall EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string From()
        {
            return Properties.String("From");
        }
        public HubRecall From(string from)
        {
            Properties.String("From", from);
            return this;
        }
        [Bindable(true)]
        [PathEditor]
        public string To()
        {
            return Properties.String("To");
        }
        public HubRecall To(string to)
        {
            Properties.String("To", to);
            return this;
        }

        [Bindable(true)]
        public string Events()
        {
            // Events is held as one string, and any format inside it is not interpreted here.
            return Properties.String("Events");
        }
        public HubRecall Events(string events)
        {
            Properties.String("Events", events);
            return this;
        }
        #endregion
    }
}
