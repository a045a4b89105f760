using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.location;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.country.loader
{
	/// <summary>
	/// Provides functionality to load a Country
	/// </summary>
	public class CountryLoader : LoaderBase<Country>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CountryLoader()
			: base("Country", "Countries")
		{ }

		/// <summary>
		/// Creates the fields of the given Country from the containing xml
		/// </summary>
		/// <param name="countryXml">The xml to create the Country fields from</param>
		/// <param name="country">The Country to create from the given xml</param>
		protected override void createFromXml(XElement countryXml, Country country)
		{
			// Only the country code and label are mapped.
			country.CountryCode = countryXml.GetString("CountryCode");
			country.Label = countryXml.GetString("Label");
		}

		/// <summary>
		/// Creates the xml containing the given Country
		/// </summary>
		/// <param name="country">A Country</param>
		/// <param name="countryXml">The xml element to write the Country to</param>
		protected override void createXml(Country country, XElement countryXml)
		{
			countryXml.SetValue("CountryCode", country.CountryCode);
			countryXml.SetValue("Label", country.Label);
		}

		/// <summary>
		/// Create a list of Countries from the containing xml
		/// </summary>
		/// <param name="countriesXml">An xml element containing Countries</param>
		public List<Country> CreateListFromXml(XElement countriesXml)
		{
			// Only direct Country children are read; any other elements are ignored.
			return countriesXml.Elements(SingularXmlName).Select(CreateFromXml).ToList();
		}

		/// <summary>
		/// Creates the xml containing the given list of Countries
		/// </summary>
		/// <param name="countries">A list of Countries</param>
		public XElement CreateXmlFromList(List<Country> countries)
		{
			XElement xml = new XElement(PluralXmlName);
			foreach(Country country in countries)
			{
				// The countries are written in list order.
				xml.Add(CreateXml(country));
			}
			return xml;
		}
	}
}
