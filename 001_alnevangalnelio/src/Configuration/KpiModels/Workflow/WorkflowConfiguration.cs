/*
 * Pairs a source type with the name of the active workflow.
 */
namespace alnevan.galnelio.Configuration.KpiModels.Workflow
{
    public class WorkflowConfiguration
    {
        public SourceType SourceType { get; set; }
        public string ActiveWorkflow { get; set; }
    }
}
