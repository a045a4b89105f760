/*
 * Next-step directive entry carrying a step event, an entity instance and its id, an action name
 * and one entity data record. The step event is held both as a nested collection and as a cached
 * wrapper that onPropertiesSet rebuilds. The entity record is stored through
 * Properties.EntityDatas under a strings key and a pack key as a one-element array.
 */
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class NextStepEntry : EntryOf<NextStepEntry>
    {
        private static class Names
        {
            public const string NextStep = "NextStep";
            public const string StepEvent = "StepEvent";
            public const string EntityId = "EntityId";
            public const string EntityInstance = "EntityInstance";
            public const string EntityInstanceId = "EntityInstanceId";
            public const string EntityDataStrings = "EntityDataStrings";
            public const string EntityDataPack = "EntityDataPack";
        }

        /// <summary>
        /// Cached wrapper for the stored step event; the setter assigns it before writing the
        /// collection, and it stays null when neither set nor stored.
        /// </summary>
        private StepEvent _stepEvent;
        public alnevan.galnelio.hub.step.StepEvent StepEvent() => _stepEvent;
        public NextStepEntry StepEvent(StepEvent stepEvent)
        {
            _stepEvent = stepEvent;
            Properties.Properties("StepEvent", stepEvent?.Properties);
            return this;
        }

        /// <summary>
        /// Both instance getters fall back to 0 when their key is absent.
        /// </summary>
        public long EntityInstance() => Properties.LongOrDefault("EntityInstance") ?? 0;
        public NextStepEntry EntityInstance(long entityInstance)
        {
            Properties.Long("EntityInstance", entityInstance);
            return this;
        }

        public long EntityInstanceId() => Properties.LongOrDefault("EntityInstanceId") ?? 0;
        public NextStepEntry EntityInstanceId(long entityInstanceId)
        {
            Properties.Long("EntityInstanceId", entityInstanceId);
            return this;
        }

        public string Action() => Properties.String("Action");
        public NextStepEntry Action(string action)
        {
            Properties.String("Action", action);
            return this;
        }

        /// <summary>
        /// Single EntityData that is sent in the NextStepEntry
        /// </summary>
        public EntityData EntityData()
        {
            // Reads back the array the setter saved, using the same two keys; a null result means
            // no record was stored.
            var datas = Properties.EntityDatas(Names.EntityDataStrings, Names.EntityDataPack);
            if (datas is not null)
            {
                // Returns only the first record, matching the one-element array the setter writes;
                // an empty array gives null.
                return datas.FirstOrDefault();
            }

            return null;
        }

        public NextStepEntry EntityData(EntityData entityData)
        {
            // Wraps the single record in a one-element array before storing, so the getter's
            // FirstOrDefault reads it back.
            Properties.EntityDatas(Names.EntityDataStrings, Names.EntityDataPack, new[] { entityData });
            return this;
        }

        public NextStepEntry() : base(Names.NextStep) { }

        public NextStepEntry(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Uses the same "StepEvent" key as the setter, so a loaded entry returns a wrapper
            // over the stored event.
            var stepEventProperties = Properties.Properties(Names.StepEvent);
            if (stepEventProperties != null)
            {
                _stepEvent = new alnevan.galnelio.hub.step.StepEvent(stepEventProperties);
            }
        }
    }
}
