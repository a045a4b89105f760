/*
 * Merge settings holding only a mode, stored under Mode in a node named MergeData; the mode reads
 * as MergeMode.Default when unset.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
    [Bindable(true)]
    public class Merge : Propertied
    {
        [Bindable(true)]
        public MergeMode Mode() => Properties.EnumOrDefault<MergeMode>(Names.Mode, MergeMode.Default);

        public Merge Mode(MergeMode mode)
        {
            Properties.Enum(Names.Mode, mode);
            return this;
        }

        public Merge() : base(Names.MergeData)
        {
        }

        public Merge(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Only defers to the base, because this node has no child nodes to rebuild after loading.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
        static class Names
        {
            public const string MergeData = "MergeData";
            public const string Mode = "Mode";
        }
    }
}
