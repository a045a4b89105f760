using System;

namespace alnevan.galnelio.launch
{
    /// <summary>
    /// Indicates the resolution type for login.
    /// </summary>
    [Serializable] 
    public enum LaunchType
    {
        /// <summary>
        /// Requires an access and verification code.
        /// </summary>
        Code,

        /// <summary>
        /// Prompt for password or for access code or verification code.
        /// </summary>
        /// <remarks>
        /// Remaining licenses exist for maximum identified users reached 
        /// to permit anauthenticated people not assigned to a license
        /// to use the activity.
        /// 
        /// Contact has account for current project.
        /// </remarks>
        Prompt,

        /// <summary>
        /// Requires only verification code.
        /// </summary>
        /// <remarks>
        /// Contact has free licenses to run activity.
        /// 
        /// Contact has account for current project.
        /// </remarks>
        Verify
    }
}
