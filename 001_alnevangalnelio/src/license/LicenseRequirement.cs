/*
 * Groups licenses into three lists, AnyLicenses, AllLicenses and NoneOfLicenses. It is stored as
 * an app resource and read and written by LicenseRequirementLoader, as named in its Loader
 * attribute. Both constructors leave every list non-null, and the copy constructor deep-copies
 * each LicenseInfo through LicenseInfo's own copy constructor.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.license.loader;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.license
{
    [Bindable(true)]
    [Loader(typeof(LicenseRequirementLoader))]
    public class LicenseRequirement : AppResourceBase
    {
        private List<LicenseInfo> _anyLicenses;

        private List<LicenseInfo> _allLicenses;

        private List<LicenseInfo> _noneOfLicenses;

        /// <summary>
        /// A requirement built here starts with three empty lists rather than null ones.
        /// </summary>
        public LicenseRequirement() 
        {
            this.AnyLicenses = new List<LicenseInfo>();
            this.AllLicenses = new List<LicenseInfo>();
            this.NoneOfLicenses = new List<LicenseInfo>();
        }

        /// <summary>
        /// Builds independent lists for the copy: each source entry is cloned, so later edits to
        /// either requirement's lists or entries do not affect the other. A null source list yields
        /// an empty list rather than null.
        /// </summary>
        public LicenseRequirement(LicenseRequirement licenseRequirement)
        {
            this.AnyLicenses = new List<LicenseInfo>();
            if (licenseRequirement.AnyLicenses != null)
            {
                foreach (LicenseInfo licenseInfo in licenseRequirement.AnyLicenses)
                {
                    this.AnyLicenses.Add(new LicenseInfo(licenseInfo));
                }
            }
            this.AllLicenses = new List<LicenseInfo>();
            if (licenseRequirement.AllLicenses != null)
            {
                foreach (LicenseInfo licenseInfo in licenseRequirement.AllLicenses)
                {
                    this.AllLicenses.Add(new LicenseInfo(licenseInfo));
                }
            }
            this.NoneOfLicenses = new List<LicenseInfo>();
            if (licenseRequirement.NoneOfLicenses != null)
            {
                foreach (LicenseInfo licenseInfo in licenseRequirement.NoneOfLicenses)
                {
                    this.NoneOfLicenses.Add(new LicenseInfo(licenseInfo));
                }
            }
        }

        [Bindable(true)]
        public List<LicenseInfo> AnyLicenses { get { return _anyLicenses; } set { _anyLicenses = value; } }

        [Bindable(true)]
        public List<LicenseInfo> AllLicenses { get { return _allLicenses; } set { _allLicenses = value; } }

        [Bindable(true)]
        public List<LicenseInfo> NoneOfLicenses { get { return _noneOfLicenses; } set { _noneOfLicenses = value; } }
    }
}
