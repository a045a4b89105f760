namespace alnevan.galnelio.common
{
    /// <summary>
    /// Names of the XML elements that the loaders and controllers read and write; each name is the
    /// element's own.
    /// </summary>
    public static class Element
    {
        public const string AppName = "AppName";
        public const string Contact = "Contact";
        public const string Contacts = "Contacts";
        public const string ContextParameter = "ContextParameter";
        public const string ContextParameters = "ContextParameters";
        public const string DomainPartitionId = "DomainPartitionId";
        public const string EntityFlowInstance = "EntityFlowInstance";
        public const string EntitySet = "EntitySet";
        public const string IsHostedPartition = "IsHostedPartition";
        public const string Parameter = "Parameter";
        public const string PartitionId = "PartitionId";
        public const string ViewName = "ViewName";
    }
}
