using alnevan.galnelio.hub.condition;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// A list variable that fold down an entire list of list elements
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class JoinVariable : Variable<JoinVariable>
    {
        /// <summary>
        /// Holds at most one condition, because setItemsCondition clears the collection before it
        /// adds.
        /// </summary>
        private ConditionCollection _itemsConditions;
        
        /// <summary>
        /// Holds the stored property keys; renaming one breaks definitions that are already stored.
        /// </summary>
        private static class Names
        {
            public const string Join = "Join";
            public const string Entities = "Entities";
            public const string Path = "Path";
            public const string Delimiter = "Delimiter";
            public const string ItemsCondition = "ItemsCondition";
            public const string Distinct = "Distinct";
            public const string EscapeOriginalDelimiter = "EscapeOriginalDelimiter";
        }

        /// <summary>
        /// This Variable's value context.
        /// </summary>
        [ExpressionEditor]
        [Bindable(true)]
        public string Entities() => Properties.String(Names.Entities);

        /// <summary>
        /// Overrides the value context path of this value variable.
        /// </summary>
        /// <param name="entities">New value context</param>
        /// <returns></returns>
        public JoinVariable Entities(string entities)
        {
            // The path of the list to join, which may be given as an expression.
            Properties.String(Names.Entities, entities);
            return this;
        }

        /// <summary>
        /// Gets the path within an entity where children entities should look to determine children when FindChildren is true
        /// </summary>
        [PathEditor]
        [Bindable(true)]
        public string Path() => Properties.String(Names.Path);

        /// <summary>
        /// Overrides the value context path of this value variable.
        /// </summary>
        /// <param name="path">New value context</param>
        /// <returns></returns>
        public JoinVariable Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Gets a seperator character to interleave between each element of the list.
        /// </summary>
        /// <returns>A string containing a single character</returns>
        [LabelEditor]
        [Bindable(true)]
        public string Delimiter() => Properties.String(Names.Delimiter);

        /// <summary>
        /// Overrides the string that should interleave each element when joining a list.
        /// </summary>
        /// <param name="delimiter">The delimiter to use.</param>
        /// <returns>this</returns>
        public JoinVariable Delimiter(string delimiter) {
            // Stored as a string, so the delimiter may be longer than one character despite the
            // summary.
            Properties.String(Names.Delimiter,delimiter);
            return this;
        }

        /// <summary>
        /// Sets a filter this join variable will use to copy the elements.
        /// </summary>
        /// <param name="condition">The condition that any elements that qualify, are copied in the join.</param>
        /// <returns>this</returns>
        public JoinVariable ItemsCondition(Condition condition)
        {
            setItemsCondition(condition);
            return this;
        }

        /// <summary>
        /// Gets an expressions object that filters the entities that should be joined.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public Condition ItemsCondition()
        {
            // Read into a local so the null check and the read see the same reference.
            ConditionCollection where = _itemsConditions;
            if (where == null)
                return null;

            // Ensure that we only return the first item.
            return where.FirstOrDefault();
        }

        /// <summary>
        /// Can be used to determine if the JoinVariable should reject duplicates.
        /// </summary>
        [Bindable(true)]
        public bool? Distinct() => Properties.BoolOrDefault(Names.Distinct);

        /// <summary>
        /// Overrides if any duplicates should be removed when the join takes place.
        /// </summary>
        /// <param name="distinct">True if duplicates should be removed.</param>
        /// <returns>this</returns>
        public JoinVariable Distinct(bool? distinct)
        {
            // Null removes the setting, so the getter returns null.
            Properties.Bool(Names.Distinct, distinct);
            return this;
        }

        /// <summary>
        /// Can be used to determine if the original delimiter value within an item string should be escaped
        /// </summary>
        [Bindable(true)]
        public bool EscapeOriginalDelimiter() => Properties.BoolOrDefault(Names.EscapeOriginalDelimiter, false).Value;

        /// <summary>
        /// Overrides if the original delimiter value within an item string should be escaped
        /// </summary>
        /// <param name="escapeOriginalDelimiter">True to escape the original delimiter value</param>
        /// <returns>this</returns>
        public JoinVariable EscapeOriginalDelimiter(bool escapeOriginalDelimiter)
        {
            // An unset value reads back as false, because the getter supplies false as the
            // default.
            Properties.Bool(Names.EscapeOriginalDelimiter, escapeOriginalDelimiter);
            return this;
        }

        /// <summary>
        /// Creates an instance of the Join Variable.
        /// </summary>
        public JoinVariable()
            : base("Join")
        { }

        /// <summary>
        /// Creates an instance of the Join Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public JoinVariable(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Overrides the description of which entities to join
        /// </summary>
        /// <param name="condition">the new condition description</param>
        public void setItemsCondition(Condition condition)
        {
            // The bag is created on first use and cleared in place after that, so it stays
            // attached to Properties.
            if (_itemsConditions == null)
            {
                _itemsConditions = new ConditionCollection(Properties.New(Names.ItemsCondition));
            }
            else
            {
                _itemsConditions.Clear();
            }

            // A null condition leaves an empty collection, so ItemsCondition() returns null.
            if (condition != null)
            {
                _itemsConditions.Add(condition);
            }
        }

        /// <summary>
        /// When no ItemsCondition bag is present, the previous collection is kept.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var props = Properties.Properties(Names.ItemsCondition);
            if (props != null)
                _itemsConditions = new ConditionCollection(props);
        }
    }
}
