using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Provides control for item matching.
    /// </summary>
    [Bindable(true)]
    public class EntityFlowProcessItemsMatching : Propertied
    {
        #region Names

        /// <summary>
        /// All Process Item Matching Names
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// Tag for the Source Path expression property name
            /// </summary>
            public const string FromPath = "FromPath";
            /// <summary>
            /// Tag for the Target Path expression property name
            /// </summary>
            public const string ToPath = "ToPath";
            /// <summary>
            /// Tag for the Type property name
            /// </summary>
            public const string Type = "Type";
        }
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <b>ProcessItemMatchingDirective</b> class with supplied property collection.
        /// </summary>
        /// <param name="properties">properties to associate with the instance.</param>
        public EntityFlowProcessItemsMatching(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>ProcessItemMatchingDirective</b> class.
        /// </summary>
        /// <param name="name">Name used to create properties</param>
        public EntityFlowProcessItemsMatching(string name) : base(name)
        {
        }
        #endregion

        #region FromPath
        /// <summary>
        /// Gets the name path relative to the source document to provide a navigational aid for locating the source when processing an item.
        /// </summary>
        /// <returns>Dot annotated expression relative to the source document</returns>
        [Bindable(true)]
        [PathEditor]
        public string FromPath()
        {
            // This path is separate from the directive's own FromPath and only helps locate the
            // source item while matching.
            return Properties.String(Names.FromPath);
        }

        /// <summary>
        /// Sets the target path to supply a navigational aid for locating the source when processing an item.
        /// </summary>
        /// <param name="fromPath">Source path</param>
        /// <returns>This ProcessItemMatchingDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsMatching FromPath(string fromPath)
        {
            Properties.String(Names.FromPath, fromPath);
            return this;
        }
        #endregion

        #region ToPath
        /// <summary>
        /// Gets the expression of the target path to supply a navigational aid for locating the source when processing an item.
        /// </summary>
        /// <returns>An expression that can be used to identify the target path.  A dot
        /// notated expression can be used to navigate from the current path.  If empty relative to the current target.
        /// </returns>
        [Bindable(true)]
        [PathEditor]
        public string ToPath()
        {
            return Properties.String(Names.ToPath);
        }

        /// <summary>
        /// Sets the target path to supply a navigational aid for locating the source when processing an item. E.g. "Item.Part".
        /// </summary>
        /// <param name="toPath">Target Path</param>
        /// <returns>This ProcessItemMatchingDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsMatching ToPath(string toPath)
        {
            Properties.String(Names.ToPath, toPath);
            return this;
        }
        #endregion

        #region MatchType
        /// <summary>
        /// Gets the qualification of an Item Match Type.
        /// </summary>
        /// <returns>Match Type or Default type if not specified</returns>
        [Bindable(true)]
        public ProcessItemMatchType Type()
        {
            // An unset or missing Type gives ProcessItemMatchType.Default.
            return Properties.EnumOrDefault(Names.Type, ProcessItemMatchType.Default);
        }
        /// <summary>
        /// Sets the Match Type property.
        /// </summary>
        /// <param name="matchType">Matching qualification to set.</param>
        /// <returns>This <b>ProcessItemMatchingDirective</b> instance for fluent setter.</returns>
        public EntityFlowProcessItemsMatching Type(ProcessItemMatchType matchType)
        {
            // Stored under "Type", the same key the getter reads.
            Properties.Enum(Names.Type, matchType);
            return this;
        }
        #endregion
    }
}
