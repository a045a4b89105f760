/*
 * Nested settings node, created under the name "Data", that holds one optional mode value. Mode is
 * read with EnumOrNull, so a node whose mode was never set gives null instead of an enum member.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class AppData : Propertied
        
    {
        private static class Names
        {
            public const string Data = "Data";
        }

        [Bindable(true)]
        public AppDataMode? Mode()
        {
            return Properties.EnumOrNull<AppDataMode>("Mode");
        }

        public AppData Mode(AppDataMode? mode)
        {
            Properties.Enum("Mode", mode);
            return this;
        }
        
        public AppData() : base(Names.Data)
        {
        }

        public AppData(PropertyCollection properties) : base(properties)
        {
        }
    }
}
