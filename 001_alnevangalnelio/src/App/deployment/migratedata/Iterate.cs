/*
 * Holds an Iterate migration action: an entity definition name, a hub path, a data explicits
 * string, an optional skip count, one optional condition, and an ordered list of nested actions
 * under Each. IterateAction.Create rebuilds those nested items as projection or data actions. Each
 * and Condition are cached collections backed by child property collections and filled by
 * onPropertiesSet on load, and IBuild.Prepare creates an empty Each before building.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class Iterate : Action, IBuild
    {
        #region Construction/Destruction
        internal static class Names
        {
            public const string Iterate = "Iterate";
            public const string Each = "Each";
            public const string EntityDefName = "EntityDefName";
            public const string HubPath = "HubPath";
            public const string Condition = "Condition";
            public const string DataExplicits = "DataExplicits";
        }
        public Iterate() :
            base(Names.Iterate)
        {
        }

        public Iterate(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion
        #region Members
        /// <summary>
        /// Null until an Each child is loaded or Prepare runs.
        /// </summary>
        private IterateActionCollection _each;
        private ConditionCollection _conditions;
        #endregion

        #region Methods
        [Bindable(true)]
        public IOrdered<IterateAction> Each()
        {
            // Falls back to the shared empty ordered list when there is no Each child, so callers
            // need no null check.
            return _each ?? OrderedHelper<IterateAction>.Empty;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }
        public Iterate EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        [Bindable(true)]
        public string HubPath()
        {
            return Properties.String("HubPath");
        }
        public Iterate HubPath(string hubPath)
        {
            Properties.String("HubPath", hubPath);
            return this;
        }

        /// <summary>
        /// DataExplicits is kept as a single string and is not parsed in this class.
        /// </summary>
        [Bindable(true)]
        public string DataExplicits()
        {
            return Properties.String("DataExplicits");
        }
        public Iterate DataExplicits(string dataExplicits)
        {
            Properties.String("DataExplicits", dataExplicits);
            return this;
        }

        public int? Skip()
        {
            // Null is passed as the fallback, so a stored zero stays distinct from an unset skip.
            return Properties.IntOrDefault("Skip", null);
        }
        public Iterate Skip(int? skip)
        {
            Properties.Int("Skip", skip);
            return this;
        }

        [Bindable(true)]
        public Condition Condition()
        {
            return _conditions == null ? null : _conditions.FirstOrDefault();
        }
        /// <summary>
        /// Same pattern as Clear.Condition: the Condition child is created on the first call even
        /// for null and emptied on later calls, so at most one condition is kept.
        /// </summary>
        public Iterate Condition(Condition condition)
        {
            if (_conditions == null)
            {
                _conditions = new ConditionCollection(Properties.New(nameof(Condition)));
            }
            else
            {
                _conditions.Clear();
            }
            if (condition != null)
            {
                _conditions.Add(condition);
            }
            return this;
        }
        #endregion

        #region <Propertied>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each and Condition load independently, and a missing child leaves its field
            // unchanged.
            PropertyCollection each = Properties.Properties("Each");
            if (each != null)
            {
                _each = new IterateActionCollection(each);
            }
            PropertyCollection where = Properties.Properties(nameof(Condition));
            if (where != null)
            {
                _conditions = new ConditionCollection(where);
            }
        }
        #endregion

        #region <IBuild>
        void IBuild.Prepare()
        {
            // Prepare fills only Each; Condition stays null until it is set or loaded.
            if (_each == null)
            {
                _each = new IterateActionCollection(Properties.New(nameof(Each)));
            }
        }
        #endregion
    }

    /// <summary>
    /// Base of the nested actions listed under Each; Create picks IterateActionProjection for its
    /// Names.Projection value or IterateActionData for its Names.Data value, and returns null for
    /// any other name.
    /// </summary>
    public abstract class IterateAction : Propertied
    {
        #region Construction/Destruction
        public IterateAction(string name) :
            base(name)
        {
        }
        public IterateAction(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Methods
        public static IterateAction Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case IterateActionProjection.Names.Projection:
                    return new IterateActionProjection(properties);
                case IterateActionData.Names.Data:
                    return new IterateActionData(properties);
                default:
                    return null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Item collection for Each, with IterateAction.Create as the factory; Iterate builds it from
    /// the Each child on load or from a new child in Prepare.
    /// </summary>
    public class IterateActionCollection: PropertiedCollection<IterateAction>
    {
        #region Construction/Destruction
        public IterateActionCollection(string name) :
            base(name, IterateAction.Create)
        {
        }
        public IterateActionCollection(PropertyCollection properties):
            base(properties, IterateAction.Create)
        {
        }
        #endregion
    }
}
