/*
 * One attribute entry of a multi-attribute actor: a path and a condition. The condition lives in a
 * ConditionCollection cached in a field beside the Condition child, and onPropertiesSet restores
 * it. The accessors treat that collection as a single slot. Create is the factory used by
 * MultiAttributeActorAttributeCollection.
 */
namespace alnevan.galnelio.hub.definition.actors
{
    using System.ComponentModel;
    using System.Linq;
    using condition;
    using property;
    using resourcebuilder.attribute;

    [Bindable(true)]
    public class MultiAttributeActorAttribute : Propertied
    {
        private alnevan.galnelio.hub.condition.ConditionCollection _condition;

        public static class Names
        {
            public const string Attribute = "Attribute";
            public const string Condition = "Condition";
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String("Path");
        }

        public MultiAttributeActorAttribute Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [Bindable(true)]
        public Condition Condition()
        {
            var c = _condition;
            // Returns the first condition, or null when no collection exists or it is empty.
            return c == null ? null : c.FirstOrDefault();
        }

        public MultiAttributeActorAttribute Condition(Condition condition)
        {
            // Clearing first makes this a replace. Setting null empties the slot but keeps the
            // child collection, and a non-null value becomes its only entry.
            _condition?.Clear();

            if (condition != null)
            {
                if (_condition == null)
                {
                    _condition = new ConditionCollection(Properties.New(Names.Condition));
                }

                _condition.Add(condition);
            }
            return this;
        }


        public MultiAttributeActorAttribute() : base(Names.Attribute)
        {
        }

        public MultiAttributeActorAttribute(PropertyCollection properties) : base(properties)
        {
        }

        public static MultiAttributeActorAttribute Create(PropertyCollection properties)
        {
            return new MultiAttributeActorAttribute(properties);
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var c = Properties.Properties(Names.Condition);
            if (c != null)
            {
                _condition = new ConditionCollection(c);
            }
        }
    }
}
