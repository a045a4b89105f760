/*
 * Converts an EntityDefaultContext to and from XML as five optional sections: suggested auto
 * numbers grouped by entity definition path and client id, a parent entity, a context entity set,
 * requested paths and defaulted entities. Reading adds into the context's existing collections. It
 * sets the two object properties only when both the wrapper element and its inner element exist.
 * Writing emits a section only when its data is non-null and, for collections, non-empty. The
 * SessionInstance given to the constructor goes to the base class and to the EntityLoader and
 * EntitySetLoader that handle the nested entity and entity set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class EntityDefaultContextLoader: LoaderBase<EntityDefaultContext>
    {
        public EntityDefaultContextLoader(SessionInstance session): base(EntityDefaultContextLoader.Xml.EntityDefaultContext, EntityDefaultContextLoader.Xml.EntityDefaultContexts, session)
        {
            
        }
        /// <summary>
        /// Adds into SuggestedAutoNumbers.Paths, RequestedPaths and DefaultedEntities without null
        /// checks. It therefore relies on the context passed in already holding those collections,
        /// whereas createXml tests them for null.
        /// </summary>
        protected override void createFromXml(XElement entityDefaultContextXml, EntityDefaultContext entityDefaultContext)
        {
            // Suggested Auto Numbers
            XElement suggestedAutoNumbersList = entityDefaultContextXml.Element(EntityDefaultContextLoader.Xml.SuggestedAutoNumbers);
            if (suggestedAutoNumbersList != null)
            {
                foreach (XElement suggestedAutoNumberXml in suggestedAutoNumbersList.Elements(EntityDefaultContextLoader.Xml.SuggestedAutoNumber))
                {
                    string entityDefPath = suggestedAutoNumberXml.GetString(EntityDefaultContextLoader.Xml.EntityDefPath);
                    XElement suggestionsXml = suggestedAutoNumberXml.Element(EntityDefaultContextLoader.Xml.Suggestions);

                    // A SuggestedAutoNumber with no Suggestions child still adds its path, mapped
                    // to an empty SuggestedAutoNumberPath.
                    SuggestedAutoNumberPath suggestedAutoNumberPath = new SuggestedAutoNumberPath();
                    if (suggestionsXml != null)
                    {
                        foreach (XElement suggestionXml in suggestionsXml.Elements(EntityDefaultContextLoader.Xml.Suggestion))
                        {
                            string clientId = suggestionXml.GetString(EntityDefaultContextLoader.Xml.ClientId);
                            string number = suggestionXml.GetString(EntityDefaultContextLoader.Xml.Number);

                            // Each Suggestion maps its ClientId to its Number. Both are kept as
                            // strings, and nothing is parsed here.
                            suggestedAutoNumberPath.Suggested.Add(clientId, number);
                        }
                    }
                    entityDefaultContext.SuggestedAutoNumbers.Paths.Add(entityDefPath, suggestedAutoNumberPath);
                }
            }

            //Parent Entity
            XElement parentEntityXml = entityDefaultContextXml.Element(EntityDefaultContextLoader.Xml.ParentEntity);
            if (parentEntityXml != null)
            {
                // The EntityLoader is created as soon as ParentEntity exists. ParentEntity is
                // still left unset when the wrapper has no inner Entity element; ContextEntitySet
                // below works the same way.
                EntityLoader entityLoader = new EntityLoader(this.Session);
                XElement entityXml = parentEntityXml.Element(EntityDefaultContextLoader.Xml.Entity);
                if (entityXml != null)
                {
                    entityDefaultContext.ParentEntity = entityLoader.CreateFromXml(entityXml);
                }
            }

            //Context EntitySet
            XElement contextEntitySetXml = entityDefaultContextXml.Element(EntityDefaultContextLoader.Xml.ContextEntitySet);
            if (contextEntitySetXml != null)
            {
                EntitySetLoader entitySetLoader = new EntitySetLoader(this.Session);
                XElement entitySetXml = contextEntitySetXml.Element(EntityDefaultContextLoader.Xml.EntitySet);
                if (entitySetXml != null)
                {
                    entityDefaultContext.ContextEntitySet = entitySetLoader.CreateFromXml(entitySetXml);
                }
            }

            //Requested Paths
            XElement requestedPaths = entityDefaultContextXml.Element(EntityDefaultContextLoader.Xml.RequestedPaths);
            if (requestedPaths != null)
            {
                foreach (XElement path in requestedPaths.Elements(EntityDefaultContextLoader.Xml.Path))
                {
                    // Each Path contributes its text content, so an empty Path element adds an
                    // empty string.
                    entityDefaultContext.RequestedPaths.Add(path.Value);
                }
            }

            //Defaulted Entities
            XElement defaultedEntitiesXml = entityDefaultContextXml.Element(EntityDefaultContextLoader.Xml.DefaultedEntities);
            if (defaultedEntitiesXml != null)
            {
                foreach (XElement entityXml in defaultedEntitiesXml.Elements(EntityDefaultContextLoader.Xml.DefaultedEntity))
                {
                    // Each DefaultedEntity element becomes one DefaultedEntity object carrying its
                    // ClientId and AttributeAlias strings, appended in document order.
                    string clientId = entityXml.GetString(Xml.ClientId);
                    string attributeAlias = entityXml.GetString(Xml.AttributeAlias);
                    DefaultedEntity defaultedEntity = new DefaultedEntity { AttributeAlias = attributeAlias, ClientId = clientId };
                    entityDefaultContext.DefaultedEntities.Add(defaultedEntity);
                }
            }
        }

        /// <summary>
        /// Writes the sections in the same order createFromXml reads them, each only when it holds
        /// data.
        /// </summary>
        protected override void createXml(EntityDefaultContext entityDefaultContext, XElement entityDefaultContextXml)
        {
            if (entityDefaultContext.SuggestedAutoNumbers != null &&
                entityDefaultContext.SuggestedAutoNumbers.Paths.Any())
            {
                XElement suggestedAutoNumbersListXml = new XElement(EntityDefaultContextLoader.Xml.SuggestedAutoNumbers);
                foreach (KeyValuePair<string, SuggestedAutoNumberPath> suggestedAutoNumberPath in entityDefaultContext.SuggestedAutoNumbers.Paths)
                {
                    XElement suggestedAutoNumberPathXml = new XElement(EntityDefaultContextLoader.Xml.SuggestedAutoNumber);
                    suggestedAutoNumberPathXml.SetValue(EntityDefaultContextLoader.Xml.EntityDefPath, suggestedAutoNumberPath.Key);

                    // Suggestions is appended even when a path has no suggestions. The reader
                    // turns this back into a path with an empty SuggestedAutoNumberPath, so the
                    // round trip matches.
                    XElement suggestionsListXml = new XElement(EntityDefaultContextLoader.Xml.Suggestions);
                    foreach (KeyValuePair<string, string> suggestion in suggestedAutoNumberPath.Value.Suggested)
                    {
                        XElement suggestionXml = new XElement(EntityDefaultContextLoader.Xml.Suggestion);
                        suggestionXml.SetValue(Xml.ClientId, suggestion.Key);
                        suggestionXml.SetValue(EntityDefaultContextLoader.Xml.Number, suggestion.Value);

                        suggestionsListXml.Add(suggestionXml);
                    }

                    suggestedAutoNumberPathXml.Add(suggestionsListXml);
                    suggestedAutoNumbersListXml.Add(suggestedAutoNumberPathXml);
                }

                entityDefaultContextXml.Add(suggestedAutoNumbersListXml);
            }

            if (entityDefaultContext.ParentEntity != null)
            {
                XElement parentEntityXml = new XElement(EntityDefaultContextLoader.Xml.ParentEntity);
                // The entity is written through its own loader with this loader's Session. It is
                // then wrapped in ParentEntity because the reader looks for it only inside that
                // wrapper; ContextEntitySet is handled the same way.
                XElement entityXml = new EntityLoader(Session).CreateXml(entityDefaultContext.ParentEntity);
                parentEntityXml.Add(entityXml);
                entityDefaultContextXml.Add(parentEntityXml);
            }

            if (entityDefaultContext.ContextEntitySet != null)
            {
                XElement contextEntitySetXml = new XElement(EntityDefaultContextLoader.Xml.ContextEntitySet);
                XElement entitySetXml = new EntitySetLoader(Session).CreateXml(entityDefaultContext.ContextEntitySet);
                contextEntitySetXml.Add(entitySetXml);
                entityDefaultContextXml.Add(contextEntitySetXml);
            }

            if (entityDefaultContext.RequestedPaths != null && entityDefaultContext.RequestedPaths.Any())
            {
                XElement requestedPathsListXml = new XElement(EntityDefaultContextLoader.Xml.RequestedPaths);
                foreach (string path in entityDefaultContext.RequestedPaths)
                {
                    XElement pathXml = new XElement(EntityDefaultContextLoader.Xml.Path);
                    // The path string becomes the element's text, which createFromXml takes back
                    // through Value.
                    pathXml.SetValue(path);
                    requestedPathsListXml.Add(pathXml);
                }
                entityDefaultContextXml.Add(requestedPathsListXml);
            }

            if (entityDefaultContext.DefaultedEntities != null && entityDefaultContext.DefaultedEntities.Any())
            {
                XElement defaultedEntitiesListXml = new XElement(EntityDefaultContextLoader.Xml.DefaultedEntities);
                foreach (DefaultedEntity defaultedEntity in entityDefaultContext.DefaultedEntities)
                {
                    XElement defaultedEntityXml = new XElement(EntityDefaultContextLoader.Xml.DefaultedEntity);
                    defaultedEntityXml.SetValue(EntityDefaultContextLoader.Xml.AttributeAlias, defaultedEntity.AttributeAlias);
                    defaultedEntityXml.SetValue(Xml.ClientId, defaultedEntity.ClientId);

                    defaultedEntitiesListXml.Add(defaultedEntityXml);
                }
                entityDefaultContextXml.Add(defaultedEntitiesListXml);
            }
        }

        /// <summary>
        /// Element names used by both directions. ClientId serves both the Suggestion and the
        /// DefaultedEntity elements.
        /// </summary>
        public static class Xml
        {
            public const string EntityDefaultContexts = "EntityDefaultContexts";
            public const string EntityDefaultContext = "EntityDefaultContext";
            public const string SuggestedAutoNumbers = "SuggestedAutoNumbers";
            public const string SuggestedAutoNumber = "SuggestedAutoNumber";
            public const string EntityDefPath = "EntityDefPath";
            public const string Suggestions = "Suggestions";
            public const string Suggestion = "Suggestion";
            public const string ClientId = "ClientId";
            public const string Number = "Number";
            public const string ParentEntity = "ParentEntity";
            public const string Entity = "Entity";
            public const string ContextEntitySet = "ContextEntitySet";
            public const string EntitySet = "EntitySet";
            public const string RequestedPaths = "RequestedPaths";
            public const string Path = "Path";
            public const string DefaultedEntities = "DefaultedEntities";
            public const string DefaultedEntity = "DefaultedEntity";
            public const string AttributeAlias = "AttributeAlias";
        }
    }
}
