/*
 * Declares a package select field with no settings of its own; it defines only its type name,
 * "system_PackageSelect", which serves as both the Type value and the name given by its
 * parameterless constructor.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual.system
{
    public class system_PackageSelect : Field<system_PackageSelect>
    {
        public override string Type
        {
            get { return Names.system_PackageSelect; }
        }

        public system_PackageSelect() : base(Names.system_PackageSelect) { }

        public system_PackageSelect(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string system_PackageSelect = "system_PackageSelect";
        }
    }
}
