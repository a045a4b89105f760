using System.Runtime.Serialization;

namespace alnevan.galnelio.license
{
    /// <summary>
    /// Defines assignment types for licenses.
    /// </summary>
    [DataContract]
    public enum LicenseAssignmentType
    {
        /// <summary>License is not assigned to any user.</summary>
        [EnumMember] Unassigned,

        /// <summary>Assigned by user.</summary>
        [EnumMember] UserAssignment,

        /// <summary>Assigned by license of token.</summary>
        [EnumMember] TokenAssignment
    }
}
