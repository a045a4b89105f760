/*
 * Declares a recertification settings field that adds no properties; it only fixes its type name,
 * "system_RecertificationSettings", used both as the Type value and as the name given by its
 * parameterless constructor.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual.system
{
    public class system_RecertificationSettings : Field<system_RecertificationSettings>
    {
        public override string Type
        {
            get { return Names.system_RecertificationSettings; }
        }

        public system_RecertificationSettings() : base(Names.system_RecertificationSettings) { }

        public system_RecertificationSettings(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string system_RecertificationSettings = "system_RecertificationSettings";
        }
    }
}
