/*
 * Settings-free log action named "FileCompare"; every value it stores comes from LogAction.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileCompare : LogAction<FileCompare>
    {
        public FileCompare() : base("FileCompare")
        {
        }

        public FileCompare(PropertyCollection properties) : base(properties)
        {
        }
    }
}
