/*
 * Log action named "FileView" with a CanMarkup flag, kept under the same key name as in FileOpen
 * and with the same true default.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileView : LogAction<FileView>
    {
        public FileView() : base("FileView")
        {
        }

        public FileView(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public bool CanMarkup()
        {
            // True is passed as the default, so a view allows markup unless the flag is stored as
            // false.
            return Properties.BoolOrDefault(Names.CanMarkup, true).Value;
        }

        public FileView CanMarkup(bool canMarkup)
        {
            Properties.Bool(Names.CanMarkup, canMarkup);
            return this;
        }

        private static class Names
        {
            public const string CanMarkup = "CanMarkup";
        }

    }
}
