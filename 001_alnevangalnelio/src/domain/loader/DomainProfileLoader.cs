/*
 * Reads and writes DomainProfile settings as XML on top of LoaderBase, which is given the element
 * names "DomainProfile" and "DomainProfiles". createFromXml copies child values into a profile
 * object it is handed, and createXml writes the same values into a given element. Both directions
 * take their child names from the nested Xml constants, so a name changed there changes reading
 * and writing together.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain.loader
{
    public class DomainProfileLoader : LoaderBase<DomainProfile>
    {
        #region Constructors
        public DomainProfileLoader()
            : base(Xml.DomainProfile, Xml.DomainProfiles) { }
        #endregion Constructors

        #region Protected Methods (2)
        protected override void createFromXml(XElement domainProfileXml, DomainProfile domainProfile)
        {
            domainProfile.Label = domainProfileXml.GetString(Xml.Label);
            domainProfile.ContactLabel = domainProfileXml.GetString(Xml.ContactLabel);
            domainProfile.ContactFirstName = domainProfileXml.GetString(Xml.ContactFirstName);
            domainProfile.ContactLastName = domainProfileXml.GetString(Xml.ContactLastName);
            domainProfile.CompanyLabel = domainProfileXml.GetString(Xml.CompanyLabel);
            domainProfile.IsDefault = domainProfileXml.GetBool(Xml.IsDefault);
            // The key is wrapped in DomainProfileKey only when the text is non-empty; otherwise
            // the profile's Key is left as it was.
            string key = domainProfileXml.GetString(Xml.Key);
            if (!string.IsNullOrEmpty(key))
            {
                domainProfile.Key = new DomainProfileKey(key);
            }
        }

        protected override void createXml(DomainProfile domainProfile, XElement domainProfileXml)
        {
            domainProfileXml.SetValue(Xml.Label, domainProfile.Label);
            domainProfileXml.SetValue(Xml.ContactLabel, domainProfile.ContactLabel);
            domainProfileXml.SetValue(Xml.ContactFirstName, domainProfile.ContactFirstName);
            domainProfileXml.SetValue(Xml.ContactLastName, domainProfile.ContactLastName);
            domainProfileXml.SetValue(Xml.CompanyLabel, domainProfile.CompanyLabel);
            domainProfileXml.SetValue(Xml.IsDefault, domainProfile.IsDefault);
            // A profile without a key writes no "Key" child at all.
            if (domainProfile.Key != null)
            {
                domainProfileXml.SetValue(Xml.Key, domainProfile.Key.ToString());
            }
        }
        #endregion Protected Methods

        /// <summary>
        /// Child element names shared by both directions; they are public, so code outside this
        /// loader can use them too.
        /// </summary>
        public static class Xml
        {
            #region Public Constants (9)
            public const string DomainProfile = "DomainProfile";
            public const string DomainProfiles = "DomainProfiles";
            public const string Key = "Key";
            public const string Label = "Label";
            public const string ContactLabel = "ContactLabel";
            public const string CompanyLabel = "CompanyLabel";
            public const string IsDefault = "IsDefault";
            public const string ContactFirstName = "ContactFirstName";
            public const string ContactLastName = "ContactLastName";
            #endregion Public Constants
        }
    }
}
