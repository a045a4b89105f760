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
			// Captures everything inside the element except the Capabilities list
			// written by the base loader, whose other fields are attributes.
			var contentXml = new XElement(dataSourceXml);
			contentXml.Elements(AppResourceXml.Capabilities).Remove();
			xmlString.InnerContent = contentXml.GetInnerContent();
    }

	  protected override void createXml(XElementAppResource xmlString, XElement xmlStringXml)
	  {
			base.createXml(xmlString,xmlStringXml);

			// Content may hold any number of root elements; content that is not valid XML is kept
			// as text.
			if (!string.IsNullOrEmpty(xmlString.InnerContent))
			{
				try
				{
					var parsedXml = XElement.Parse("<root>" + xmlString.InnerContent + "</root>");
					xmlStringXml.Add(parsedXml.Nodes());
				}
				catch (Exception)
				{
					//if the inner content isn't valid xml then keep it as text
					xmlStringXml.Add(new XText(xmlString.InnerContent));
				}
				
			}
		}

  }

	public class XElementAppResource : AppResourceBase
	{
		public string InnerContent { get; set; }
	}

}
