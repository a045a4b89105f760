/*
 * Describes one group as a property-backed record with fluent getters and setters for its ID,
 * name, label, member count, permissions flag, description, and override and editable flags. Every
 * value is stored in the base Properties collection under the keys in Names. Each setter returns
 * the item, so calls can be chained while a group list is built.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.system
{
    public class system_GroupItem : Propertied
    {
        public long Id()
        {
            // A missing Id reads as 0, because 0 is the default passed to LongOrDefault before
            // Value is taken.
            return Properties.LongOrDefault(Names.Id, 0).Value;
        }

        public system_GroupItem Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public system_GroupItem Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public system_GroupItem Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public long? MemberCount()
        {
            // Member count and HasPermissions both use null as their default, so an unset value
            // reads as null rather than 0 or false.
            return Properties.LongOrDefault(Names.MemberCount, null);
        }

        public system_GroupItem MemberCount(long? memberCount)
        {
            Properties.Long(Names.MemberCount, memberCount);
            return this;
        }

        public bool? HasPermissions()
        {
            return Properties.BoolOrDefault(Names.HasPermissions, null);
        }

        public system_GroupItem HasPermissions(bool? hasPermissions)
        {
            Properties.Bool(Names.HasPermissions, hasPermissions);
            return this;
        }

        public string Description()
        {
            return Properties.String(Names.Description);
        }

        public system_GroupItem Description(string description)
        {
            Properties.String(Names.Description, description);
            return this;
        }

        /// <summary>
        /// Unlike HasPermissions, a missing IsOverride reads as false, since false is the default
        /// passed; its setter takes a plain bool.
        /// </summary>
        public bool? IsOverride()
        {
            return Properties.BoolOrDefault(Names.IsOverride, false);
        }

        public system_GroupItem IsOverride(bool isOverride)
        {
            Properties.Bool(Names.IsOverride, isOverride);
            return this;
        }


        public bool? IsEditable()
        {
            return Properties.BoolOrDefault(Names.IsEditable, false);
        }

        public system_GroupItem IsEditable(bool isEditable)
        {
            Properties.Bool(Names.IsEditable, isEditable);
            return this;
        }

        /// <summary>
        /// New items are named "Item"; the other constructor wraps an existing property collection,
        /// as when group lists are loaded.
        /// </summary>
        public system_GroupItem() : base(Names.Item) { }

        public system_GroupItem(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string Id = "Id";
            public const string Item = "Item";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string MemberCount = "MemberCount";
            public const string HasPermissions = "HasPermissions";
            public const string Description = "Description";
            public const string IsOverride = "IsOverride";
            public const string IsEditable = "IsEditable";
        }
    }
}
