/*
 * Resolve kind with no settings of its own, named File when created new; the other constructor
 * wraps loaded properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    [Bindable(true)]
    public class FileResolve : Resolve
    {
        public FileResolve() : base(Names.File)
        {
        }

        public FileResolve(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string File = "File";
        }
    }
}
