using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// The loader utility for <see cref="CloseTaskActivitySettings"/>.
    /// </summary>
    public class CloseTaskActivitySettingsLoader : LoaderBase<CloseTaskActivitySettings>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloseTaskActivitySettingsLoader"/> class.
        /// </summary>
        public CloseTaskActivitySettingsLoader()
            : base("CloseTaskSettings", "CloseTaskSettings")
        {
        }

        /// <summary>
        /// Parse the xml and load the corresponding <see cref="CloseTaskActivitySettings"/> instance.
        /// </summary>
        /// <param name="closeTaskXml">The xml string.</param>
        /// <param name="closeTask">The destination instance.</param>
        protected override void createFromXml(XElement closeTaskXml, CloseTaskActivitySettings closeTask)
        {
            // Identifies the task to close by its step name and task name.
            closeTask.StepName = closeTaskXml.GetString("StepName");
            closeTask.TaskName = closeTaskXml.GetString("TaskName");
        }

        /// <summary>
        /// Write the xml based on the given instance.
        /// </summary>
        /// <param name="closeTask">The source <see cref="CloseTaskActivitySettings"/> instance.</param>
        /// <param name="closeTaskXml">The destination xml string.</param>
        protected override void createXml(CloseTaskActivitySettings closeTask, XElement closeTaskXml)
        {
            // Writes the same two element names that createFromXml reads, so the settings
            // round-trip.
            closeTaskXml.SetValue("StepName", closeTask.StepName);
            closeTaskXml.SetValue("TaskName", closeTask.TaskName);
        }
    }
}
