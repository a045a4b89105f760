using System;
using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    /// <summary>
    /// An Entry that attempts to convey an approval decision to the environment.
    /// </summary>
    public class ApprovalEntry : EntryOf<ApprovalEntry>
    {
        /// <summary>
        /// The parameterless entry uses the name "Approval", which matches Names.Approval.
        /// </summary>
        public ApprovalEntry() : base("Approval") {}
        public ApprovalEntry(string name) : base(name) {}
        public ApprovalEntry(PropertyCollection properties) : base(properties) {}

        /// <summary>
        /// Gets the name of this approval (e.g. "Finance Approval").
        /// </summary>
        public string ApprovalName()
        {
            return Properties.String("ApprovalName");
        }

        /// <summary>
        /// Sets the name of this approval (e.g. "Finance Approval").
        /// </summary>
        /// <param name="approvalName">The name to use</param>
        /// <returns>The approval entry with the given name</returns>
        public ApprovalEntry ApprovalName(string approvalName)
        {
            Properties.String("ApprovalName", approvalName);
            return this;
        }

        /// <summary>
        /// Gets the actual approval action to take (i.e. "Approved", "Rejected", ...).
        /// </summary>
        public string ApprovalAction()
        {
            return Properties.String("ApprovalAction");
        }

        /// <summary>
        /// Sets the actual approval action to take (i.e. "Approved", "Rejected", ...).
        /// </summary>
        /// <param name="approvalAction">The action to perform</param>
        /// <returns>The approval entry with the given action</returns>
        public ApprovalEntry ApprovalAction(string approvalAction)
        {
            Properties.String("ApprovalAction", approvalAction);
            return this;
        }

        /// <summary>
        /// Determines if the approval action is custom (as in not the standard approved, rejected, etc.) or not.
        /// </summary>
        public bool IsCustomAction()
        {
            // A missing IsCustomAction flag reads as false.
            return Properties.BoolOrDefault("IsCustomAction", false).Value;
        }

        /// <summary>
        /// Sets a flag indicating whether or not this approval action is custom (as in not the standard approved, rejected, etc.) or not.
        /// </summary>
        /// <param name="isCustomAction">If true, the approval action is custom</param>
        /// <returns>The approval entry with the given information</returns>
        public ApprovalEntry IsCustomAction(bool isCustomAction)
        {
            Properties.Bool("IsCustomAction", isCustomAction);
            return this;
        }

        private static class Names
        {
            public const string Approval = "Approval";
        }
    }
}
