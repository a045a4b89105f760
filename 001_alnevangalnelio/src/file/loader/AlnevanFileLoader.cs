/*
 * Converts an AlnevanFile to and from XML. Ten scalar fields (type, report and sender names,
 * domain key and id, partition id, entity definition name, entity and instance ids,
 * current-version flag) are read and written by name. Four optional children (community contact
 * key, PDF file, entity and file view) are handled by their own loaders, each created per call. A
 * child element is written only when its property is set and read only when the element exists, so
 * absent parts stay at the new object's defaults.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.file.loader
{
	public class AlnevanFileLoader : LoaderBase<AlnevanFile>
	{
		public AlnevanFileLoader(SessionInstance session)
			: base(Xml.AlnevanFile, Xml.AlnevanFiles, session) {}

		#region LoaderBase Implementation... ==========================================
		protected override void createFromXml(
			XElement    alnevanFileXml,
			AlnevanFile   alnevanFile)
		{
			alnevanFile.Type                    = alnevanFileXml.GetString(Xml.Type);
			alnevanFile.DefaultReportName       = alnevanFileXml.GetString(Xml.DefaultReportName);
			alnevanFile.SenderName              = alnevanFileXml.GetString(Xml.SenderName);
			alnevanFile.DomainKey               = alnevanFileXml.GetString(Xml.DomainKey);
			alnevanFile.DomainId                = alnevanFileXml.GetLong(Xml.DomainId);
			alnevanFile.PartitionId             = alnevanFileXml.GetLong(Xml.PartitionId);
			alnevanFile.EntityDefName           = alnevanFileXml.GetString(Xml.EntityDefName);
			alnevanFile.EntityId                = alnevanFileXml.GetLong(Xml.EntityId);
			alnevanFile.EntityInstanceId        = alnevanFileXml.GetLong(Xml.EntityInstanceId);
			alnevanFile.IsCurrentVersion        = alnevanFileXml.GetBool(Xml.IsCurrentVersion);
			
			XElement communityContactKeyXml = alnevanFileXml.Element(Xml.CommunityContactKey);

			// createXml writes the key under the explicit Xml.CommunityContactKey name, which is
			// the name looked up here.
			if (communityContactKeyXml != null)
				alnevanFile.CommunityContactKey     = new EntityKeyLoader().CreateFromXml(communityContactKeyXml);

			XElement pdfFileXml               = alnevanFileXml.Element(Xml.PdfFile);
			
			// PdfFile is written with the explicit Xml.PdfFile name, so this lookup finds it after
			// a round trip.
			if (pdfFileXml != null)
			{
				FileItemLoader loader           = new FileItemLoader();
				alnevanFile.PdfFile               = loader.CreateFromXml(pdfFileXml);
			}

			XElement entityXml                = alnevanFileXml.Element(Xml.Entity);
			
			if (entityXml != null)
			{
				// The entity is written under EntityLoader's own element name, and this read
				// expects it as Xml.Entity.
				EntityLoader loader             = new EntityLoader(Session);
				alnevanFile.Entity                = loader.CreateFromXml(entityXml);
			}

			XElement fileViewXml              = alnevanFileXml.Element(Xml.FileView);

			if (fileViewXml != null)
			{
				// FileView is likewise written under ViewResultLoader's own element name and read
				// back as Xml.FileView.
				ViewResultLoader loader         = new ViewResultLoader();
				alnevanFile.FileView              = loader.CreateFromXml(fileViewXml);
			}
		}

		protected override void createXml(
			AlnevanFile alnevanFile,
			XElement   alnevanFileXml)
		{
			// Scalars are written in a different order than they are read; each is read back by
			// its name, so their order in the XML does not matter to createFromXml.
			alnevanFileXml.SetValue(Xml.Type,                 alnevanFile.Type);
			alnevanFileXml.SetValue(Xml.SenderName,           alnevanFile.SenderName);
			alnevanFileXml.SetValue(Xml.DomainId,             alnevanFile.DomainId);
			alnevanFileXml.SetValue(Xml.DomainKey,            alnevanFile.DomainKey);
			alnevanFileXml.SetValue(Xml.PartitionId,          alnevanFile.PartitionId);
			alnevanFileXml.SetValue(Xml.EntityDefName,        alnevanFile.EntityDefName);
			alnevanFileXml.SetValue(Xml.EntityId,             alnevanFile.EntityId);
			alnevanFileXml.SetValue(Xml.EntityInstanceId,     alnevanFile.EntityInstanceId);
			alnevanFileXml.SetValue(Xml.DefaultReportName,    alnevanFile.DefaultReportName);
			alnevanFileXml.SetValue(Xml.IsCurrentVersion,     alnevanFile.IsCurrentVersion);

			// Children are appended after all scalar values and only for properties that are set,
			// so a file with none produces no child elements.
			if (alnevanFile.CommunityContactKey != null)
				alnevanFileXml.Add(new EntityKeyLoader().CreateXml(alnevanFile.CommunityContactKey, Xml.CommunityContactKey));
			
			if (alnevanFile.Entity != null)
			{
				EntityLoader loader             = new EntityLoader(Session);
				alnevanFileXml.Add(loader.CreateXml(alnevanFile.Entity));
			}
			
			if (alnevanFile.FileView != null)
			{
				ViewResultLoader loader         = new ViewResultLoader();
				alnevanFileXml.Add(loader.CreateXml(alnevanFile.FileView));
			}

			if (alnevanFile.PdfFile != null)
			{
				FileItemLoader loader           = new FileItemLoader();
				alnevanFileXml.Add(loader.CreateXml(alnevanFile.PdfFile, Xml.PdfFile));
			}
		}
		#endregion
	}
}
