/*
 * Two result types: a serializable message and success flag for a password reset, and a plain
 * result for checking a reset key with validity, culture, account id and lock state.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class ResetPasswordResult
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool Success { get; set; }
    }

    public class ValidatePasswordResetKeyResult
    {
        public bool IsValid { get; set; }
        
        public string CultureCode { get; set; }

        public long AccountId { get; set; }

        public bool IsLocked { get; set; }
    }
}
