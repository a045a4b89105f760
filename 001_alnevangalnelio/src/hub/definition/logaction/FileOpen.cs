/*
 * Log action named "FileOpen" with one CanMarkup flag and a setter that returns this object for
 * chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileOpen : LogAction<FileOpen>
    {
        public FileOpen() : base("FileOpen")
        {
        }

        public FileOpen(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public bool CanMarkup()
        {
            // True is passed as the default, so markup is allowed until the flag is stored as
            // false.
            return Properties.BoolOrDefault(Names.CanMarkup, true).Value;
        }

        public FileOpen CanMarkup(bool canMarkup)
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
