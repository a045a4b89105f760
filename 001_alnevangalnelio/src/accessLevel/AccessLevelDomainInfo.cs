/*
 * Stores domain-level access level settings as named properties. These are display labels for the
 * admin and standard roles, for the restricted, sensitive and none levels and for clearance, plus
 * three enable flags. Each setting has a getter and a fluent setter that writes the property and
 * returns this, so setters chain. Every key comes from the nested Names constants, which also
 * supply the property name used by the parameterless constructor. The restricted and sensitive
 * flags read as enabled when unset, while the overall IsEnable flag reads as disabled.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.accessLevel
{
    public class AccessLevelDomainInfo : Propertied
    {
        /// <summary>
        /// The default instance is named by Names.AccessLevelDomainInfo. The other constructors
        /// take a custom name or wrap an existing property collection.
        /// </summary>
        public AccessLevelDomainInfo()
            : base(Names.AccessLevelDomainInfo)
        {
        }

        public AccessLevelDomainInfo(string name)
            : base(name)
        {
        }

        public AccessLevelDomainInfo(PropertyCollection properties)
            : base(properties)
        {
        }

        public string AccessLevelAdminRoleLabel()
        {
            return Properties.String(Names.AccessLevelAdminRoleLabel);
        }

        public AccessLevelDomainInfo AccessLevelAdminRoleLabel(string label)
        {
            Properties.String(Names.AccessLevelAdminRoleLabel, label);

            return this;
        }

        public string AccessLevelStandardRoleLabel()
        {
            return Properties.String(Names.AccessLevelStandardRoleLabel);
        }

        public AccessLevelDomainInfo AccessLevelStandardRoleLabel(string label)
        {
            Properties.String(Names.AccessLevelStandardRoleLabel, label);

            return this;
        }

        public string RestrictedLevelLabel()
        {
            return Properties.String(Names.RestrictedLevelLabel);
        }

        public AccessLevelDomainInfo RestrictedLevelLabel(string label)
        {
            Properties.String(Names.RestrictedLevelLabel, label);

            return this;
        }

        public string SensitiveLevelLabel()
        {
            return Properties.String(Names.SensitiveLevelLabel);
        }

        public AccessLevelDomainInfo SensitiveLevelLabel(string label)
        {
            Properties.String(Names.SensitiveLevelLabel, label);

            return this;
        }

        public string NoneLevelLabel()
        {
            return Properties.String(Names.NoneLevelLabel);
        }

        public AccessLevelDomainInfo NoneLevelLabel(string label)
        {
            Properties.String(Names.NoneLevelLabel, label);

            return this;
        }

        public string ClearanceLabel()
        {
            return Properties.String(Names.ClearanceLabel);
        }

        public AccessLevelDomainInfo ClearanceLabel(string label)
        {
            Properties.String(Names.ClearanceLabel, label);

            return this;
        }

        /// <summary>
        /// An unset flag reads as true. The default is passed to BoolOrDefault and repeated after
        /// ?? in case that call still yields null.
        /// </summary>
        public bool IsRestrictedLevelEnable()
        {
            return Properties.BoolOrDefault(Names.IsRestrictedLevelEnable, true) ?? true;
        }

        public AccessLevelDomainInfo IsRestrictedLevelEnable(bool value)
        {
            Properties.Bool(Names.IsRestrictedLevelEnable, value);

            return this;
        }

        public bool IsSensitiveLevelEnable()
        {
            return Properties.BoolOrDefault(Names.IsSensitiveLevelEnable, true) ?? true;
        }

        public AccessLevelDomainInfo IsSensitiveLevelEnable(bool value)
        {
            Properties.Bool(Names.IsSensitiveLevelEnable, value);

            return this;
        }

        /// <summary>
        /// Unlike the two level flags, the whole feature reads as disabled until IsEnable(true) is
        /// stored.
        /// </summary>
        public bool IsEnable()
        {
            return Properties.BoolOrDefault(Names.IsEnable, false) ?? false;
        }

        public AccessLevelDomainInfo IsEnable(bool value)
        {
            Properties.Bool(Names.IsEnable, value);

            return this;
        }


        /// <summary>
        /// These property keys are shared by each getter and setter pair. Renaming one changes
        /// where values are looked up, so data stored under the old key would no longer be read.
        /// </summary>
        public static class Names
        {
            public const string AccessLevelDomainInfo = "AccessLevelDomainInfo";

            public const string AccessLevelAdminRoleLabel = "AccessLevelAdminRoleLabel";

            public const string AccessLevelStandardRoleLabel = "AccessLevelStandardRoleLabel";

            public const string RestrictedLevelLabel = "RestrictedLevelLabel";

            public const string SensitiveLevelLabel = "SensitiveLevelLabel";

            public const string NoneLevelLabel = "NoneLevelLabel";

            public const string ClearanceLabel = "ClearanceLabel";

            public const string IsRestrictedLevelEnable = "IsRestrictedLevelEnable";

            public const string IsSensitiveLevelEnable = "IsSensitiveLevelEnable";

            public const string IsEnable = "IsEnable";
        }
    }
}
