/*
 * Event message naming an app for saving, with a Cancel flag that starts false and that receivers
 * may set.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.EventMessages
{
    public class SaveEventMessage
    {
        public AppViewModel App { get; set; }

        public bool Cancel { get; set; } = false;
    }
}
