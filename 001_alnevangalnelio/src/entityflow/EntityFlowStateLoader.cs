/*
 * Converts an EntityFlowState to and from an XML element. Both public entry points delegate to the
 * createXml and createFromXml overrides. Scalar values are written through SetValue under the same
 * keys later read by GetLong and GetString. Nested parts are handed to their own loaders:
 * EntityFlowInstanceLoader, NotificationMessageLoader, and EntityLoader. Only EntityLoader
 * receives this loader's Session. Each section of the read side is optional; a section that is
 * absent leaves that member as the new state's constructor set it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.hub;
using alnevan.galnelio.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Loader for an EntityFlowState
    /// </summary>
    public class EntityFlowStateLoader : LoaderBase<EntityFlowState>
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the EntityFlowStateLoader structure.
        /// </summary>
        public EntityFlowStateLoader() : base("EntityFlowState", "EntityFlowStates")
        {

        }

        /// <summary>
        /// Initializes a new instance of the EntityFlowStateLoader structure.
        /// </summary>
        /// <param name="singularXmlName" type="String">
        ///     <para>
        /// singular element name, e.g. "EntityFlowState"
        /// </para>
        /// </param>
        /// <param name="pluralXmlName" type="String">
        ///     <para>
        /// plural element name, e.g. "EntityFlowStates"
        /// </para>
        /// </param>
        public EntityFlowStateLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName) { }

        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowStateLoader</b> structure.
        /// </summary>
        /// <param name="singularXmlName" type="String">
        ///     <para>
        /// singular element name, e.g. "EntityFlowState"
        /// </para>
        /// </param>
        /// <param name="pluralXmlName" type="String">
        ///     <para>
        /// plural element name, e.g. "EntityFlowStates"
        /// </para>
        /// </param>
        /// <param name="session" type="Session">
        ///     <para>
        /// Session to use
        /// </para>
        /// </param>
        public EntityFlowStateLoader(string singularXmlName, string pluralXmlName, SessionInstance session) : base(singularXmlName, pluralXmlName, session)
        {
        }
        #endregion

        #region Operations
        /// <summary>
        /// Creates an XML element from a EntityFlowState
        /// </summary>
        /// <param name="entityFlowState">EntityFlowState to derive an XML element from</param>
        /// <returns>XML element</returns>
        public XElement CreateXmlFromEntityFlowState(EntityFlowState entityFlowState)
        {
            // The root element is named EntityFlowState, and createXml fills it in place, so the
            // element is complete once that call returns.
            XElement entityFlowStateElement = new XElement("EntityFlowState");
            createXml(entityFlowState, entityFlowStateElement);
            return entityFlowStateElement;
        }

        /// <summary>
        /// Creates a EntityFlowState from a XML element
        /// </summary>
        /// <param name="entityFlowStateElement">XML element to derive a EntityFlowState from</param>
        /// <returns>EntityFlowState</returns>
        public EntityFlowState CreateEntityFlowStateFromXml(XElement entityFlowStateElement)
        {
            // Starting from the parameterless constructor leaves ErrorMessages and StatusMessages
            // as empty lists. A section missing from the XML therefore yields an empty list rather
            // than null, while TargetEntity, TargetEntities and HubFlowState stay null.
            EntityFlowState entityFlowState = new EntityFlowState();
            createFromXml(entityFlowStateElement, entityFlowState);
            return entityFlowState;
        }

        /// <summary>
        /// Creates a EntityFlowState from an XML Element
        /// </summary>
        /// <param name="entityFlowStateElement">Xml element containing a EntityFlowState</param>
        /// <param name="newEntityFlowState">EntityFlowState to set</param>
        protected override void createFromXml(XElement entityFlowStateElement, EntityFlowState newEntityFlowState)
        {
            newEntityFlowState.SourceEntityId = entityFlowStateElement.GetLong("SourceEntityId"); ;
            newEntityFlowState.TargetEntityId = entityFlowStateElement.GetLong("TargetEntityId");
            // Processing is passed as the fallback value to the parse of the stored status text.
            newEntityFlowState.EntityFlowStatus = EnumHelper<EntityFlowStatus>.Parse(entityFlowStateElement.GetString("EntityFlowStatus"), EntityFlowStatus.Processing);
            newEntityFlowState.DocumentLabel = entityFlowStateElement.GetString("DocumentLabel");

            // Descendants searches at any depth, so the first EntityFlowInstance in document order
            // is used, whether or not it is a direct child.
            var entityFlowInstanceElement = entityFlowStateElement.Descendants("EntityFlowInstance").FirstOrDefault();
            if (entityFlowInstanceElement is not null) 
            { 
                var entityFlowInstanceLoader = new EntityFlowInstanceLoader();
                newEntityFlowState.EntityFlowInstance = entityFlowInstanceLoader.CreateFromXml(entityFlowInstanceElement);
            }

            var errorMessagesElement = entityFlowStateElement.Descendants("ErrorMessages").FirstOrDefault();
            if (errorMessagesElement is not null)
            {
                // The container and its entries share the name ErrorMessages, as createXml writes
                // them. Descendants excludes the element it is called on, so only the entries are
                // read, and each entry's text becomes one message.
                var errorMessagesElements = errorMessagesElement.Descendants("ErrorMessages");
                newEntityFlowState.ErrorMessages = new List<string>();
                foreach (var element in errorMessagesElements)
                {
                    newEntityFlowState.ErrorMessages.Add(element.Value);
                }
            }
            var statusMessagesElement = entityFlowStateElement.Descendants("StatusMessages").FirstOrDefault();
            // A single notification loader is reused for every Notification element found under
            // StatusMessages.
            var notificationMessageLoader = new NotificationMessageLoader();
            if (statusMessagesElement is not null)
            {
                var statusMessagesElements = statusMessagesElement.Descendants("Notification");
                newEntityFlowState.StatusMessages = new List<NotificationMessage>();
                foreach (var element in statusMessagesElements)
                {
                    newEntityFlowState.StatusMessages.Add(notificationMessageLoader.CreateFromXml(element));
                }
            }
            // A TargetEntities block takes precedence. When it is present, the single TargetEntity
            // element is not read even if createXml wrote one, so TargetEntity stays null.
            var targetEntitiesElement = entityFlowStateElement.Descendants("TargetEntities").FirstOrDefault();
            if (targetEntitiesElement is not null) 
            { 
                var entityElements = targetEntitiesElement.Descendants("TargetEntity");
                newEntityFlowState.TargetEntities = new List<Entity>();
                var loader = new EntityLoader(Session);
                foreach (var element in entityElements) 
                {
                    newEntityFlowState.TargetEntities.Add(loader.CreateFromXml(element));
                }
            }
            else
            {
                // Element looks only at direct children, unlike the Descendants lookups above, so
                // a TargetEntity nested inside another section is not picked up here.
                var targetEntityElement = entityFlowStateElement.Element("TargetEntity");
                if (targetEntityElement is not null)
                {
                    var loader = new EntityLoader(Session);
                    newEntityFlowState.TargetEntity = loader.CreateFromXml(targetEntityElement);
                }
            }
            // The hub flow state is stored as plain text under the key EntityFlowState and rebuilt
            // by placing that text in a new HubFlowState's Definition. An empty or absent value
            // leaves HubFlowState null.
            var hubFlowState = entityFlowStateElement.GetString("EntityFlowState");
            if (!string.IsNullOrEmpty(hubFlowState))
            {
                var state = new HubFlowState();
                state.Definition = hubFlowState;
                newEntityFlowState.HubFlowState = state;
            }
        }

        /// <summary>
        /// ErrorMessages and StatusMessages are iterated without null checks, so both must be
        /// non-null before this runs. EntityFlowInstance, TargetEntity, TargetEntities and
        /// HubFlowState are each optional and written only when set.
        /// </summary>
        protected override void createXml(EntityFlowState entityFlowState, XElement entityFlowStateElement)
        {
            entityFlowStateElement.SetValue("EntityFlowStatus", entityFlowState.EntityFlowStatus);
            entityFlowStateElement.SetValue("SourceEntityId", entityFlowState.SourceEntityId);
            entityFlowStateElement.SetValue("TargetEntityId", entityFlowState.TargetEntityId);
            entityFlowStateElement.SetValue("DocumentLabel", entityFlowState.DocumentLabel);
            if (entityFlowState.EntityFlowInstance is not null) 
            {
                var entityFlowInstanceLoader = new EntityFlowInstanceLoader();
                var entityFlowInstanceElement = entityFlowInstanceLoader.CreateXml(entityFlowState.EntityFlowInstance, "EntityFlowInstance");
                entityFlowStateElement.Add(entityFlowInstanceElement);
            }

            // This container, like StatusMessages below, is added even when it holds no entries,
            // so a round trip of an empty list reads back as an empty list.
            var errorMessagesElement = new XElement("ErrorMessages");

            foreach (var errorMessage in entityFlowState.ErrorMessages)
            {
                // Each message becomes a child element that is also named ErrorMessages, which is
                // the name createFromXml searches for beneath the container.
                errorMessagesElement.Add(new XElement("ErrorMessages", errorMessage));
            }
            entityFlowStateElement.Add(errorMessagesElement);
            var statusMessages = new XElement("StatusMessages");
            var notificationMessageLoader = new NotificationMessageLoader();
            foreach (var message in entityFlowState.StatusMessages)
            {
                statusMessages.Add(notificationMessageLoader.CreateXml(message));
            }
            entityFlowStateElement.Add(statusMessages);

            // TargetEntity and TargetEntities are written independently, so both can appear in the
            // output. On reading, only TargetEntities is restored in that case.
            if (entityFlowState.TargetEntity is not null)
            {
                var loader = new EntityLoader(Session);
                var targetEntityElement = loader.CreateXml(entityFlowState.TargetEntity, "TargetEntity");
                entityFlowStateElement.Add(targetEntityElement);
            }

            // An empty list is skipped. For example, TargetEntities holding zero items produces no
            // element, and createFromXml then leaves TargetEntities null rather than empty.
            if (entityFlowState.TargetEntities is not null && entityFlowState.TargetEntities.Count > 0)
            {
                var targetEntitiesElement = new XElement("TargetEntities");
                var loader = new EntityLoader(Session);
                foreach (var entity in entityFlowState.TargetEntities) 
                {
                    var targetEntityElement = loader.CreateXml(entity, "TargetEntity");
                    targetEntitiesElement.Add(targetEntityElement);
                }
                entityFlowStateElement.Add(targetEntitiesElement);
            }

            if (entityFlowState.HubFlowState is not null)
            {
                // Only the Definition text is kept, under the same key that createFromXml reads
                // with GetString.
                entityFlowStateElement.SetValue("EntityFlowState", entityFlowState.HubFlowState.Definition);
            }
        }
        #endregion Helpers
    }
}
