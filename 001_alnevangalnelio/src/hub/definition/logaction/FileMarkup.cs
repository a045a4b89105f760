/*
 * Settings-free log action named "FileMarkup"; every value it stores comes from LogAction.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileMarkup : LogAction<FileMarkup>
    {
        public FileMarkup() : base("FileMarkup")
        {
        }

        public FileMarkup(PropertyCollection properties) : base(properties)
        {
        }
    }
}
