using System;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals {
    // Approval Recipient Group Role

    public class GroupRole : Propertied {

        // role - will equal either a Team Role, Project Role, or Group Role
        public string Role() 
        {
            // Values are kept under the Role and Label keys of this role's own property
            // collection.
            return Properties.String(Names.Role);
        }
        public GroupRole Role(string role)
        {
            Properties.String(Names.Role, role);
            return this;
        }


        // label - is the UI label from the team role, project role, or group role in Group Assignment Configuration
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public GroupRole Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }
        
        /// <summary>
        /// A new group role gets a collection named ApprovalGroupRole, so stored group and name
        /// roles can be told apart.
        /// </summary>
        public GroupRole() : base(Names.ApprovalGroupRole)
        {

        }

        public GroupRole(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Key names are internal, so other classes in this assembly can share them.
        /// </summary>
        internal static class Names
        {
            public const string ApprovalGroupRole = "ApprovalGroupRole";
            public const string Role = "Role";
            public const string Label = "Label";
        }
    }
}
