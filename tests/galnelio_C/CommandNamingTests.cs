using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.outflow;
using alnevan.galnelio.workflow;
using Xunit;

namespace Program.Tests.galnelio_C
{
    public class CommandNamingTests
    {
        [Fact]
        public void TheCommandNameIsTheFeatureAndTheCommandMember()
        {
            Assert.Equal("Outflow.Run", CommandHelper.GetCommandName(PlatformFeature.Outflow, OutflowCommand.Run));
            Assert.Equal("Workflow.ExecuteAction", CommandHelper.GetCommandName(PlatformFeature.Workflow, WorkflowCommand.ExecuteAction));
            Assert.Equal("WorkflowConfiguration.SaveWorkflowConfig",
                CommandHelper.GetCommandName(PlatformFeature.WorkflowConfiguration, WorkflowConfigCommand.SaveWorkflowConfig));
        }
    }
}
