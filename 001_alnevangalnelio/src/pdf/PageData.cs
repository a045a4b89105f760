/*
 * Holds the index, size and two rotation angles of one PDF page, and converts them to and from an
 * XElement. PageDataLoader reads each value by name through the GetInt and GetDouble helpers. It
 * writes the values back through SetValue, passing zero as the third argument for every value.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf
{
	public class PageData
	{
		public PageData()
		{
		}

		public int Index { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public int InternalRotationAngle { get; set; }
		public int PageRotationAngle { get; set; }

		public override string ToString()
		{
			return $"Index: {Index}, Width: {Width}, Height: {Height}, IntRot: {InternalRotationAngle}, PageRot: {PageRotationAngle}";
		}
	}

	public static class PageDataLoader
	{
		public static PageData CreateFromXElement(XElement pageDataElement)
		{
			var pageData = new PageData
			{
				Index = pageDataElement.GetInt("index"),
				Width = pageDataElement.GetDouble("width"),
				Height = pageDataElement.GetDouble("height"),
				InternalRotationAngle = pageDataElement.GetInt("internalrotationangle"),
				PageRotationAngle = pageDataElement.GetInt("pagerotationangle")
			};
			return pageData;
		}

		public static XElement CreateXml(PageData pageData)
		{
			// The page element is created in the XFDF namespace, so any code that finds it by
			// qualified name must use this same namespace.
			XNamespace xfdfNamespace = "http://ns.adobe.com/xfdf/";

			var pageDataElement = new XElement(xfdfNamespace + "page");
			pageDataElement.SetValue("index", pageData.Index, 0);
			pageDataElement.SetValue("width", pageData.Width, 0d);
			pageDataElement.SetValue("height", pageData.Height, 0d);
			pageDataElement.SetValue("internalrotationangle", pageData.InternalRotationAngle, 0);
			pageDataElement.SetValue("pagerotationangle", pageData.PageRotationAngle, 0);

			return pageDataElement;
		}
	}
}
