/*
 * An item action with no settings of its own. The parameterless constructor passes the name
 * PrintQRCodeToPDF to ItemAction, matching Names.PrintQRCodeToPDF, and the other constructor wraps
 * an existing property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class PrintQRCodeToPDFItemAction : ItemAction
	{
		public PrintQRCodeToPDFItemAction() : base("PrintQRCodeToPDF")
		{
		}

		public PrintQRCodeToPDFItemAction(PropertyCollection properties) : base(properties)
		{
		}

		public static class Names
		{
			public const string PrintQRCodeToPDF = "PrintQRCodeToPDF";
		}
	}
}
