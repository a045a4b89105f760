/*
 * Holds the xml names for entity history, from the history element down to each entry and the
 * detail rows under it. Each value is written in PascalCase, the same spelling as its field name.
 * Several values, such as CreatedDateTime, Instance, InstanceId and Operation, match constants in
 * EntityXml, so the same strings can appear in both kinds of document.
 */
using System;

namespace alnevan.galnelio.entity.loader
{
    #region EntityHistoryXml

    /// <summary>
    /// Xml schema definitions used by camelCased EntityHistory serialization and deserialization
    /// </summary>
    public static class EntityHistoryXml
    {
        #region FIELDS

        public const string Action = "Action";
        public const string ActionDetails = "ActionDetails";
        public const string Attribute = "Attribute";
        public const string AttributeLabel = "AttributeLabel";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string CreatedDomainUserId = "CreatedDomainUserId";
        public const string CreatedDomainUserLabel = "CreatedDomainUserLabel";
        public const string DataType = "DataType";
        public const string EntityHistory = "EntityHistory";
        /// <summary>
        /// EntityHistoryEntry, EntityHistoryEntryDetail and EntityHistoryEntryDetails go from the
        /// entry to the detail to the container of details; there is no plural name for entries
        /// here.
        /// </summary>
        public const string EntityHistoryEntry = "EntityHistoryEntry";
        public const string EntityHistoryEntryDetail = "EntityHistoryEntryDetail";
        public const string EntityHistoryEntryDetails = "EntityHistoryEntryDetails";
        public const string Instance = "Instance";
        public const string InstanceId = "InstanceId";
        public const string LatestEntityInstance = "LatestEntityInstance";
        public const string NewValue = "NewValue";
        public const string Operation = "Operation";
        public const string PreviousEntityInstance = "PreviousEntityInstance";
        public const string PreviousValue = "PreviousValue";
        public const string IsLink = "IsLink";
        public const string LinkedEntityId = "LinkedEntityId";
        public const string LinkedEntityInstanceId = "LinkedEntityInstanceId";
        public const string LinkedEntityShortLabel = "LinkedEntityShortLabel";

        #endregion FIELDS
    }

    #endregion EntityHistoryXml
}
