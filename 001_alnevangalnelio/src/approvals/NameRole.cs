using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals {
    // Approval Recipient Name Roles

    public class NameRole : Propertied {

        // role - will equal either a Team Role, Project Role, or Group Role
        public string Role() 
        {
            // Stored under the Role key of this role's own property collection.
            return Properties.String(Names.Role);
        }
        public NameRole Role(string role)
        {
            Properties.String(Names.Role, role);
            return this;
        }


        // label - is the UI label from the team role, project role, or group role in Group Assignment Configuration
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public NameRole Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        
        /// <summary>
        /// A new name role gets a collection named ApprovalNameRole, kept apart from group roles.
        /// </summary>
        public NameRole() : base(Names.ApprovalNameRole)
        {

        }

        public NameRole(PropertyCollection properties) : base(properties) { }

        internal static class Names
        {
            public const string ApprovalNameRole = "ApprovalNameRole";
            public const string Role = "Role";
            public const string Label = "Label";
        }
    }
}
