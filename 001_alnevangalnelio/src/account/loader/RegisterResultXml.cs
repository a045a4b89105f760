/*
 * Element names for a registration result record and its plural list, covering account, domain,
 * queue and workflow queue ids, a message, and completion, activation and pending-workflow fields.
 */
#pragma warning disable CA1707
namespace alnevan.galnelio.account.loader;

public static class RegisterResultXml
{
    public const string AccountId = @"AccountId";
    public const string DomainId = @"DomainId";
    public const string QueueId = @"QueueId";
    public const string WorkflowQueueId = @"WorkflowQueueId";
    public const string Message = @"Message";
    public const string IsComplete = @"IsComplete";
    public const string ActivationRequired = @"ActivationRequired";
    public const string WorkflowPending = @"WorkflowPending";
    public const string RegisterResult = @"RegisterResult";
    public const string RegisterResults = @"RegisterResults";
}
