/*
 * Maps UpdateTaskActivitySettings to and from an UpdateTaskSettings element holding four string
 * values: step name, target step, task name and entity transform name. It loads no conditions or
 * child lists, and both methods use the same four element names.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class UpdateTaskActivitySettingsLoader : LoaderBase<UpdateTaskActivitySettings>
    {
        public UpdateTaskActivitySettingsLoader() : 
                base("UpdateTaskSettings", "UpdateTaskSettings")
        {
        }

        protected override void createFromXml(XElement updateTaskXml, UpdateTaskActivitySettings updateTask)
        {
            updateTask.StepName = updateTaskXml.GetString("StepName");
            updateTask.TargetStep = updateTaskXml.GetString("TargetStep");
            updateTask.TaskName = updateTaskXml.GetString("TaskName");
            updateTask.EntityTransformName = updateTaskXml.GetString("EntityTransformName");
        }

        /// <summary>
        /// Every value is written without a default argument, matching the plain GetString reads in
        /// createFromXml.
        /// </summary>
        protected override void createXml(UpdateTaskActivitySettings updateTask, XElement updateTaskXml)
        {
            updateTaskXml.SetValue("StepName", updateTask.StepName);
            updateTaskXml.SetValue("TargetStep", updateTask.TargetStep);
            updateTaskXml.SetValue("TaskName", updateTask.TaskName);
            updateTaskXml.SetValue("EntityTransformName", updateTask.EntityTransformName);
        }
    }
}
