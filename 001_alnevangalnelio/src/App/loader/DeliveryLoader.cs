/*
 * Converts a Delivery to and from XML, with install entries under an Installs element and license
 * entries under a Licenses element, each item as its own child. Reading and writing use the same
 * element names, so what createXml writes, createFromXml can read back.
 */
#region

using System.Xml.Linq;
using alnevan.galnelio.utility;

#endregion

namespace alnevan.galnelio.app.loader;

public class DeliveryLoader : alnevan.galnelio.loader.LoaderBase<Delivery>
{
	public DeliveryLoader(alnevan.galnelio.session.SessionInstance session) : base("Delivery", "Delivery", session)
	{
		Session = session;
	}

	/// <summary>
	/// Appends to the delivery's existing InstallDeliveries and LicenseDeliveries collections
	/// rather than replacing them. A missing Installs or Licenses element adds nothing.
	/// </summary>
	protected override void createFromXml(XElement deliveryXml, Delivery delivery)
	{
		var installsXml = deliveryXml.Element("Installs");

		if (installsXml != null)
		{
			foreach (var installXml in installsXml.Elements("Install"))
			{
				// InstallType.Game is passed to GetEnum alongside the Type key. The writer stores
				// Type with ToString, so the enum name round-trips.
				var installDelivery = new InstallDelivery
				{
					Type = installXml.GetEnum("Type", InstallType.Game),
					Name = installXml.GetString("Name")
				};

				delivery.InstallDeliveries.Add(installDelivery);
			}
		}

		var licensesXml = deliveryXml.Element("Licenses");

		if (licensesXml != null)
		{
			foreach (var licenseXml in licensesXml.Elements("License"))
			{
				var licenseDelivery = new LicenseDelivery
				{
					Name = licenseXml.GetString("Name")
				};

				delivery.LicenseDeliveries.Add(licenseDelivery);
			}
		}
	}

	protected override void createXml(Delivery delivery, XElement deliveryXml)
	{
		// A null collection writes no wrapper element, but an empty one still writes an empty
		// Installs or Licenses element.
		if (delivery.InstallDeliveries != null)
		{
			var installsXml = new XElement("Installs");

			foreach (var installDelivery in delivery.InstallDeliveries)
			{
				var installXml = new XElement("Install");
				installXml.SetValue("Type", installDelivery.Type.ToString());
				installXml.SetValue("Name", installDelivery.Name);
				installsXml.Add(installXml);
			}

			deliveryXml.Add(installsXml);
		}

		if (delivery.LicenseDeliveries != null)
		{
			var licensesXml = new XElement("Licenses");

			foreach (var licenseDelivery in delivery.LicenseDeliveries)
			{
				var licenseXml = new XElement("License");
				licenseXml.SetValue("Name", licenseDelivery.Name);
				licensesXml.Add(licenseXml);
			}

			deliveryXml.Add(licensesXml);
		}
	}
}
