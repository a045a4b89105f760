/*
 * Base types for persist behaviors. The non-generic class keeps a name, a persist phase and a
 * persist-when setting in the property collection. The generic subclass re-declares the Name and
 * PersistWhen setters with new, so they return the concrete type for chaining. PersistPhase is not
 * re-declared, so subclasses call it as a plain statement in their constructors.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.behavior
{
    public abstract class PersistBehavior : Propertied
    {
        protected class Names
        {
            public const string Persist = "Persist";
            public const string Name = "Name";
            public const string PersistWhen = nameof(PersistWhen);
            public const string PersistPhase = nameof(PersistPhase);
        }

        [Bindable(true)]
        public string Name() => Properties.String(Names.Name);
        public PersistBehavior Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(false)]
        public PersistPhase PersistPhase() => Properties.EnumOrDefault(Names.PersistPhase, alnevan.galnelio.hub.behavior.PersistPhase.PrePersist);
        public PersistBehavior PersistPhase(PersistPhase phase)
        {
            Properties.Enum(Names.PersistPhase, phase);
            return this;
        }
        [Bindable(true)]
        public PersistWhenType PersistWhen() => Properties.EnumOrDefault(Names.PersistWhen, PersistWhenType.Always);
        public PersistBehavior PersistWhen(PersistWhenType type)
        {
            Properties.Enum(Names.PersistWhen, type);
            return this;
        }

        protected PersistBehavior(string name) : base(name) { }
        protected PersistBehavior(PropertyCollection properties) : base(properties) { }
    }

    public abstract class PersistBehavior<T> : PersistBehavior where T : PersistBehavior
    {
        public new T Name(string name)
        {
            Properties.String(Names.Name, name);
            // The as cast yields null if the instance is not a T; when T is the deriving class
            // itself, the cast succeeds.
            return this as T;
        }

        public new T PersistWhen(PersistWhenType type)
        {
            Properties.Enum(Names.PersistWhen, type);
            return this as T;
        }

        public PersistBehavior(string name) : base(name) { }
        public PersistBehavior(PropertyCollection properties) : base(properties) { }
    }
}
