using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    /// <summary>
    /// Wraps loaded password settings with a completion flag and error text.
    /// </summary>
    [DataContract]
    public class PasswordSettingsDataResult
    {
        [DataMember]
        public bool IsComplete { get; set; }

        [DataMember]
        public PasswordSettingData PasswordSettingsData { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
