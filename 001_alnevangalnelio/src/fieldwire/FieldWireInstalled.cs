/*
 * Carries one flag telling whether FieldWire is installed, with a loader that reads it from and
 * writes it to an XML element under the Xml.IsInstalled name.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.fieldwire
{
	public class FieldWireInstalled
	{
		private bool _isInstalled;
		
		public bool IsInstalled
		{
			get { return _isInstalled; }
			set { _isInstalled = value; }
		}
	}
	
	public class FieldWireInstalledLoader
	{
		public FieldWireInstalled CreateFromXml(XElement fieldWireInstalledXml)
		{
			bool    isInstalled = fieldWireInstalledXml.GetBool(Xml.IsInstalled);

			var     fieldWireInstalled = new FieldWireInstalled
			{
				IsInstalled          = isInstalled,
			};

			return fieldWireInstalled;
		}

		public XElement CreateXml(FieldWireInstalled fieldWireInstalled)
		{
			XElement fieldWireInstalledXml = new XElement(Xml.FieldWireInstalled);
			// Written as an attribute; XLinq turns the bool into "true" or "false".
			fieldWireInstalledXml.SetAttributeValue(Xml.IsInstalled,           fieldWireInstalled.IsInstalled);

			return fieldWireInstalledXml;
		}
	}
}
