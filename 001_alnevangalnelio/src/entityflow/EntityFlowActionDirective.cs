/*
 * Base type for entity-flow post-action directives with an optional Use value. EnumOrNull makes an
 * unset Use read as null, not as a default member. The setter accepts null and returns the
 * directive for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entityflow
{
    public abstract class EntityFlowActionDirective : Propertied
	{
        private static class Names
        {
            public const string Use = "Use";
        }

		/// <summary>
		/// Gets or sets the directive use
		/// </summary>
		[Bindable(true)]
		public EntityFlowActionUse? Use()
		{
			// Returns null when no Use property is stored.
			return Properties.EnumOrNull<EntityFlowActionUse>(Names.Use);
		}

		public EntityFlowActionDirective Use(EntityFlowActionUse? use)
		{
			Properties.Enum(Names.Use, use);
			return this;
		}

        public EntityFlowActionDirective(string name) : base(name) { }
        public EntityFlowActionDirective(PropertyCollection properties) : base(properties) { }
    }
}
