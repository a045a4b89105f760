/*
 * Describes an item action made of a mode, a path string and two optional Sourcing blocks named
 * From and To. The mode and path live only in the inherited Properties collection. From and To are
 * also cached as Sourcing objects in fields. Each setter writes the nested collection and the
 * field together, and onPropertiesSet rebuilds the fields from the stored nested collections. The
 * getters read only the fields, so they match Properties only through those two paths.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class ItemAction : Action
    {
        internal class Names
        {
            public const string Item              = "Item";
            public const string From              = "From";
            public const string Mode              = "Mode";
            public const string Path              = "Path";
            public const string To                = "To";
            public const string Store             = "Store";
        }

        /// <summary>
        /// Cached wrappers returned by From() and To(); they stay null until a setter or
        /// onPropertiesSet assigns them.
        /// </summary>
        private Sourcing? _from;
        private Sourcing? _to;

        [Bindable(true)]
        public Sourcing? From()
        {
            return _from;
        }

        public ItemAction From(Sourcing? mapData)
        {
            Properties.Properties(Names.From, mapData?.Properties);
            _from = mapData;

            return this;
        }

        [Bindable(true)]
        public Sourcing? To()
        {
            return _to;
        }

        public ItemAction To(Sourcing? mapData)
        {
            Properties.Properties(Names.To, mapData?.Properties);
            _to = mapData;

            return this;
        }

        [Bindable(true)]
        public ItemActionMode Mode()
        {
            // When no Mode is stored, the result is ItemActionMode.Add.
            return Properties.EnumOrDefault(Names.Mode, ItemActionMode.Add);
        }

        public ItemAction Mode(ItemActionMode mode)
        {
            Properties.Enum(Names.Mode, mode);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string? Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemAction Path(string? path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public ItemAction() : base(Names.Item)
        {

        }

        public ItemAction(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// When a From or To collection is absent, the matching field keeps its current value and
        /// is not reset to null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var mapData = Properties.Properties(Names.From);
            if (mapData != null)
            {
                _from = new Sourcing(mapData);
            }

            var to = Properties.Properties(Names.To);
            if (to != null)
            {
                _to = new Sourcing(to);
            }
        }
    }
}
