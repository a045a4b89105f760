/*
 * Maps an AlnevanFileUri to and from XML with two values, its download URI and whether it is the
 * current version, under the single and list element names Xml.AlnevanFileUri and
 * Xml.AlnevanFileUris.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.file.loader
{
	public class AlnevanFileUriLoader : LoaderBase<AlnevanFileUri>
	{
		public AlnevanFileUriLoader(SessionInstance session)
			: base(Xml.AlnevanFileUri, Xml.AlnevanFileUris, session)
		{}	// ........................................
		
		#region LoaderBase Implementation... =====================================
		protected override void createFromXml(
			XElement   appResourceXml,
			AlnevanFileUri appResource)
		{
			appResource.DownloadUri         = appResourceXml.GetString(Xml.DownloadUri);
			appResource.IsCurrentVersion    = appResourceXml.GetBool(Xml.IsCurrentVersion);
		}

		protected override void createXml(
			AlnevanFileUri  appResource,
			XElement       appResourceXml)
		{
			// Writes the same two names createFromXml reads, so a value survives a round trip.
			appResourceXml.SetValue(Xml.DownloadUri,        appResource.DownloadUri);
			appResourceXml.SetValue(Xml.IsCurrentVersion,   appResource.IsCurrentVersion);
		}
		#endregion
	}
}
