/*
 * Configuration for the data function registered as EntityCount. It reports an Integer result type
 * instead of the base Decimal, and passes the configured target attribute as its only parameter.
 */
using System;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.query.datafunction
{
    public class EntityCountDataFunction : DataFunction<EntityCountDataFunction>
    {
        private ParameterCollection _parameters;

        /// <summary>
        /// This overrides the base method, so a caller holding a DataFunction reference also sees
        /// Integer.
        /// </summary>
        public override AttributeType AttributeType() { return entity.AttributeType.Integer; }
        public string TargetAttributeName() { return Properties.String(Names.TargetAttributeName); }
        public EntityCountDataFunction TargetAttributeName(string targetAttributeName) { Properties.String(Names.TargetAttributeName, targetAttributeName); return this; }

        public override ParameterCollection Parameters()
        {
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                // The parameter key is AttributeName, but its value comes from
                // TargetAttributeName, not from the inherited AttributeName property. The
                // collection is built once, on the first call, and reused afterwards.
                _parameters.Add(new Parameter(Names.AttributeName, TargetAttributeName()));
            }
            return _parameters;
        }

        public EntityCountDataFunction() : base(Names.EntityCount)
        {
        }

        public EntityCountDataFunction(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string EntityCount = "EntityCount";
            public const string AttributeName = "AttributeName";
            public const string TargetAttributeName = "TargetAttributeName";
        }
    }
}
