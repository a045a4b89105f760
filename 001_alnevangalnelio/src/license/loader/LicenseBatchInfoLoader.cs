/*
 * Converts LicenseBatchInfo objects to and from XML elements named LicenseBatchInfo, grouped under
 * LicenseBatchInfos, using the element helpers from the utility namespace.
 * ProductLicenseInfoLoader uses it for the batch list inside a product license reply.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.license.loader
{
    public class LicenseBatchInfoLoader : LoaderBase<LicenseBatchInfo>
    {
        public LicenseBatchInfoLoader(SessionInstance sessionInstance) : base("LicenseBatchInfo", "LicenseBatchInfos", sessionInstance)
        {
        }

        /// <summary>
        /// Reads each field by name. The two dates are assigned only when the parsed value differs
        /// from DateTime.MinValue, so a parsed minimum date leaves the property as it was instead
        /// of overwriting it.
        /// </summary>
        protected override void createFromXml(XElement licenseBatchInfoXml, LicenseBatchInfo licenseBatchInfo)
        {
            licenseBatchInfo.LicenseBatchId = licenseBatchInfoXml.GetLong("LicenseBatchId");
            var expiration = licenseBatchInfoXml.GetDateTime("Expiration");
            if (expiration != System.DateTime.MinValue) 
            {
                licenseBatchInfo.Expiration = expiration;
            }
            licenseBatchInfo.Available = licenseBatchInfoXml.GetLong("Available");
            licenseBatchInfo.Issued = licenseBatchInfoXml.GetLong("Issued");
            licenseBatchInfo.Purchased = licenseBatchInfoXml.GetLong("Purchased");
            var purchaseDate = licenseBatchInfoXml.GetDateTime("PurchaseDate");
            if (purchaseDate != System.DateTime.MinValue)
            {
                licenseBatchInfo.PurchaseDate = purchaseDate;
            }
            licenseBatchInfo.PurchaserFirstName = licenseBatchInfoXml.GetString("PurchaserFirstName");
            licenseBatchInfo.PurchaserLastName = licenseBatchInfoXml.GetString("PurchaserLastName");
        }

        /// <summary>
        /// Writes the same fields that createFromXml reads, so a written element can be read back.
        /// The id and the three counts pass 0 as an extra argument, while dates and names use the
        /// two-argument form.
        /// </summary>
        protected override void createXml(LicenseBatchInfo licenseBatchInfo, XElement licenseBatchInfoXml)
        {
            licenseBatchInfoXml.SetValue("LicenseBatchId", licenseBatchInfo.LicenseBatchId, 0);
            licenseBatchInfoXml.SetValue("Expiration", licenseBatchInfo.Expiration);
            licenseBatchInfoXml.SetValue("Available", licenseBatchInfo.Available, 0);
            licenseBatchInfoXml.SetValue("Issued", licenseBatchInfo.Issued, 0);
            licenseBatchInfoXml.SetValue("Purchased", licenseBatchInfo.Purchased, 0);
            licenseBatchInfoXml.SetValue("PurchaseDate", licenseBatchInfo.PurchaseDate);
            licenseBatchInfoXml.SetValue("PurchaserFirstName", licenseBatchInfo.PurchaserFirstName);
            licenseBatchInfoXml.SetValue("PurchaserLastName", licenseBatchInfo.PurchaserLastName);
        }
    }
}
