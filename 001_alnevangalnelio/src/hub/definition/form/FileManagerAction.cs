using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.user;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.hub.widget;
using alnevan.galnelio.resourcebuilder.token;
using alnevan.galnelio.resource;
using alnevan.galnelio.hub.extension;

namespace alnevan.galnelio.hub.definition.form
{
    /// <summary>
    /// Form action stored as "FileManagerAction" with no settings of its own.
    /// </summary>
    [Bindable(true)]
    public class FileManagerAction : Form<FileManagerAction>
    {
        public FileManagerAction() : base("FileManagerAction")
        {
        }

        public FileManagerAction(PropertyCollection properties) : base(properties)
        {
        }
    }     
}
