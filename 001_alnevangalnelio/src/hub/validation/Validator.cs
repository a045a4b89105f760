using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using System;

namespace alnevan.galnelio.hub.validation
{
	/// <summary>
	/// Abstract base for checkers bound to one validation rule and a resolver for expression
	/// context; subclasses implement IsValid and can call IsConditionMet to test the rule's
	/// condition.
	/// </summary>
	public abstract class Validator
	{
		private readonly Validation _validation;
		private Func<IParsedExpressionContextAdapter> _parsedExpressionContextResolver;

		public Validator(Validation validation, Func<IParsedExpressionContextAdapter> parsedExpressionContextResolver)
		{
			_validation = validation;
			_parsedExpressionContextResolver = parsedExpressionContextResolver;
		}

		public Validation Validation()
		{
			return _validation;
		}

		public abstract bool IsValid(EntityData? entityData, EntityData? parentEntityData, string? attributeName);
		
		protected bool IsConditionMet(EntityData? entityData)
		{
			// With no rule or no condition this returns true; otherwise the same entity data is
			// passed as both data arguments, along with the stored context resolver.
			if (_validation?.Condition() is { } condition)
			{
				return ConditionEvaluator.Evaluate(condition, entityData, entityData,
					null, null, null, null, _parsedExpressionContextResolver);
			}

			return true;
		}
	}
}
