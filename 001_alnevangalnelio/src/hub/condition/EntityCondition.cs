/*
 * Defines a condition named Entity whose only setting is the kind of entity check it makes, stored
 * as an enum.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition
{
	[Bindable(true)]
	public class EntityCondition : Condition
	{
		private static class Names
		{
			public const string Entity = "Entity";

			public const string Type = "Type";

		}

		public EntityCondition()
			: base("Entity")
		{
		}

		public EntityCondition(PropertyCollection properties)
			: base(properties)
		{
		}

		[Bindable(true)]
		public EntityConditionType ConditionType()
		{
			// The method is ConditionType but the key is Type, and stored properties must use that
			// key; an unset value reads as ExistingEntity.
			return Properties.EnumOrDefault<EntityConditionType>(Names.Type, EntityConditionType.ExistingEntity);
		}

		public EntityCondition ConditionType(EntityConditionType conditionType)
		{
			Properties.Enum<EntityConditionType>(Names.Type, conditionType);
			return this;
		}
	}
}
