/*
 * Base types for send behaviors, keeping only a name under the "Name" key. The generic subclass
 * hides the Name setter with one that returns the concrete type, so chains keep that type. Both
 * setters write the same key, so either one gives the same stored result.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.behavior
{
    public class SendBehavior : Propertied
    {
        protected class Names
        {
            public const string Send = "Send";
        }

        public string Name() => Properties.String("Name");
        public SendBehavior Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        protected SendBehavior(string name) : base(name) { }
        protected SendBehavior(PropertyCollection properties) : base(properties) { }
    }

    public abstract class SendBehavior<T> : SendBehavior where T : SendBehavior
    {
        public new T Name(string name)
        {
            Properties.String("Name", name);
            return this as T;
        }

        public SendBehavior(string name) : base(name) { }
        public SendBehavior(PropertyCollection properties) : base(properties) { }
    }
}
