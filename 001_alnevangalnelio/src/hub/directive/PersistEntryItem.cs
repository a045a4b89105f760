/*
 * Single persisted-entity record holding an id, an instance id and an optional new-entity flag as
 * properties. Equality is based on the inherited Definition value.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class PersistEntryItem : Propertied
    {
        private static class Names
        {
            public const string PersistItem = "PersistItem";
            public const string Id = "Id";
            public const string InstanceId = "InstanceId";
            public const string IsNewEntity = "IsNewEntity";
        }

        public long Id() => Properties.Long(Names.Id);
        public PersistEntryItem Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public long InstanceId() => Properties.Long(Names.InstanceId);
        public PersistEntryItem InstanceId(long instanceId)
        {
            Properties.Long(Names.InstanceId, instanceId);
            return this;
        }

        /// <summary>
        /// An absent flag reads as false, so items built with the two-argument constructor count as
        /// existing entities.
        /// </summary>
        public bool IsNewEntity() => Properties.BoolOrDefault(Names.IsNewEntity) ?? false;
        public PersistEntryItem IsNewEntity(bool isNewEntity)
        {
            Properties.Bool(Names.IsNewEntity, isNewEntity);            
            return this;
        }

        public PersistEntryItem() : base(Names.PersistItem) { }
        public PersistEntryItem(long id, long instanceId) : base(Names.PersistItem)
        {
            Properties.Long(Names.Id, id);
            Properties.Long(Names.InstanceId, instanceId);
        }

        /// <summary>
        /// Runs the two-argument constructor first, then stores the flag.
        /// </summary>
        public PersistEntryItem(long id, long instanceId, bool isNewEntity) : this(id, instanceId)
        {
            Properties.Bool(Names.IsNewEntity, isNewEntity);
        }
        public PersistEntryItem(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Two items are equal when their Definition values compare equal with ==; for an argument
        /// that is not a PersistEntryItem, the right-hand side becomes null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            return Definition == (obj as PersistEntryItem)?.Definition;
        }

        /// <summary>
        /// Hashes the same Definition value that Equals compares, so equal items hash alike.
        /// </summary>
        public override int GetHashCode() => Definition.GetHashCode();
    }
}
