/*
 * Converts an AlnevanDocument to and from XML. Scalar fields are read and written by name, and the
 * access level is stored as text and parsed back into EntityAccessLevel. The entity key, entity
 * and attachment list each sit in an optional child element handled by its own loader. A single
 * static EntityKeyLoader is shared by all instances, while the entity and attachment loaders are
 * created per call with the current session.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.accessLevel;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.file.loader
{
	public class AlnevanDocumentLoader : LoaderBase<AlnevanDocument>
	{
		#region Protected Properties and Methods... ===================================
		/// <summary>
		/// Created once in the static constructor and reused by every instance and call.
		/// </summary>
		protected static EntityKeyLoader _entityKeyLoader;
		#endregion

		#region Constructor(s)... =====================================================
		static AlnevanDocumentLoader()
		{
			_entityKeyLoader = new EntityKeyLoader();
		}
		
		public AlnevanDocumentLoader(SessionInstance session)
			: base(Xml.AlnevanDocument, Xml.AlnevanDocuments, session) {}
		#endregion
		
		#region Loader Implementation... ==============================================
		protected override void createFromXml(
			XElement      alnevanDocumentXml,
			AlnevanDocument alnevanDocument)
		{
			alnevanDocument.EntityDefName           = alnevanDocumentXml.GetString(Xml.EntityDefName);
			alnevanDocument.DocumentName            = alnevanDocumentXml.GetString(Xml.DocumentName);
			alnevanDocument.HubPath                 = alnevanDocumentXml.GetString(Xml.HubPath);
			alnevanDocument.BatchId                 = alnevanDocumentXml.GetString(Xml.BatchId);

			string      accessLevelStr = alnevanDocumentXml.GetString(Xml.AccessLevel);
			// A missing access level leaves the property untouched.
			if (accessLevelStr != null)
			{
				EntityAccessLevel     accessLevel;
				// An unknown name leaves AccessLevel unchanged instead of throwing; matching is
				// case-sensitive, and a numeric string is accepted as the underlying value.
				if (Enum.TryParse<EntityAccessLevel>(accessLevelStr, out accessLevel))
					alnevanDocument.AccessLevel = accessLevel; 
			}

			XElement entityKeyXml = alnevanDocumentXml.Element(Xml.EntityKey);
			
			if (entityKeyXml != null)
				alnevanDocument.EntityKey   = _entityKeyLoader.CreateFromXml(entityKeyXml);

			XElement entityXml = alnevanDocumentXml.Element(Xml.Entity);
			
			if (entityXml != null)
			{
				EntityLoader loader       = new EntityLoader(Session);
				alnevanDocument.Entity      = loader.CreateFromXml(entityXml);
			}

			XElement attachmentsXml = alnevanDocumentXml.Element(Xml.Attachments);

			if (attachmentsXml != null)
			{
				AlnevanDocumentAttachmentLoader loader    = new AlnevanDocumentAttachmentLoader(Session);
				// ToList copies the parsed sequence into a list held by the document.
				alnevanDocument.Attachments               = loader.CreateListFromXml(attachmentsXml).ToList();
			}
		}

		protected override void createXml(
			AlnevanDocument alnevanDocument,
			XElement alnevanDocumentXml)
		{
			alnevanDocumentXml.SetValue(Xml.EntityDefName,           alnevanDocument.EntityDefName);
			alnevanDocumentXml.SetValue(Xml.DocumentName,            alnevanDocument.DocumentName);
			alnevanDocumentXml.SetValue(Xml.HubPath,                 alnevanDocument.HubPath);
			alnevanDocumentXml.SetValue(Xml.BatchId,           	   alnevanDocument.BatchId);

			// The element is written only when AccessLevel has a value; the boxed enum is handed
			// to SetValue.
			if (alnevanDocument.AccessLevel != null)
				alnevanDocumentXml.SetValue(Xml.AccessLevel, (object)alnevanDocument.AccessLevel.Value);

			if (alnevanDocument.EntityKey != null)
				alnevanDocumentXml.Add(_entityKeyLoader.CreateXml(alnevanDocument.EntityKey));
			
			if (alnevanDocument.Entity != null)
			{
				EntityLoader loader = new EntityLoader(Session);
				alnevanDocumentXml.Add(loader.CreateXml(alnevanDocument.Entity));
			}

			// An empty attachment list is not written, so reading the XML back leaves Attachments
			// at the new document's default rather than an empty list.
			if (alnevanDocument.Attachments != null && alnevanDocument.Attachments.Count() > 0)
			{
				AlnevanDocumentAttachmentLoader loader      = new AlnevanDocumentAttachmentLoader(Session);
				alnevanDocumentXml.Add(loader.CreateListXml(alnevanDocument.Attachments));
			}
		}
		#endregion
	}
}
