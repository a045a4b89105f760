/*
 * Event message carrying a project's progress percentage, which ProjectExplorerViewModel copies
 * into Progress.
 */
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.EventMessages
{
    public class ProjectProgressEventMessage
    {
        public int PercentComplete { get; set; }
    }
}
