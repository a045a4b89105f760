/*
 * Converts an EulaConfiguration to and from XML: a root EulaConfiguration element holding an
 * optional RequiredEulas element, whose RequiredEula children each carry a name and version.
 */
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Xml.Linq;

namespace alnevan.galnelio.eula.loader
{
	public class EulaConfigurationLoader
	{
		#region Methods (2) 

		// Public Methods (2) 

		public EulaConfiguration CreateFromXml(XElement eulaConfigXml)
		{
			EulaConfiguration eulaConfigInfo = new EulaConfiguration();

			var reqEulaEl = eulaConfigXml.Element(EulaXml.RequiredEulas);
			// Without a RequiredEulas element the result keeps the empty list from the
			// constructor, so callers never get null here.
			if (reqEulaEl != null)
			{
				eulaConfigInfo.RequiredEulas = new List<RequiredEula>();
				// Only direct RequiredEula children are read; anything else inside RequiredEulas
				// is ignored.
				foreach (XElement reqEulaXml in reqEulaEl.Elements(EulaXml.RequiredEula))
				{
					RequiredEula reqEula = new RequiredEula()
					{
						Name = reqEulaXml.GetString(EulaXml.Name),
						Version = reqEulaXml.GetInt(EulaXml.Version)
					};
					eulaConfigInfo.RequiredEulas.Add(reqEula);
				}
			}
			return eulaConfigInfo;
		}

		public XElement CreateXml(EulaConfiguration eulaConfig)
		{
			XElement eulaConfigEl = new XElement(EulaXml.EulaConfiguration);

			// A null or empty list writes no RequiredEulas element at all, which reads back as an
			// empty list.
			if (eulaConfig.RequiredEulas != null && eulaConfig.RequiredEulas.Count > 0)
			{
				XElement reqEulasEl = new XElement(EulaXml.RequiredEulas);

				foreach (RequiredEula reqEula in eulaConfig.RequiredEulas)
				{
					XElement reqEulaXml = new XElement(EulaXml.RequiredEula);
					reqEulaXml.SetValue(EulaXml.Name, reqEula.Name);
					reqEulaXml.SetValue(EulaXml.Version, reqEula.Version, 0);
					reqEulasEl.Add(reqEulaXml);
				}
				eulaConfigEl.Add(reqEulasEl);
			}

			return eulaConfigEl;
		}
		
		#endregion Methods 
	}
}
