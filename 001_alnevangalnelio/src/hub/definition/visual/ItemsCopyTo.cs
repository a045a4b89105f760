/*
 * Describes a copy-to action for an items view as a property collection named "CopyTo", whose only
 * setting is an enabled flag with a chainable setter.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsCopyTo : Propertied
    {
        [Bindable(true)]
        public bool Enabled()
        {
            // Yields false when no Enabled value is stored.
            return Properties.BoolOrDefault(Names.Enabled, false).Value;
        }

        public ItemsCopyTo Enabled(bool enabled)
        {
            Properties.Bool(Names.Enabled, enabled);

            return this;
        }

        public ItemsCopyTo()
            : base(Names.ItemsCopyTo)
        { 
        }

        public ItemsCopyTo(PropertyCollection properties)
            : base(properties)
        { 
        }

        static class Names
        {
            public const string ItemsCopyTo = "CopyTo";
            public const string Enabled = "Enabled";
        }
    }
}
