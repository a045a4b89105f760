/*
 * Defines a type condition named DomainSetting with one string, Name, marked as the display label
 * and stored under a literal key.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition
{
    public class DomainSettingCondition : TypeCondition<DomainSettingCondition>
    {
        public DomainSettingCondition() : base("DomainSetting")
        {
        }

        public DomainSettingCondition(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        [DisplayLabel]
        public string Name()
        {
            // The key is a literal here and in the setter, so the two strings must be kept equal.
            return Properties.String("Name");
        }

        public DomainSettingCondition Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }
    }
}
