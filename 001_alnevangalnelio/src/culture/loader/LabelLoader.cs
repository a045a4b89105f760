using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.culture.loader
{
	public class LabelLoader : LoaderBase<Label>
	{
		#region Constructors

		public LabelLoader()
			: base(CultureXml.Label, CultureXml.Labels)
		{
		}

		#endregion

		#region Conversion Methods

		/// <summary>
		/// Populates a Label with values from the given XML data.
		/// </summary>
		/// <param name="appResourceXml">The XML data to take values from.</param>
		/// <param name="appResource">The Label to populate.</param>
		protected override void createFromXml(XElement appResourceXml, Label appResource)
		{
			appResource.Key = appResourceXml.GetString(CultureXml.Key);
			// The label text is the element's inner text; no decoding is applied here, unlike
			// CultureListValueLoader.
			appResource.Value = appResourceXml.Value;
			
		}

		/// <summary>
		/// Populates XML metadata about the given Label
		/// </summary>
		/// <param name="appResource">The Label to create XML metadata from</param>
		/// <param name="appResourceXml">The XML object to populate with metadata</param>
		protected override void createXml(Label appResource, XElement appResourceXml)
		{
			appResourceXml.SetValue(CultureXml.Key, appResource.Key);
			// A null Value writes an empty element, which loads back as an empty string.
			if (appResource.Value != null)
			{
				appResourceXml.Value = appResource.Value;
			}
		}
		#endregion
	}
}
