/*
 * Maps a UserLicenseInfo to and from an XML element for the generic loader base, using element
 * names from LicenseXml, which is imported under both the ResourceNames and XNames aliases.
 * createFromXml reads the same twelve names that createXml writes. A field added to one side must
 * therefore be added to the other for its value to round-trip.
 */
using alnevan.galnelio.account;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using ResourceNames = alnevan.galnelio.license.loader.LicenseXml;
using XNames = alnevan.galnelio.license.loader.LicenseXml;

namespace alnevan.galnelio.license.loader
{
    public class UserLicenseInfoLoader : alnevan.galnelio.loader.LoaderBase<UserLicenseInfo>
    {
        /// <summary>
        /// Passes the single-item and collection element names, plus the session instance, to the
        /// base loader.
        /// </summary>
        public UserLicenseInfoLoader(SessionInstance sessionInstance)
            : base(ResourceNames.UserLicenseInfo, ResourceNames.UserLicenseInfos, sessionInstance){}

        protected override void createFromXml(XElement userLicenseInfoXml, UserLicenseInfo userLicenseInfo)
        {
            userLicenseInfo.CompanyLabel = userLicenseInfoXml.GetString(XNames.CompanyLabel);
            userLicenseInfo.Expiration = userLicenseInfoXml.GetDateTime(XNames.Expiration);
            userLicenseInfo.UserName = userLicenseInfoXml.GetString(XNames.UserName);
            userLicenseInfo.UserFirstName = userLicenseInfoXml.GetString(XNames.UserFirstName);
            userLicenseInfo.UserLastName = userLicenseInfoXml.GetString(XNames.UserLastName);
            // Unassigned is passed as the default for this enum read.
            userLicenseInfo.Status = userLicenseInfoXml.GetEnum<UserLicenseStatus>(XNames.Status, UserLicenseStatus.Unassigned);
            userLicenseInfo.ProductName = userLicenseInfoXml.GetString(XNames.ProductName);
            userLicenseInfo.ProductLabel = userLicenseInfoXml.GetString(XNames.ProductLabel);
            userLicenseInfo.LicenseBatchId = userLicenseInfoXml.GetLong(XNames.LicenseBatchId);
            userLicenseInfo.LicenseId = userLicenseInfoXml.GetLong(XNames.LicenseId);
            userLicenseInfo.LicenseStatus = userLicenseInfoXml.GetString(XNames.LicenseStatus);
            userLicenseInfo.Gifted = userLicenseInfoXml.GetBool(XNames.Gifted);
        }

        protected override void createXml(UserLicenseInfo userLicenseInfo, XElement userLicenseInfoXml)
        {
            userLicenseInfoXml.SetValue(XNames.CompanyLabel, userLicenseInfo.CompanyLabel);
            userLicenseInfoXml.SetValue(XNames.Expiration, userLicenseInfo.Expiration);
            userLicenseInfoXml.SetValue(XNames.UserName, userLicenseInfo.UserName);
            userLicenseInfoXml.SetValue(XNames.UserFirstName, userLicenseInfo.UserFirstName);
            userLicenseInfoXml.SetValue(XNames.UserLastName, userLicenseInfo.UserLastName);
            // Status is written as the enum member's name through ToString, while the other values
            // are passed to SetValue as they are.
            userLicenseInfoXml.SetValue(XNames.Status, userLicenseInfo.Status.ToString());
            userLicenseInfoXml.SetValue(XNames.ProductName, userLicenseInfo.ProductName);
            userLicenseInfoXml.SetValue(XNames.ProductLabel, userLicenseInfo.ProductLabel);
            userLicenseInfoXml.SetValue(XNames.LicenseBatchId, userLicenseInfo.LicenseBatchId);
            userLicenseInfoXml.SetValue(XNames.LicenseId, userLicenseInfo.LicenseId);
            userLicenseInfoXml.SetValue(XNames.LicenseStatus, userLicenseInfo.LicenseStatus);
            userLicenseInfoXml.SetValue(XNames.Gifted, userLicenseInfo.Gifted);
        }
    }
}
