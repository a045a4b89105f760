using alnevan.galnelio.appresource;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.culture.loader
{
	public class CultureListLoader : AppResourceLoaderBase<CultureList>
	{
		#region Constructors
		/// <summary>
		/// The base receives the element name for one item and the name for a list of them,
		/// "CultureLists".
		/// </summary>
		public CultureListLoader() :
			base("CultureList", "CultureList" + "s")
		{
		}
		#endregion
		#region Conversion Methods
		protected override void createFromXml(XElement cultureListXml, CultureList cultureList)
		{
			base.createFromXml(cultureListXml, cultureList);

			// Add Culture List Values
			var cultureListValues = (cultureListXml.Descendants("CultureList").FirstOrDefault() ?? cultureListXml).Elements("Value");
			var cultureListValueLoader = new CultureListValueLoader();
			foreach (var cultureListValueXml in cultureListValues)
			{
				// Values are appended in document order and duplicates are kept.
				cultureList.Values.Add(cultureListValueLoader.CreateFromXml(cultureListValueXml));
			}
		}

		/// <summary>
		/// Creates XML metadata based upon the given CultureList
		/// </summary>
		/// <param name="cultureList"> The CultureList to create XML metadata from </param>
		/// <param name="cultureListXml"> The XML object to populate with metadata </param>
		protected override void createXml(CultureList cultureList, XElement cultureListXml)
		{
			base.createXml(cultureList, cultureListXml);

			// Write Culture List Values
			if (cultureList.Values != null)
			{
				var cultureListValueLoader = new CultureListValueLoader();
				foreach (var cultureListValue in cultureList.Values)
				{
					var cultureListValueXml = cultureListValueLoader.CreateXml(cultureListValue);
					cultureListXml.Add(cultureListValueXml);
				}
			}
		}
		#endregion
	}
}
