/*
 * Reads and writes one person-task model as attributes on a single XML element. createFromXml
 * copies attribute values onto a model instance the caller supplies, and createXml copies model
 * properties onto an element the caller supplies; both override hooks declared by LoaderBase. The
 * nested Xml class holds every attribute name and both element names, so the two directions refer
 * to the same fields. Ids, labels and flags are read with plain getters. Most optional values are
 * guarded, so a missing attribute on read or a null property on write skips the typed getter or
 * setter.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.task.Loader
{
    /// <summary>
    /// Maps one AlnevanPersonTaskModel to and from a single XML element whose fields are all stored
    /// as attributes. The reader and the writer must use the same attribute names from Xml, and
    /// each optional field must be treated the same way on both sides, or data will not survive a
    /// write-then-read.
    /// </summary>
    public class AlnevanPersonTaskModelLoader : LoaderBase<AlnevanPersonTaskModel>
    {
        /// <summary>
        /// Passes LoaderBase the element name for a single model first and the collection element
        /// name second, both taken from the nested Xml class.
        /// </summary>
        public AlnevanPersonTaskModelLoader() : base(Xml.AlnevanPersonTaskModel, Xml.AlnevanPersonTaskModels) { }
        /// <summary>
        /// Fills the passed-in model in place instead of building a new one. Nothing is cleared
        /// first, so any property assigned only under a presence check keeps its earlier value when
        /// that attribute is absent.
        /// </summary>
        protected override void createFromXml(XElement appResourceXml, AlnevanPersonTaskModel appResource)
        {
            // GetLong is called here with no fallback; the fields read with TryGetLong further
            // down are the ones the writer emits with the two-argument SetValue overload.
            appResource.Id = appResourceXml.GetLong(Xml.Id);
            appResource.TaskId = appResourceXml.GetLong(Xml.TaskId);
            // TaskKey is read in one call through GetNullableGuid, whereas ToPersonId below tests
            // for the attribute itself before calling GetGuid.
            appResource.TaskKey = appResourceXml.GetNullableGuid(Xml.TaskKey) ;
            appResource.TaskSourceDomainId = appResourceXml.GetLong(Xml.TaskSourceDomainId);
            appResource.DomainId = appResourceXml.GetLong(Xml.DomainId);
            appResource.PartitionId = appResourceXml.GetLong(Xml.PartitionId);
            appResource.FromAlnevanPersonId = appResourceXml.GetLong(Xml.FromAlnevanPersonId);
            // FromLabel, ToLabel and SourceAppLabel are read without a fallback argument, while
            // the other text fields here pass null as the second argument to GetString.
            appResource.FromLabel = appResourceXml.GetString(Xml.FromLabel);
            appResource.FromFirstName = appResourceXml.GetString(Xml.FromFirstName, null);
            appResource.FromLastName = appResourceXml.GetString(Xml.FromLastName, null);
            appResource.ToAlnevanPersonId = appResourceXml.GetLong(Xml.ToAlnevanPersonId);
            appResource.ToLabel = appResourceXml.GetString(Xml.ToLabel);
            appResource.ToDomainProfileKey = appResourceXml.GetString(Xml.ToDomainProfileKey, null);
            appResource.Subject = appResourceXml.GetString(Xml.Subject, null);
            appResource.SourceAppLabel = appResourceXml.GetString(Xml.SourceAppLabel);
            appResource.PartitionLabel = appResourceXml.GetString(Xml.PartitionLabel, null);
            // SharedToEntityId and the Original and Delegate numeric ids that follow all use
            // TryGetLong, and createXml writes each of them without a default or HasValue guard.
            appResource.SharedToEntityId = appResourceXml.TryGetLong(Xml.SharedToEntityId);
            appResource.SharedToDomainShareId = appResourceXml.GetString(Xml.SharedToDomainShareId, null);
            appResource.SharedToDomainKey = appResourceXml.GetString(Xml.SharedToDomainKey, null);
            appResource.SharedToDomainKey = appResourceXml.GetString(Xml.SharedToDomainKey, null);
            appResource.Status = appResourceXml.GetString(Xml.Status, null);
            appResource.Priority = appResourceXml.GetString(Xml.Priority, null);
            appResource.OriginalToAlnevanPersonId = appResourceXml.TryGetLong(Xml.OriginalToAlnevanPersonId);
            appResource.OriginalToAccountId = appResourceXml.TryGetLong(Xml.OriginalToAccountId);
            appResource.OriginalToContactEntityId = appResourceXml.TryGetLong(Xml.OriginalToContactEntityId);
            appResource.OriginalToContactDomainId = appResourceXml.TryGetLong(Xml.OriginalToContactDomainId);
            appResource.OriginalToContactName = appResourceXml.GetString(Xml.OriginalToContactName, null);
            appResource.DelegateFromContactDomainId = appResourceXml.TryGetLong(Xml.DelegateFromContactDomainId);
            appResource.DelegateFromContactEntityId = appResourceXml.TryGetLong(Xml.DelegateFromContactEntityId);
            appResource.DelegateFromContactName = appResourceXml.GetString(Xml.DelegateFromContactName, null);
            appResource.DelegateToContactDomainId = appResourceXml.TryGetLong(Xml.DelegateToContactDomainId);
            appResource.DelegateToContactEntityId = appResourceXml.TryGetLong(Xml.DelegateToContactEntityId);
            appResource.DelegateToContactName = appResourceXml.GetString(Xml.DelegateToContactName, null);
            appResource.DelegatedAlnevanPersonTaskDomainId= appResourceXml.TryGetLong(Xml.DelegatedAlnevanPersonTaskDomainId);
            appResource.DelegatedAlnevanPersonTaskId = appResourceXml.TryGetLong(Xml.DelegatedAlnevanPersonTaskId);
            appResource.OriginalAlnevanPersonTaskDomainId = appResourceXml.TryGetLong(Xml.OriginalAlnevanPersonTaskDomainId);
            appResource.OriginalAlnevanPersonTaskId = appResourceXml.TryGetLong(Xml.OriginalAlnevanPersonTaskId);
            // PercentComplete is the only guarded field with an else branch. With
            // PercentComplete="50" the property becomes 50 through GetDecimal; with no attribute
            // it is set to null, which matches the writer skipping a null value.
            if (appResourceXml.Attribute(Xml.PercentComplete) == null)
            {
                appResource.PercentComplete = default(decimal?);
            }
            else
            {
                appResource.PercentComplete = appResourceXml.GetDecimal(Xml.PercentComplete);
            }
            // Description uses null as its fallback, like the other free-text fields.
            appResource.Description = appResourceXml.GetString(Xml.Description, null);
            // IsClosed and IsActive are read with GetBool, and the writer passes false as the
            // third argument for both.
            appResource.IsClosed = appResourceXml.GetBool(Xml.IsClosed);
            // The four date checks have no else branch. If DueDateTime is missing, the model's
            // DueDateTime keeps whatever it held before this call, so a reused model can carry an
            // earlier date into the result.
            if (appResourceXml.Attribute(Xml.StartDateTime) != null)
            {
                appResource.StartDateTime = appResourceXml.GetDateTime(Xml.StartDateTime);
            }
            if (appResourceXml.Attribute(Xml.DueDateTime) != null)
            {
                appResource.DueDateTime = appResourceXml.GetDateTime(Xml.DueDateTime);
            }
            if (appResourceXml.Attribute(Xml.AssignedDateTime) != null)
            {
                appResource.AssignedDateTime = appResourceXml.GetDateTime(Xml.AssignedDateTime);
            }
            if (appResourceXml.Attribute(Xml.CompletedDateTime) != null)
            {
                appResource.CompletedDateTime = appResourceXml.GetDateTime(Xml.CompletedDateTime);
            }
            appResource.IsActive = appResourceXml.GetBool(Xml.IsActive);
            // The entity and key ids through CompanyKeyId follow the same pattern: GetLong runs
            // only when the attribute exists, and the property is otherwise left as it was.
            if (appResourceXml.Attribute(Xml.TaskEntityId) != null)
            {
                appResource.TaskEntityId = appResourceXml.GetLong(Xml.TaskEntityId);
            }
            if (appResourceXml.Attribute(Xml.SourceHubTaskEntityId) != null)
            {
                appResource.SourceHubTaskEntityId = appResourceXml.GetLong(Xml.SourceHubTaskEntityId);
            }
            if (appResourceXml.Attribute(Xml.SourceHubShadowTaskEntityId) != null)
            {
                appResource.SourceHubShadowTaskEntityId = appResourceXml.GetLong(Xml.SourceHubShadowTaskEntityId);
            }
            if (appResourceXml.Attribute(Xml.SourceWorkflowTaskEntityId) != null)
            {
                appResource.SourceWorkflowTaskEntityId = appResourceXml.GetLong(Xml.SourceWorkflowTaskEntityId);
            }
            // ToPersonId is read as a Guid, unlike the long-valued fields around it.
            if (appResourceXml.Attribute(Xml.ToPersonId) != null)
            {
                appResource.ToPersonId = appResourceXml.GetGuid(Xml.ToPersonId);
            }
            // CommunityKeyId and CompanyKeyId are the last fields read, matching the last two
            // HasValue blocks in createXml.
            if (appResourceXml.Attribute(Xml.CommunityKeyId) != null)
            {
                appResource.CommunityKeyId = appResourceXml.GetLong(Xml.CommunityKeyId);
            }
            if (appResourceXml.Attribute(Xml.CompanyKeyId) != null)
            {
                appResource.CompanyKeyId = appResourceXml.GetLong(Xml.CompanyKeyId);
            }
        }
        /// <summary>
        /// Writes each property onto the given element in the same order createFromXml reads them.
        /// The third SetValue argument is a per-type default passed with the value: 0L for the long
        /// ids, null for text and false for the two flags.
        /// </summary>
        protected override void createXml(AlnevanPersonTaskModel appResource, XElement appResourceXml)
        {
            appResourceXml.SetValue(Xml.Id, appResource.Id, 0L);
            appResourceXml.SetValue(Xml.TaskId, appResource.TaskId, 0L);
            // TaskKey is written with the two-argument overload and no HasValue check, unlike
            // ToPersonId further down, which is written only when it has a value.
            appResourceXml.SetValue(Xml.TaskKey, appResource.TaskKey);
            appResourceXml.SetValue(Xml.TaskSourceDomainId, appResource.TaskSourceDomainId, 0L);
            appResourceXml.SetValue(Xml.DomainId, appResource.DomainId, 0L);
            appResourceXml.SetValue(Xml.PartitionId, appResource.PartitionId, 0L);
            appResourceXml.SetValue(Xml.FromAlnevanPersonId, appResource.FromAlnevanPersonId, 0L);
            // FromLabel is written with a null default even though the reader fetches it without
            // one, so both sides should be checked when changing how labels are stored.
            appResourceXml.SetValue(Xml.FromLabel, appResource.FromLabel, null);
            appResourceXml.SetValue(Xml.FromFirstName, appResource.FromFirstName, null);
            appResourceXml.SetValue(Xml.FromLastName, appResource.FromLastName, null);
            appResourceXml.SetValue(Xml.ToAlnevanPersonId, appResource.ToAlnevanPersonId, 0L);
            appResourceXml.SetValue(Xml.ToLabel, appResource.ToLabel, null);
            appResourceXml.SetValue(Xml.ToDomainProfileKey, appResource.ToDomainProfileKey, null);
            appResourceXml.SetValue(Xml.Subject, appResource.Subject, null);
            appResourceXml.SetValue(Xml.SourceAppLabel, appResource.SourceAppLabel, null);
            appResourceXml.SetValue(Xml.PartitionLabel, appResource.PartitionLabel, null);
            // SharedToEntityId and the Original and Delegate ids use the two-argument overload,
            // pairing with the TryGetLong reads.
            appResourceXml.SetValue(Xml.SharedToEntityId, appResource.SharedToEntityId);
            appResourceXml.SetValue(Xml.SharedToDomainShareId, appResource.SharedToDomainShareId, null);
            appResourceXml.SetValue(Xml.SharedToDomainKey, appResource.SharedToDomainKey, null);
            appResourceXml.SetValue(Xml.Status, appResource.Status, null);
            appResourceXml.SetValue(Xml.Priority, appResource.Priority, null);
            appResourceXml.SetValue(Xml.OriginalToAlnevanPersonId, appResource.OriginalToAlnevanPersonId);
            appResourceXml.SetValue(Xml.OriginalToAccountId, appResource.OriginalToAccountId);
            appResourceXml.SetValue(Xml.OriginalToContactEntityId, appResource.OriginalToContactEntityId);
            appResourceXml.SetValue(Xml.OriginalToContactDomainId, appResource.OriginalToContactDomainId);
            appResourceXml.SetValue(Xml.OriginalToContactName, appResource.OriginalToContactName, null);
            appResourceXml.SetValue(Xml.DelegateFromContactDomainId, appResource.DelegateFromContactDomainId);
            appResourceXml.SetValue(Xml.DelegateFromContactEntityId, appResource.DelegateFromContactEntityId);
            appResourceXml.SetValue(Xml.DelegateFromContactName, appResource.DelegateFromContactName, null);
            appResourceXml.SetValue(Xml.DelegateToContactDomainId, appResource.DelegateToContactDomainId);
            appResourceXml.SetValue(Xml.DelegateToContactEntityId, appResource.DelegateToContactEntityId);
            appResourceXml.SetValue(Xml.DelegateToContactName, appResource.DelegateToContactName, null);
            appResourceXml.SetValue(Xml.DelegatedAlnevanPersonTaskDomainId, appResource.DelegatedAlnevanPersonTaskDomainId);
            appResourceXml.SetValue(Xml.DelegatedAlnevanPersonTaskId, appResource.DelegatedAlnevanPersonTaskId);
            appResourceXml.SetValue(Xml.OriginalAlnevanPersonTaskDomainId, appResource.OriginalAlnevanPersonTaskDomainId);
            appResourceXml.SetValue(Xml.OriginalAlnevanPersonTaskId, appResource.OriginalAlnevanPersonTaskId);
            // A null PercentComplete produces no attribute, and the reader turns that absence back
            // into null. A null value therefore survives a write followed by a read.
            if (appResource.PercentComplete.HasValue)
            {
                appResourceXml.SetValue(Xml.PercentComplete, appResource.PercentComplete);
            }
            appResourceXml.SetValue(Xml.Description, appResource.Description, null);
            appResourceXml.SetValue(Xml.IsClosed, appResource.IsClosed, false);
            // Null dates are not written, so the reader's presence checks skip them. The model
            // being filled then keeps its previous date rather than receiving null.
            if (appResource.StartDateTime.HasValue)
            {
                appResourceXml.SetValue(Xml.StartDateTime, appResource.StartDateTime);
            }
            if (appResource.DueDateTime.HasValue)
            {
                appResourceXml.SetValue(Xml.DueDateTime, appResource.DueDateTime);
            }
            if (appResource.AssignedDateTime.HasValue)
            {
                appResourceXml.SetValue(Xml.AssignedDateTime, appResource.AssignedDateTime);
            }
            if (appResource.CompletedDateTime.HasValue)
            {
                appResourceXml.SetValue(Xml.CompletedDateTime, appResource.CompletedDateTime);
            }
            // IsActive sits after the date block, the same position it has in the reader.
            appResourceXml.SetValue(Xml.IsActive, appResource.IsActive, false);
            // Each HasValue guard in this run pairs with an attribute-presence check in
            // createFromXml. A new optional field needs both halves plus a name in Xml, or the
            // value will not come back after a write and a read.
            if (appResource.TaskEntityId.HasValue)
            {
                appResourceXml.SetValue(Xml.TaskEntityId, appResource.TaskEntityId);
            }
            if (appResource.SourceHubTaskEntityId.HasValue)
            {
                appResourceXml.SetValue(Xml.SourceHubTaskEntityId, appResource.SourceHubTaskEntityId);
            }
            if (appResource.SourceHubShadowTaskEntityId.HasValue)
            {
                appResourceXml.SetValue(Xml.SourceHubShadowTaskEntityId, appResource.SourceHubShadowTaskEntityId);
            }
            if (appResource.SourceWorkflowTaskEntityId.HasValue)
            {
                appResourceXml.SetValue(Xml.SourceWorkflowTaskEntityId, appResource.SourceWorkflowTaskEntityId);
            }
            // ToPersonId is written only when it has a value, which lines up with the reader
            // calling GetGuid only when the attribute exists.
            if (appResource.ToPersonId.HasValue)
            {
                appResourceXml.SetValue(Xml.ToPersonId, appResource.ToPersonId);
            }
            if (appResource.CommunityKeyId.HasValue)
            {
                appResourceXml.SetValue(Xml.CommunityKeyId, appResource.CommunityKeyId);
            }
            // CompanyKeyId is the last attribute written; anything appended after it should also
            // be appended at the end of createFromXml to keep the two methods easy to compare.
            if (appResource.CompanyKeyId.HasValue)
            {
                appResourceXml.SetValue(Xml.CompanyKeyId, appResource.CompanyKeyId);
            }
        }

        /// <summary>
        /// This private class is the single source of every string the reader and writer use. Each
        /// value is identical to its field name, so a field's name shows exactly what appears in
        /// the XML.
        /// </summary>
        private static class Xml
        {
            /// <summary>
            /// These two names are the element names handed to the base constructor, not attribute
            /// names.
            /// </summary>
            public static string AlnevanPersonTaskModel = "AlnevanPersonTaskModel";
            public static string AlnevanPersonTaskModels = "AlnevanPersonTaskModels";
            /// <summary>
            /// Each string from here on is a literal attribute name. Changing one alters both
            /// reading and writing, and XML already written under the old name would then no longer
            /// be read into that property.
            /// </summary>
            public static string Id = "Id";
            public static string TaskId = "TaskId";
            public static string TaskKey = "TaskKey";
            public static string TaskSourceDomainId = "TaskSourceDomainId";
            public static string DomainId = "DomainId";
            public static string PartitionId = "PartitionId";
            public static string FromAlnevanPersonId = "FromAlnevanPersonId";
            public static string FromLabel = "FromLabel";
            public static string FromFirstName = "FromFirstName";
            public static string FromLastName = "FromLastName";
            public static string ToAlnevanPersonId = "ToAlnevanPersonId";
            public static string ToLabel = "ToLabel";
            public static string Subject = "Subject";
            public static string SourceAppLabel = "SourceAppLabel";
            public static string PartitionLabel = "PartitionLabel";
            public static string SharedToEntityId = "SharedToEntityId";
            public static string SharedToDomainShareId = "SharedToDomainShareId";
            public static string SharedToDomainKey = "SharedToDomainKey";
            public static string ToDomainProfileKey = "ToDomainProfileKey";
            public static string Status = "Status";
            public static string Priority = "Priority";
            public static string PercentComplete = "PercentComplete";
            public static string Description = "Description";
            public static string IsClosed = "IsClosed";
            public static string StartDateTime = "StartDateTime";
            public static string DueDateTime = "DueDateTime";
            public static string AssignedDateTime = "AssignedDateTime";
            public static string CompletedDateTime = "CompletedDateTime";
            public static string IsActive = "IsActive";
            public static string TaskEntityId = "TaskEntityId";
            public static string SourceHubTaskEntityId = "SourceHubTaskEntityId";
            public static string SourceHubShadowTaskEntityId = "SourceHubShadowTaskEntityId";
            public static string SourceWorkflowTaskEntityId = "SourceWorkflowTaskEntityId";
            public static string ToPersonId = "ToPersonId";
            public static string CommunityKeyId = "CommunityKeyId";
            public static string CompanyKeyId = "CompanyKeyId";
            /// <summary>
            /// The Original, Delegate and Delegated names below cover the ids read with TryGetLong
            /// and the three contact-name strings read with a null fallback.
            /// </summary>
            public static string OriginalToAlnevanPersonId = "OriginalToAlnevanPersonId";
            public static string OriginalToAccountId = "OriginalToAccountId";
            public static string OriginalToContactEntityId = "OriginalToContactEntityId";
            public static string OriginalToContactDomainId = "OriginalToContactDomainId";
            public static string OriginalToContactName = "OriginalToContactName";
            public static string DelegateFromContactDomainId = "DelegateFromContactDomainId";
            public static string DelegateFromContactEntityId = "DelegateFromContactEntityId";
            public static string DelegateFromContactName = "DelegateFromContactName";
            public static string DelegateToContactDomainId = "DelegateToContactDomainId";
            public static string DelegateToContactEntityId = "DelegateToContactEntityId";
            public static string DelegateToContactName = "DelegateToContactName";
            public static string DelegatedAlnevanPersonTaskDomainId = "DelegatedAlnevanPersonTaskDomainId";
            public static string DelegatedAlnevanPersonTaskId = "DelegatedAlnevanPersonTaskId";
            /// <summary>
            /// OriginalAlnevanPersonTaskId and OriginalAlnevanPersonTaskDomainId are declared in
            /// the opposite order from how they are used. Only the names matter here, not the order
            /// of declaration.
            /// </summary>
            public static string OriginalAlnevanPersonTaskId = "OriginalAlnevanPersonTaskId";
            public static string OriginalAlnevanPersonTaskDomainId = "OriginalAlnevanPersonTaskDomainId";
        }

    }
}
