/*
 * Report parameter that refers to entities through the EntityDef string, an IsOneToOne flag
 * defaulting to false, and a Values string. It mirrors EntityFilterValue without a comparison;
 * Values is stored as one string and not parsed here.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.parametervalues
{
    public sealed class EntityDataStoreParameterValue : DataStoreParameterValue
    {
        public EntityDataStoreParameterValue() : base(nameof(EntityDataStoreParameterValue))
        {
        }

        public EntityDataStoreParameterValue(PropertyCollection properties) : base(properties)
        {
        }

        public string EntityDef() => Properties.String("EntityDef");

        public EntityDataStoreParameterValue EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);

            return this;
        }

        public bool IsOneToOne() => Properties.BoolOrDefault("IsOneToOne", false).Value;

        public EntityDataStoreParameterValue IsOneToOne(bool isOneToOne)
        {
            Properties.Bool("IsOneToOne", isOneToOne);

            return this;
        }

        /// <summary>
        /// The base IsMultiValue flag is separate from Values, which stays one string either way.
        /// </summary>
        public string Values() => Properties.String("Values");

        public EntityDataStoreParameterValue Values(string values)
        {
            Properties.String("Values", values);

            return this;
        }
    }
}
