/*
 * LogEventEvent is a hub event, with the event name "LogEvent", that carries a logged event name
 * and an array of EntityData in its property store. Its accessors read and write the store
 * directly and keep no cached state. The setters return the same instance so that calls can be
 * chained, and Entry is redeclared for the same purpose.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.logevent
{
    public class LogEventEvent : HubEvent<LogEventEvent>
    {
        public override string EventName { get { return "LogEvent"; } }
        public override String GetEventLabel()
        {
            // The hub path is omitted when it is null. Event() being null still formats as an
            // empty string, because ToString on a null string reference would throw but here the
            // concatenation uses the returned value directly and treats null as empty.
            return this.HubPath()?.ToString() + "-" + this.Event();
        }
        private static class Names
        {
            public const string LogEventEvent = "LogEventEvent";

            public const string Event = "Event";
            public const string EntityDatas = "EntityDatas";
            public const string EntityDataPack = "EntityDataPack";
        }

        public string Event()
        {
            return Properties.String(Names.Event);
        }

        public LogEventEvent Event(string eventName)
        {
            Properties.String(Names.Event, eventName);

            return this;
        }

        /// <summary>
        /// Reads the array under two keys, the list key and the pack key. Whatever the store
        /// returns is passed through, so the result is null when nothing has been stored.
        /// </summary>
        public EntityData[] EntityDatas()
        {
            EntityData[] entityDatas = Properties.EntityDatas(Names.EntityDatas,
                                                              Names.EntityDataPack);
            if (entityDatas != null)
            {
                return entityDatas;
            }
            return null;

        }

        public LogEventEvent EntityDatas(EntityData[] entityDatas)
        {
            // Writes with the same two keys that the getter reads, so both must change together.
            Properties.EntityDatas(Names.EntityDatas,
                                                Names.EntityDataPack,
                                                entityDatas);
            return this;
        }

        /// <summary>
        /// The new modifier hides the base Entry only to return LogEventEvent for chaining. A call
        /// made through a base-typed reference runs the base method instead.
        /// </summary>
        public new LogEventEvent Entry(Entry entry)
        {
            base.Entry(entry);

            return this;
        }

        public LogEventEvent() : base(Names.LogEventEvent) { }
        public LogEventEvent(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// No extra work is needed here, because every accessor reads the properties directly.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

    }
}
