namespace alnevan.galnelio.kpi.domain.apps.activities
{
    /// <summary>
    /// Describe the type of the reference.
    /// </summary>
    public enum runEntityOutwardReferenceType
    {
        /// <summary>
        /// A SupportingDocument
        /// </summary>
        SupportingDocument,
        /// <summary>
        /// An Activity link
        /// </summary>
        CompositeDocument,
        /// <summary>
        /// An Activity with approval CompDoc
        /// </summary>
        ApprovalCompositeDocument,
        /// <summary>
        /// A form letter link
        /// </summary>
        FormLetterDocument,
        /// <summary>
        /// A View
        /// </summary>
        View
    }
}
