/*
 * Container settings for a hub, made of a container type, an icon and an AllowFlatFolder flag, all
 * stored in a property collection. Each setter returns the same container for chaining. The copy
 * constructor builds a new PropertyCollection from another container's properties, so the new
 * container holds its own collection object.
 */
using alnevan.galnelio.partition;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
    public class HubContainer : Propertied
    {
        #region constructors
        public HubContainer() : base( Names.HubContainer )
        {
        }

        public HubContainer( PropertyCollection properties ) : base( properties )
        {
        }

        /// <summary>
        /// container must not be null, because its Properties is read while the base constructor's
        /// argument is built.
        /// </summary>
        public HubContainer(HubContainer container) : base(new PropertyCollection(container.Properties))
        { }

        #endregion
        #region Type
        [Bindable( true )]
        public HubContainerType Type()
        {
            // Default is the fallback when no Type is stored.
            return Properties.EnumOrDefault<HubContainerType>( Names.Type, HubContainerType.Default );
        }

        public HubContainer Type( HubContainerType type )
        {
            Properties.Enum<HubContainerType>( Names.Type, type );
            return this;
        }
        #endregion
        #region AllowFlatFolder
        [Bindable( true )]
        public bool AllowFlatFolder()
        {
            // Comparing the nullable result with true turns anything other than a stored true into
            // false.
            return Properties.BoolOrDefault( Names.AllowFlatFolder, false ) == true;
        }

        public HubContainer AllowFlatFolder( bool allowFlatFolder )
        {
            Properties.Bool( Names.AllowFlatFolder, allowFlatFolder );
            return this;
        }
        #endregion

        #region Icon
        [Bindable(true)]
        public PartitionItemIcon Icon()
        {
            // Default is the fallback when no Icon is stored.
            return Properties.EnumOrDefault<PartitionItemIcon>(Names.Icon, PartitionItemIcon.Default);
        }

        public HubContainer Icon( PartitionItemIcon icon ) {
            Properties.Enum<PartitionItemIcon>(Names.Icon, icon);
            return this;
        }
        #endregion
        #region Names

        private static class Names
        {
            public const string HubContainer = "HubContainer";
            public const string Type = "Type";
            public const string Icon = "Icon";
            public const string AllowFlatFolder = "AllowFlatFolder";

        }
        #endregion
    }
}
