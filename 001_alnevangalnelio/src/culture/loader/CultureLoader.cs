/*
 * Converts Culture objects, and the CultureCollection that holds them, to and from XML using the
 * names in CultureXml. The list methods handle the collection-level values and pass each Culture
 * element to the inherited CreateFromXml and CreateXml. The per-culture code, imported cultures
 * and labels are handled in the createFromXml and createXml overrides.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.culture.loader
{
	public class CultureLoader : LoaderBase<Culture>
	{
		#region Constructors
		/// <summary>
		/// Gives the base the element names for one culture and for the list.
		/// </summary>
		public CultureLoader() : base(CultureXml.Culture, CultureXml.Cultures)
		{
		}
		#endregion

		/// <summary>
		/// Reads the list-level values from the Cultures element, then reads only its direct
		/// Culture children, because Elements does not search deeper in the tree.
		/// </summary>
		public CultureCollection CreateListFromXml(XElement culturesXml)
		{
			var cultures = new CultureCollection();
			cultures.ImportCultures = culturesXml.GetString(CultureXml.ImportCultures);
			cultures.IsProtected = culturesXml.GetBool(AppResourceXml.IsProtected);
			// Falls back to "Default" when AppHostType is missing, and Name falls back to an empty
			// string; ImportCultures and IsProtected get no explicit default.
			cultures.AppHostType = culturesXml.GetString(AppResourceXml.AppHostType, "Default");
			cultures.Name = culturesXml.GetString(AppResourceXml.Name, string.Empty);
			var cultureElements = culturesXml.Elements(CultureXml.Culture);
			foreach (var cultureXml in cultureElements)
			{
				var culture = CreateFromXml(cultureXml);
				cultures.Cultures.Add(culture);
			}
			return cultures;
		}

		/// <summary>
		/// Mirrors CreateListFromXml: it writes the same four list values, then one element per
		/// culture in collection order.
		/// </summary>
		public XElement CreateListXml(CultureCollection cultures)
		{
			var culturesXml = new XElement(CultureXml.Cultures);
			culturesXml.SetValue(CultureXml.ImportCultures, cultures.ImportCultures);
			culturesXml.SetValue(AppResourceXml.IsProtected, cultures.IsProtected);
			culturesXml.SetValue(AppResourceXml.AppHostType, cultures.AppHostType);
			culturesXml.SetValue(AppResourceXml.Name, cultures.Name);
			foreach (var culture in cultures.Cultures)
			{
				culturesXml.Add(CreateXml(culture));
			}
			return culturesXml;
		}

		#region Conversion Methods

		/// <summary>
		/// Populates a Culture with values from the given XML data.
		/// </summary>
		/// <param name="appResourceXml">The XML data to take values from.</param>
		/// <param name="appResource">The Culture to populate.</param>
		protected override void createFromXml(XElement appResourceXml, Culture appResource)
		{
			appResource.Code = appResourceXml.GetString(CultureXml.Code);
			appResource.ImportCultures = appResourceXml.GetString(CultureXml.ImportCultures);

			// A culture with no Labels element keeps whatever its Labels already holds.
			var labelsXml = appResourceXml.Element(CultureXml.Labels);
			if (labelsXml != null)
			{
				var labels = labelsXml.Elements(CultureXml.Label);
				foreach (var labelXml in labels)
				{
					var label = new Label
					{
						Key = labelXml.GetString(CultureXml.Key),
						Value = labelXml.Value
					};

					// On duplicate keys the first label wins and later ones are skipped without
					// error; two Label elements with key "A" leave only the first value.
					if (!appResource.Labels.ContainsKey(label.Key))
					{
						appResource.Labels.Add(label.Key, label);
					}
				}
			}
		}

		/// <summary>
		/// Populates XML metadata about the given Culture
		/// </summary>
		/// <param name="appResource">The Culture to create XML metadata from</param>
		/// <param name="appResourceXml">The XML object to populate with metadata</param>
		protected override void createXml(Culture appResource, XElement appResourceXml)
		{
			appResourceXml.SetValue(CultureXml.Code, appResource.Code);
			appResourceXml.SetValue(CultureXml.ImportCultures, appResource.ImportCultures);

			// The Labels element is left out when there are no labels, matching how the reader
			// treats a missing Labels element.
			if (appResource.Labels != null && appResource.Labels.Count > 0)
			{
				var labelsXml = new XElement(CultureXml.Labels);

				foreach (var label in appResource.Labels.Values)
				{
					var labelXml = new XElement(CultureXml.Label);
					labelXml.SetValue(CultureXml.Key, label.Key);

					// A null value leaves the element's text unset, because assigning null to
					// XElement.Value throws.
					if (label.Value != null)
					{
						labelXml.Value = label.Value;
					}

					labelsXml.Add(labelXml);
				}

				appResourceXml.Add(labelsXml);
			}
		}
		#endregion
	}
}
