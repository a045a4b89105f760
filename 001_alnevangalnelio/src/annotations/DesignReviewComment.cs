/*
 * Collects the attribute name strings of a design review comment record in a nested Names class,
 * so code can refer to its fields by constant. The names cover assignment and due dates,
 * evaluation and backcheck results, scope, cost and schedule impact, the source file, set, sheet
 * and markup, and the response, workflow and completion fields. CommentEntityDef alone is a full
 * entity definition name, not a plain field name.
 */
namespace alnevan.galnelio.annotations;
#pragma warning disable CA1707


public static class DesignReviewComment
{
    /// <summary>
    /// Every field name here has a value equal to its member name; only CommentEntityDef differs.
    /// </summary>
    public static class Names
    {
        public const string DesignReviewComment = "DesignReviewComment";
        public const string AssignedTo = "AssignedTo";
        public const string DueDate = "DueDate";
        public const string DocumentType = "DocumentType";
        public const string ReferenceNumber = "ReferenceNumber";
        public const string IsCritical = "IsCritical";
        /// <summary>
        /// Evaluation has a date-time, a status and a response, while backcheck has a date-time and
        /// a status.
        /// </summary>
        public const string LastEvaluationDateTime = "LastEvaluationDateTime";
        public const string EvaluationStatus = "EvaluationStatus";
        public const string EvaluationResponse = "EvaluationResponse";
        public const string PotentialScopeImpact = "PotentialScopeImpact";
        public const string PotentialCostImpact = "PotentialCostImpact";
        public const string PotentialScheduleImpact = "PotentialScheduleImpact";
        public const string LastBackcheckDateTime = "LastBackcheckDateTime";
        public const string BackcheckStatus = "BackcheckStatus";
        /// <summary>
        /// The review due date and review duration sit apart from the comment's own DueDate.
        /// </summary>
        public const string CommentReviewDueDate = "CommentReviewDueDate";
        public const string CommentReviewDuration = "CommentReviewDuration";
        public const string DesignReviewFile = "DesignReviewFile";
        public const string DesignReviewSet = "DesignReviewSet";
        public const string Number = "Number";
        public const string Subject = "Subject";
        public const string Description = "Description";
        public const string DiscoveredBy = "DiscoveredBy";
        public const string WorkflowStatus = "WorkflowStatus";
        public const string Status = "Status";
        public const string DesignPhase = "DesignPhase";
        public const string FileName = "FileName";
        public const string MarkupId = "MarkupId";
        public const string MarkupSource = "MarkupSource";
        public const string InternalSource = "InternalSource";
        public const string SheetNumber = "SheetNumber";
        public const string SectionDetail = "SectionDetail";
        public const string Location = "Location";
        public const string Reason = "Reason";
        public const string Category = "Category";
        public const string RequestDate = "RequestDate";
        public const string IncludeInNotifications = "IncludeInNotifications";
        public const string Responsible = "Responsible";
        public const string Response = "Response";
        public const string ResponseDetails = "ResponseDetails";
        public const string CompletedDate = "CompletedDate";
        public const string Comments = "Comments";
        public const string WorkflowStep = "WorkflowStep";
        public const string Page = "Page";

        /// <summary>
        /// Joins the app name and the entity name with a dot, the same shape as
        /// AddressEntityDef.Address.
        /// </summary>
        public const string CommentEntityDef = "alnevan_AEC_DesignReviewComments.DesignReviewComment";
    }
}
