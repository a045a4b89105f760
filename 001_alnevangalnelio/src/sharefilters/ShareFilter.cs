/*
 * A share filter kept as properties: an entity definition name, a condition and a list of
 * restrictions. Scalar values live directly in Properties. The condition and restriction lists are
 * wrapped by collection objects, which are created lazily on first use or rebuilt in
 * onPropertiesSet when loaded properties contain them. Setters return this for chaining, and
 * IBuild.Prepare makes sure the restriction collection exists before a build.
 */
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.sharefilters
{
    [Bindable(true)]
    public class ShareFilter : Propertied, IBuild
    {
        /// <summary> Used for storing the restriction references in memory </summary>
        private RestrictionCollection   _restrictions;

        /// <summary> Used for storing the condition references in memory </summary>
        private ConditionCollection     _conditions;

        #region Constructors
        public ShareFilter() : base(Names.ShareFilter) { }

        public ShareFilter(PropertyCollection properties) : base(properties) { }

        #endregion

        #region EntityDef

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public ShareFilter EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }
        #endregion

        #region Condition

        [Bindable(true)]
        public Condition Condition()
        {
            ConditionCollection conditions = _conditions;

            // Only the first condition is returned, or null when none has been set or loaded.
            if (conditions == null)
            {
                return null;
            }

            return conditions.FirstOrDefault();
        }

        public ShareFilter Condition(Condition condition)
        {
            // Setting replaces rather than appends: existing conditions are cleared first. Passing
            // null leaves an empty collection, after which the getter returns null.
            _conditions?.Clear();

            if (condition != null)
            {
                if (_conditions == null)
                {
                    // The Condition property node is created only when a non-null condition
                    // arrives.
                    _conditions = new ConditionCollection(Properties.New(Names.Condition));
                }

                _conditions.Add(condition);
            }
            
            return this;
        }
        #endregion

        #region Restrictions

        public ShareFilter Restriction(Restriction restriction)
        {
            // Creates the collection on first use, so adding a restriction never meets a null
            // field.
            createRestrictions();
            _restrictions.Add(restriction);
            return this;
        }

        private void createRestrictions()
        {
            if (_restrictions == null)
            {
                _restrictions = new RestrictionCollection(Properties.New(Names.Restrictions));
            }
        }

        public ShareFilter RemoveRestriction(Restriction restriction)
        {
            // Does nothing when no restriction has ever been added or loaded.
            _restrictions?.Remove(restriction);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Restriction> Restrictions()
        {
            IOrdered<Restriction> restrictions = _restrictions;
            // An empty ordered list is returned when none exist, so callers need no null check.
            return restrictions ?? OrderedHelper<Restriction>.Empty;
        }

        #endregion

        #region Private functions

        protected override void onPropertiesSet()
        {
            // Rebuilds the wrappers from the loaded Restrictions and Condition nodes. A missing
            // node leaves its field as it was.
            base.onPropertiesSet();

            PropertyCollection restrictions = Properties.Properties(Names.Restrictions);
            if (restrictions != null)
            {
                _restrictions = new RestrictionCollection(restrictions);
            }

            PropertyCollection conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
            {
                _conditions = new ConditionCollection(conditions);
            }
        }

        #endregion

        #region IBuild members

        /// <summary>
        ///  Prepares object property values before building respective ResourceType object.
        /// </summary>
        void IBuild.Prepare()
        {
            // Creating the collection here means a filter with no restrictions still has its
            // restriction collection, made through Properties.New, when it is built.
            createRestrictions();
        }

        #endregion

        static class Names
        {
            public const string ShareFilter = "ShareFilter";
            public const string EntityDef = "EntityDef";
            public const string Restrictions = "Restrictions";
            public const string Condition = "Condition";
        }
    }
}
