/*
 * Holds the xml names for a defaulting request and its response. The first group covers the
 * request, with the parent entity, the context entity set and the requested paths. The second
 * covers the reply, with defaulted entities and suggested auto numbers.
 */
namespace alnevan.galnelio.entity.loader
{
    #region EntityDefaultContextXml

    /// <summary>
    /// Xml shema definitions used by New Data serialization and deserialization
    /// </summary>
    public static class EntityDefaultContextXml
    {
        //EntityDefaultContext
        public const string ParentEntity = "ParentEntity";
        public const string ContextEntitySet = "ContextEntitySet";
        public const string RequestedPaths = "RequestedPaths";
        /// <summary>
        /// Path names a single entry and RequestedPaths its container.
        /// </summary>
        public const string Path = "Path";
        //EntityDefaultContextResponse
        public const string DefaultedEntities = "DefaultedEntities";
        public const string DefaultedEntity = "DefaultedEntity";
        public const string EntityDefaultContext = "EntityDefaultContext";
        public const string EntityDefaultContexts = "EntityDefaultContexts";
        public const string SuggestedAutoNumbers = "SuggestedAutoNumbers";
        public const string SuggestedAutoNumber = "SuggestedAutoNumber";
        public const string EntityDefPath = "EntityDefPath";
        public const string Suggestions = "Suggestions";
        public const string Suggestion = "Suggestion";
        public const string ClientId = "ClientId";
        public const string AttributeAlias = "AttributeAlias";
        /// <summary>
        /// Number has the same value as EntityTransformXml.Number, so the string alone does not
        /// tell the two apart.
        /// </summary>
        public const string Number = "Number";
    }

    #endregion EntityDefaultContextXml
}
