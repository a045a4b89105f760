using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

/// <summary>
/// Boolean condition of the task for the attribute named "value" of the task with task definition guid of "Task Definition GUID" (can also be a task template guid or a list of task template guids or task definition guids, separated by commas) has:
/// <br /> * Null value if "Type" is equal to the value "NULL"
/// <br /> * Non-null value if "Type" is equal to "NOT_NULL"
/// <br /> * Value contains substring expression evaluated to "Non-Case-Sensitive String or Expression", ignoring case if "Type" is equal to "CONTAINS"
/// <br /> * Value not contains substring expression evaluated to "Non-Case-Sensitive String or Expression", ignoring case if "Type" is equal to "NOT_CONTAINS"
/// <br /> * Value equals to expression evaluated to "Non-Case-Sensitive String or Expression", ignoring case if "Type" is equal to "EQUALS"
/// <br /> * Value not equals to expression evaluated to "Non-Case-Sensitive String or Expression", ignoring case if "Type" is equal to "NOT_EQUALS"
/// <br /> * Value equals to expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "EQUALS_CASE_SENSITIVE"
/// <br /> * Value not equals to expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "NOT_EQUALS_CASE_SENSITIVE"
/// <br /> * Value starts with substring expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "STARTS_WITH"
/// <br /> * Value not starts with substring expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "NOT_STARTS_WITH"
/// <br /> * Value ends with substring expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "ENDS_WITH"
/// <br /> * Value not ends with substring expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "NOT_ENDS_WITH"
/// <br /> * Value contains substring expression evaluated to "Non-Case-Sensitive String or Expression",  not ignoring case if "Type" is equal to "CONTAINS_CASE_SENSITIVE"
/// <br /> * Value not contains substring expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "NOT_CONTAINS_CASE_SENSITIVE"
/// <br /> * Value matches to regular expression expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "MATCHES_REGEX"
/// <br /> * Value does not matches to regular expression expression evaluated to "Non-Case-Sensitive String or Expression", not ignoring case if "Type" is equal to "NOT_MATCHES_REGEX"
/// <br />
/// <br /> If "Task Definition GUID" is empty, then the task where this condition is being evaluated.
/// <br /> If "Type" is empty, then "CONTAINS"
/// <br />
/// <br /> Use case: Show a warning when task creation or complete if the same value is found on other related tasks
/// </summary>
[Bindable(true)]
public class TaskStatusCondition : Condition
{
	/// <summary>
	/// Guid of the task of which to get the value (can also be a task definition guid or a task template guid, or a list of task definitions guids and task template guids, separated by commas). If empty, then the task where this condition is being evaluated
	/// </summary>
	[Bindable(true)]
	[TaskDefEditor]
	public string TaskDef() => Properties.String(Names.TaskDef);
	/// <summary>
	/// Null or empty means the task where the condition is evaluated; several definition or
	/// template guids may be given comma-separated.
	/// </summary>
	public TaskStatusCondition TaskDef(string taskDef)
	{
		Properties.String(Names.TaskDef, taskDef);
		return this;
	}

    /// <summary>
    /// Get the value of the task with state
    /// </summary>
    [Bindable(true)]
	public string State() => Properties.String(Names.State);
	public TaskStatusCondition State(string state)
	{
		Properties.String(Names.State, state);
		return this;
	}
	
	/// <summary>
	/// If "Type" contains the word "CASE_SENSITIVE", then the condition is evaluated case sensitively
	/// If "Type" is empty, then "CONTAINS"
	/// </summary>
	[Bindable(true)]
	public DataConditionType ConditionType() => Properties.EnumOrDefault<DataConditionType>("Type", DataConditionType.Contains);
	public TaskStatusCondition ConditionType(DataConditionType type)
	{
		Properties.Enum<DataConditionType>("Type", type);
		return this;
	}
	
	/// <summary>
	/// Value to compare to the value of the task
	/// </summary>
	[Bindable(true)]
	public string Value() => Properties.String(Names.Value);
	public TaskStatusCondition Value(string value)
	{
		Properties.String(Names.Value, value);
		return this;
	}

	/// <summary>
	/// Scope of task search
	/// If "Scope" is empty, then task search is within the same project
	/// </summary>
	public TaskStatusScope Scope() => Properties.EnumOrDefault<TaskStatusScope>(Names.Scope, TaskStatusScope.Default);
	public TaskStatusCondition Scope(TaskStatusScope scope)
	{
		Properties.Enum<TaskStatusScope>(Names.Scope, scope);
		return this;
	}

	/// <summary>
	/// Additional info if there is coming from task template
	/// </summary>
	[Bindable(true)]
	public string AncestorInfo() => Properties.String(Names.AncestorInfo);
	public TaskStatusCondition AncestorInfo(string ancestorInfo)
	{
		Properties.String(Names.AncestorInfo, ancestorInfo);
		return this;
	}
	

	public TaskStatusCondition() : base(Names.TaskStatus) { }

	/// <summary>
	/// Stores the four values in order; scope and ancestor info stay unset and read as their
	/// defaults.
	/// </summary>
	public TaskStatusCondition(string taskDef, string state, DataConditionType conditionType, string value) : base(Names.TaskStatus)
	{
		TaskDef(taskDef);
		State(state);

		ConditionType(conditionType);
		Value(value);
	}

	public TaskStatusCondition(PropertyCollection properties) : base(properties) { }


	private static class Names
	{
		public const string TaskStatus = "TaskStatus";

		public const string TaskDef = "TaskDef";
		public const string State = "State";
		public const string Type = "Type";
		public const string Value = "Value";
		public const string Scope = "Scope";
		public const string AncestorInfo = "AncestorInfo";
	}
}
