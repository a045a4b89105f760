/*
 * Turns a serialized property collection back into a typed condition object, and copies conditions
 * by the same route. CreateCondition reads the collection's PropertyName and picks the matching
 * condition class, handing it the whole collection. CloneCondition clones the properties first and
 * then goes through CreateCondition, so the copy is a fresh object of whatever type the name
 * selects, holding its own property data. A name with no case here yields null from both methods.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.condition {
	public static class ConditionFactory {

        //optimization, essentially re-serialize condition from and back to json properties collection
        public static Condition CloneCondition(Condition condition) {
            if (condition == null)
                return null;
            // The clone's type comes from the cloned PropertyName, so a condition whose name has
            // no case below clones to null.
            return CreateCondition(condition.Properties.Clone());
		}

        public static Condition CreateCondition(PropertyCollection properties)
		{
			// Names match exactly and case-sensitively, as C# string switches do; for example
			// "AnyOf" builds an AnyOfCondition while "anyOf" falls through to null.
			switch (properties.PropertyName)
			{
				case "AccessLevel":
					return new AccessLevelCondition(properties);
				case "AllOf":
					return new AllOfCondition(properties);
				case "AnyOf":
					return new AnyOfCondition(properties);
				case "NoneOf":
					return new NoneOfCondition(properties);
				case "Count":
					return new CountCondition(properties);
				case "Data":
					return new DataCondition(properties);
				case "Items":
					return new ItemsCondition(properties);
				case "Link":
					return new LinkCondition(properties);
				case "LinkIn":
					return new LinkInCondition(properties);
				case "Lineage":
					return new LineageCondition(properties);
				case "TaskStatus":
					return new TaskStatusCondition(properties);
				case "Constant":
					return new ConstantCondition(properties);
				case "Match":
					return new MatchCondition(properties);
                case "Flag":
                    return new FlagCondition(properties);
                case "HubPath":
					return new HubPathCondition(properties);
                case "Variable":
                    return new VariableCondition(properties);
                case "WorkBreakdown":
					return new WorkBreakdownCondition(properties);
                case "WorkBreakdownSegmentValue":
					return new WorkBreakdownSegmentValueCondition(properties);
				case "Entity":
					return new EntityCondition(properties);
				case "Permission":
					return new PermissionCondition(properties);
				case "Transport":
					return new TransportCondition(properties);
				case "ConfigurationData":
					return new ConfigurationDataCondition(properties);
				case "Setting":
					return new SettingCondition(properties);
				case "Contact":
					return new ContactCondition(properties);
				case "Company":
					return new CompanyCondition(properties);
				case "AttributeState":
					return new AttributeStateCondition(properties);
				case "Parameter":
					return new ParameterCondition(properties);
				case "Visual":
					return new VisualCondition(properties);
				case "PathedPartition":
					return new PathedPartitionCondition(properties);
				case "CostSetting":
					return new CostSettingCondition(properties);
				case "CurrencySetting":
					return new CurrencySettingCondition(properties);
				case "EnvironmentSetting":
					return new EnvironmentSettingCondition(properties);
				case "AccountData":
					return new AccountDataCondition(properties);
                case "DataTag":
                    return new DataTagCondition(properties);
                case "Share":
					return new ShareCondition(properties);
				case "ReferenceEvaluation":
					return new ReferenceEvaluationCondition(properties);
				case "DomainSetting":
					return new DomainSettingCondition(properties);
				case "DefaultData":
					return new DefaultDataCondition(properties);
				case "Worksheet":
					// The serialized name Worksheet differs from the class name, and the class
					// lives in another namespace, so renaming either side changes which stored
					// conditions map here.
					return new definition.embeddedworksheet.EmbeddedWorksheetCondition(properties);
                case "EntityFlow":
                    return new EntityFlowCondition(properties);
				case "Expression":
					return new ExpressionCondition(properties);
			}
			// Unknown names fall through to this point; callers get null, not an exception.
			return null;
		}
	}
}
