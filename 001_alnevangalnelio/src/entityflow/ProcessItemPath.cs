using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// One path used for matching items: a source expression, a match value, a match type, and a
    /// flag saying whether Path is read on the source side.
    /// </summary>
    public class ProcessItemPath : Propertied
    {
        #region Constructs

        /// <summary>
        /// Initializes a new instance of the <b>ProcessItemPath</b> class.
        /// </summary>
        /// <param name="name">name for this instance.</param>
        public ProcessItemPath(string name) : base(name)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <b>ProcessItemPath</b> class with property collection supplied.
        /// </summary>
        /// <param name="properties">properties to associate with the instance.</param>
        public ProcessItemPath(PropertyCollection properties) : base(properties)
        {

        }
        #endregion Constructs

        #region Names
        /// <summary>
        /// All Process Item Path Names
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// Tag for the Path expression property name
            /// </summary>
            public const string Path = "Path";
            /// <summary>
            /// Tag for the Match path qualification
            /// </summary>
            public const string MatchType = "MatchType";
            /// <summary>
            /// Tag for the Match value expression
            /// </summary>
            public const string Match = "Match";
            /// <summary>
            /// Tag for source match property name
            /// </summary>
            public const string SourceMatching = "SourceMatching";
        }
        #endregion

        #region Path
        /// <summary>
        /// Gets the expression to locate a value within the source component.
        /// </summary>
        /// <returns>An expression that can point to a single value within the source
        /// component.</returns>
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        /// <summary>
        /// Sets the source expression to locate a value within the source component.
        /// </summary>
        /// <param name="path">An expression that can point to a single value within the source
        /// component. E.g. "Item.ItemNumber"</param>
        /// <returns>This ProcessItemDirective instance for fluent setter</returns>
        public ProcessItemPath Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
        #endregion

        #region MatchType
        /// <summary>
        /// Gets the qualification of an Item Match Type.
        /// </summary>
        /// <returns>Match Type or Default type if not specified</returns>
        public ProcessItemMatchType MatchType()
        {
            // An unset MatchType gives ProcessItemMatchType.Default.
            return Properties.EnumOrDefault(Names.MatchType, ProcessItemMatchType.Default);
        }
        /// <summary>
        /// Sets the Match Type property.
        /// </summary>
        /// <param name="matchType">Matching qualification to set.</param>
        /// <returns>This <b>ProcessItemMatchingDirective</b> instance for fluent setter.</returns>
        public ProcessItemPath MatchType(ProcessItemMatchType matchType)
        {
            Properties.Enum(Names.MatchType, matchType);
            return this;
        }
        #endregion

        #region SourceMatching
        /// <summary>
        /// Represents an indication whether matching should use the source regardless of processing direction.  if
        /// true, the result of calling Path() is treated as a source expression, not a target path.
        /// </summary>
        public bool? SourceMatching()
        {
            // The return type is nullable, but a default of false is supplied, so an unset value
            // reads as false.
            return Properties.BoolOrDefault(Names.SourceMatching, false);
        }
        /// <summary>
        /// Sets the source matching property
        /// </summary>
        /// <param name="sourceMatching">If set , the result of calling Path() is treated as a source expression, not a target path.</param>
        /// <returns>This <b>ProcessItemMatchingDirective</b> instance for fluent setter.</returns>
        public ProcessItemPath SourceMatching(bool sourceMatching)
        {
            // Writes the flag that the getter reads back through BoolOrDefault.
            Properties.Bool(Names.SourceMatching, sourceMatching);
            return this;
        }
        #endregion
        #region Match
        /// <summary>
        /// Gets the matching value or expression to locate the source component to process.
        /// </summary>
        /// <returns>An expression that can point to a value within the source
        /// component which if matched with the source component means that it should be selected as matched.</returns>
        public string Match()
        {
            // The matched value or expression. A source component counts as matched when its value
            // equals this.
            return Properties.String(Names.Match);
        }

        /// <summary>
        /// Sets the matching value or expression to locate the source component to process.
        /// </summary>
        /// <param name="match">An expression that can point to a value within the source
        /// component which if matched with the source component means that it should be selected as matched.</param>
        /// <returns>This ProcessItemDirective instance for fluent setter</returns>
        public ProcessItemPath Match(string match)
        {
            Properties.String(Names.Match, match);
            return this;
        }
        #endregion
    }
}
