/*
 * Base for feeds that read an entity: adds one optional condition, the entity definition name and
 * two include flags to the label and name kept by FeedDef. Scalar values live directly in the
 * property collection. The condition sits in a ConditionCollection under a "Condition" node, which
 * is created on the first non-null set or restored in onPropertiesSet.
 */
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.feed
{
    public abstract class EntityFeedDef : FeedDef, IEntityDef
    {
        /// <summary>
        /// Holds at most one condition; null until one is set or loaded, in which case Condition()
        /// returns null.
        /// </summary>
        private ConditionCollection _conditions;

        [Bindable(true)]
        public Condition Condition()
        {
            if (_conditions == null)
            {
                return null;
            }

            return _conditions.FirstOrDefault();
        }

        /// <summary>
        /// Replaces rather than adds: any existing condition is cleared first, so passing null
        /// leaves an empty collection (or none) and Condition() then returns null. Example:
        /// Condition(a) followed by Condition(b) keeps only b.
        /// </summary>
        public EntityFeedDef Condition(Condition condition)
        {
            if (_conditions != null)
            {
                _conditions.Clear();
            }

            if (condition != null)
            {
                if (_conditions == null)
                {
                    _conditions = new ConditionCollection(Properties.New(Names.Condition));
                }

                _conditions.Add(condition);
            }

            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public EntityFeedDef EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        [Bindable(true)]
        public bool IncludePartitionChildren()
        {
            // Passes false as the default, so a flag that was never stored reads as false;
            // IncludeProcessors works the same way.
            return Properties.BoolOrDefault(Names.IncludePartitionChildren, false).Value;
        }

        public EntityFeedDef IncludePartitionChildren(bool includePartitionChildren)
        {
            Properties.Bool(Names.IncludePartitionChildren, includePartitionChildren);
            return this;
        }

        [Bindable(true)]
        public bool IncludeProcessors()
        {
            return Properties.BoolOrDefault(Names.IncludeProcessors, false).Value;
        }

        public EntityFeedDef IncludeProcessors(bool includeProcessors)
        {
            Properties.Bool(Names.IncludeProcessors, includeProcessors);
            return this;
        }

        #region Construction
        protected EntityFeedDef(string name)
            : base(name)
        { }

        protected EntityFeedDef(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Only a stored Condition node restores the collection; without one the field stays
            // null.
            var _conditionProperties = Properties.Properties(Names.Condition);
            if (_conditionProperties != null)
            {
                _conditions = new ConditionCollection(_conditionProperties);
            }
        }

        private static class Names
        {
            public const string Condition = nameof(Condition);
            public const string EntityDef = nameof(EntityDef);
            public const string IncludePartitionChildren = nameof(IncludePartitionChildren);
            public const string IncludeProcessors = nameof(IncludeProcessors);
        }
    }
}
