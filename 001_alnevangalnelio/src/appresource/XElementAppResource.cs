using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.appresource
{
	/// <summary>
	/// Stores arbitrary XML as an opaque string between the common resource fields and its caller.
	/// </summary>
	public class XElementAppResourceLoader : AppResourceLoaderBase<XElementAppResource>
	{
    static XElementAppResourceLoader()
    {
    }

		public XElementAppResourceLoader(string singularName, string pluralName) : base(singularName, pluralName)
		{
		}

    protected override void createFromXml(XElement dataSourceXml, XElementAppResource xmlString)
    {
      base.createFromXml(dataSourceXml, xmlString);
			// Captures everything inside the element, including the standard resource fields
			// written by the base loader.
			xmlString.InnerContent = dataSourceXml.GetInnerContent();
    }

	  protected override void createXml(XElementAppResource xmlString, XElement xmlStringXml)
	  {
			base.createXml(xmlString,xmlStringXml);

			// Content must parse as a single root element; anything else is dropped silently, so a
			// save and reload can lose InnerContent.
			if (!string.IsNullOrEmpty(xmlString.InnerContent))
			{
				try
				{
					var parsedXml = XElement.Parse(xmlString.InnerContent);
					xmlStringXml.Add(parsedXml);
				}
				catch (Exception)
				{
					//if the inner content isn't valid xml then ignore it
				}
				
			}
		}

  }

	public class XElementAppResource : AppResourceBase
	{
		public string InnerContent { get; set; }
	}

}
