/*
 * Reads and writes EULA resources as XML on top of the shared app-resource loader, which handles
 * the common fields first in both directions. Each body is written as a Body element inside
 * Bodies, with its culture code as an attribute and its text in a CDATA section. Reading collects
 * the Body elements below Bodies and takes each one's text as the element value.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
namespace alnevan.galnelio.eula.loader
{

	public class EulaLoader : AppResourceLoaderBase<Eula>
	{
		#region Constructors (1) 

		public EulaLoader()
			: base(EulaXml.Eula, EulaXml.Eulas) { }

		#endregion Constructors 

		#region Methods (2) 

		// Protected Methods (2) 

		protected override void createFromXml(XElement eulaXml, Eula eula)
		{
			base.createFromXml(eulaXml, eula);

			eula.Name = eulaXml.GetString(EulaXml.Name);
			eula.Version = eulaXml.GetInt(EulaXml.Version);

			var bodies = eulaXml.Elements(EulaXml.Bodies);
			if (bodies != null)
			{
				// Descendants searches at any depth, so Body elements nested deeper than the
				// direct children of Bodies are read as well.
				foreach (var body in bodies.Descendants(EulaXml.Body))
				{
					EulaBody eulaBody = new EulaBody();
					eulaBody.Body = body.Value;
					eulaBody.CultureCode = body.GetString(EulaXml.CultureCode);
					eula.Bodies.Add(eulaBody);
				}
			}
		}

		protected override void createXml(Eula eula, XElement eulaXml)
		{
			base.createXml(eula, eulaXml);

			eulaXml.SetValue(EulaXml.Name, eula.Name);
			eulaXml.SetValue(EulaXml.Version, eula.Version);

			var bodiesEl = new XElement(EulaXml.Bodies);
			foreach (EulaBody eulaBody in eula.Bodies)
			{
				var bodyEl = new XElement(EulaXml.Body);
				bodyEl.SetAttributeValue(EulaXml.CultureCode, eulaBody.CultureCode);
				
				// A null body writes an empty Body element carrying only the culture attribute;
				// reading it back gives an empty string, not null.
				if (eulaBody.Body != null)
					bodyEl.Add(new XCData(eulaBody.Body));
				
				bodiesEl.Add(bodyEl);
			}
			eulaXml.Add(bodiesEl);
		}

		#endregion Methods 
	}

	/// <summary>
	/// Element names shared by the EULA and EULA configuration loaders and by the controller's
	/// command parameter.
	/// </summary>
	public class EulaXml
	{
		public static string Eulas = "Eulas";
		public static string Eula = "Eula";
		public static string Name = "Name";
		public static string Version = "Version";

		public static string Bodies = "Bodies";
		public static string Body = "Body";
		public static string CultureCode = "CultureCode";

		public static string EulaConfiguration = "EulaConfiguration";
		public static string RequiredEulas = "RequiredEulas";
		public static string RequiredEula = "RequiredEula";
	}
}
