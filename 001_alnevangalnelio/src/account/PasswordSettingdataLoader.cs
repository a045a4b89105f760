/*
 * Maps PasswordSettingData to and from XML through LoaderBase, which calls the two overrides to
 * fill or read an element. The five complexity minimums use shorter XML tags than their property
 * names, so the reading and writing overrides must use the same tags for a round trip to work.
 * PasswordSettingData carries the eleven policy values, with a copy constructor and a conversion
 * to PasswordSettings that keeps only the complexity part.
 */
namespace alnevan.galnelio.account
{
    using alnevan.galnelio.loader;
    using System.Xml.Linq;

    using alnevan.galnelio.utility;
    using alnevan.galnelio.common;
    using alnevan.galnelio.kpi.onboarding;
    using System.Runtime.Serialization;

    public class PasswordSettingDataLoader : LoaderBase<PasswordSettingData>
    {
        /// <summary>
        /// Hands LoaderBase the two element names, singular and plural, that this loader works
        /// under.
        /// </summary>
        public PasswordSettingDataLoader()
            : base("PasswordSetting", "PasswordSettings")
        {
        }

        /// <summary>
        /// The XML tags differ from the property names: "UpperCaseCount" fills MinUpperCaseCount,
        /// "NumCount" fills MinNumCount and "SpecCount" fills MinSpecialCount; these five reads
        /// pass no fallback value.
        /// </summary>
        protected override void createFromXml(XElement passwordSettingDataXml, PasswordSettingData passwordSettingData)
        {
            passwordSettingData.MinLength = passwordSettingDataXml.GetInt("MinLength");
            passwordSettingData.MinUpperCaseCount = passwordSettingDataXml.GetInt("UpperCaseCount");
            passwordSettingData.MinLowerCaseCount = passwordSettingDataXml.GetInt("LowerCaseCount");
            passwordSettingData.MinNumCount = passwordSettingDataXml.GetInt("NumCount");
            passwordSettingData.MinSpecialCount = passwordSettingDataXml.GetInt("SpecCount");

            // These reads pass fallback values: expiration off with 90 days, one non-repeated
            // password, and lockout off after 3 attempts for 5 minutes.
            passwordSettingData.PasswordExpirationEnabled = passwordSettingDataXml.GetBool("PasswordExpirationEnabled", false);
            passwordSettingData.ExpirationDays = passwordSettingDataXml.GetInt("ExpirationDays", 90);
            passwordSettingData.NonRepeatPasswordCount = passwordSettingDataXml.GetInt("NonRepeatPasswordCount", 1);
            passwordSettingData.FailedLoginLockoutEnabled = passwordSettingDataXml.GetBool("FailedLoginLockoutEnabled", false);
            passwordSettingData.FailedLoginLockoutAttemptCount = passwordSettingDataXml.GetInt("FailedLoginLockoutAttemptCount", 3);
            passwordSettingData.FailedLoginLockoutMinutes = passwordSettingDataXml.GetInt("FailedLoginLockoutMinutes", 5);
        }

        /// <summary>
        /// Writes all eleven values under the same tags createFromXml reads, so an object written
        /// and read back keeps every field.
        /// </summary>
        protected override void createXml(PasswordSettingData passwordSettingData, XElement passwordSettingDataXml)
        {
            passwordSettingDataXml.SetValue("MinLength", passwordSettingData.MinLength);
            passwordSettingDataXml.SetValue("UpperCaseCount", passwordSettingData.MinUpperCaseCount);
            passwordSettingDataXml.SetValue("LowerCaseCount", passwordSettingData.MinLowerCaseCount);
            passwordSettingDataXml.SetValue("NumCount", passwordSettingData.MinNumCount);
            passwordSettingDataXml.SetValue("SpecCount", passwordSettingData.MinSpecialCount);
            passwordSettingDataXml.SetValue("PasswordExpirationEnabled", passwordSettingData.PasswordExpirationEnabled);
            passwordSettingDataXml.SetValue("ExpirationDays", passwordSettingData.ExpirationDays);
            passwordSettingDataXml.SetValue("NonRepeatPasswordCount", passwordSettingData.NonRepeatPasswordCount);

            passwordSettingDataXml.SetValue("FailedLoginLockoutEnabled", passwordSettingData.FailedLoginLockoutEnabled);
            passwordSettingDataXml.SetValue("FailedLoginLockoutAttemptCount", passwordSettingData.FailedLoginLockoutAttemptCount);
            passwordSettingDataXml.SetValue("FailedLoginLockoutMinutes", passwordSettingData.FailedLoginLockoutMinutes);
        }
    }

    /// <summary>
    /// Serializable password policy: five complexity minimums plus expiration, reuse and
    /// failed-login lockout settings.
    /// </summary>
    [DataContract]
    public class PasswordSettingData
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public PasswordSettingData() { }

        /// <summary>
        /// Copies all eleven properties one by one; a property added to the class must be added
        /// here too or copies will silently drop it, and a null source throws.
        /// </summary>
        public PasswordSettingData(PasswordSettingData source)
        {
            MinLength = source.MinLength;
            MinUpperCaseCount = source.MinUpperCaseCount;
            MinLowerCaseCount = source.MinLowerCaseCount;
            MinNumCount = source.MinNumCount;
            MinSpecialCount = source.MinSpecialCount;
            PasswordExpirationEnabled = source.PasswordExpirationEnabled;
            ExpirationDays = source.ExpirationDays;
            NonRepeatPasswordCount = source.NonRepeatPasswordCount;
            FailedLoginLockoutEnabled = source.FailedLoginLockoutEnabled;
            FailedLoginLockoutAttemptCount = source.FailedLoginLockoutAttemptCount;
            FailedLoginLockoutMinutes = source.FailedLoginLockoutMinutes;
        }

        // * * * * * * * * * * * * * * * * * * * * * *
        // * DataMembers
        // * * * * * * * * * * * * * * * * * * * * * *

        [DataMember]
        public int MinLength { get; set; }

        [DataMember]
        public int MinUpperCaseCount { get; set; }

        [DataMember]
        public int MinLowerCaseCount { get; set; }

        [DataMember]
        public int MinNumCount { get; set; }

        [DataMember]
        public int MinSpecialCount { get; set; }

        [DataMember]
        public bool PasswordExpirationEnabled { get; set; }

        [DataMember]
        public int ExpirationDays { get; set; }

        [DataMember]
        public int NonRepeatPasswordCount { get; set; }

        [DataMember]
        public bool FailedLoginLockoutEnabled { get; set; }

        [DataMember]
        public int FailedLoginLockoutAttemptCount { get; set; }

        [DataMember]
        public int FailedLoginLockoutMinutes { get; set; }

        /// <summary>
        /// Only the length and character-class minimums carry over, with MinNumCount becoming
        /// minNumberCount; the expiration, reuse and lockout settings are not part of the result.
        /// </summary>
        public PasswordSettings ToPasswordSettings()
        {
            return new PasswordSettings
            {
                minLength = MinLength,
                minUpperCaseCount = MinUpperCaseCount,
                minLowerCaseCount = MinLowerCaseCount,
                minNumberCount = MinNumCount,
                minSpecialCount = MinSpecialCount
            };
        }
    }
}
