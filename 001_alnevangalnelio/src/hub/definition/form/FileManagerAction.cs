/*
 * Form definition with no settings of its own: it is named "FileManagerAction" when created new,
 * or it wraps a given property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.view;

namespace alnevan.galnelio.hub.definition.form
{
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
