/*
 * Parameter type that refers to an entity definition by name and may allow several values.
 * DataSourceHelper treats two same-named entity parameters as clashing when their EntityDef or
 * AllowMultiple differ.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.datasource.parameter
{
    [Bindable(true)]
    public sealed class EntityDataStoreParameter : DataStoreParameter
    {
        public EntityDataStoreParameter()
            : base("EntityDataStoreParameter")
        {
        }

        public EntityDataStoreParameter(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string? EntityDef() => Properties.String("EntityDef");

        public EntityDataStoreParameter EntityDef(string? entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }

        /// <summary>
        /// An unset value reads as false, so multiple values are off by default.
        /// </summary>
        [Bindable(true)]
        public bool AllowMultiple() => Properties.BoolOrDefault("AllowMultiple", false)!.Value;

        public EntityDataStoreParameter AllowMultiple(bool allowMultiple)
        {
            Properties.Bool("AllowMultiple", allowMultiple);
            return this;
        }
    }
}
