using System;

namespace alnevan.galnelio.launch
{
    /// <summary>
    /// How the person will be allowed to enter into Profile only.
    /// </summary>
    [Serializable] 
    public enum LaunchMode
    {
        /// <summary>
        /// A password is required.
        /// </summary>
        Password,

        /// <summary>
        /// Only an access code is required.
        /// </summary>
        AccessCode,

        /// <summary>
        /// Only a verify code is required.
        /// </summary>
        VerifyCodeOnly
    }
}
