/*
 * Chronicle feature that stores one EntityDef string under the "EntityDef" key, with a getter and
 * a chaining setter for it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.feature.chronicle
{
    [Bindable(true)]
    public class Chronicle : Feature
    {
        public Chronicle() : base("Chronicle") { }
        public Chronicle(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef() => Properties.String("EntityDef");

        public Chronicle EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }
    }
}
