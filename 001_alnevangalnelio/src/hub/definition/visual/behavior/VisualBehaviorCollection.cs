/*
 * Collection of visual behaviors that rebuilds each stored child by its property name, mapping six
 * names to their behavior classes.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

public class VisualBehaviorCollection : PropertiedCollection<VisualBehavior>
{
	/// <summary>
	/// A new collection is named "Behaviors".
	/// </summary>
	public VisualBehaviorCollection()
		: base(Names.Behaviors, createBehavior)
	{
	}

	public VisualBehaviorCollection(PropertyCollection properties)
		: base(properties, createBehavior)
	{
	}

	/// <summary>
	/// Matches each behavior's public Names constant; any other name, such as a misspelled one,
	/// yields null.
	/// </summary>
	private static VisualBehavior? createBehavior(PropertyCollection properties) =>
		properties.PropertyName switch
		{
			CostBehavior.Names.Cost => new CostBehavior(properties),
			AutoSumBehavior.Names.AutoSum => new AutoSumBehavior(properties),
			AutoNumberBehavior.Names.AutoNumber => new AutoNumberBehavior(properties),
			internal_QuestionnaireBehavior.Names.Questionnaire => new internal_QuestionnaireBehavior(properties),
			internal_InvitationTemplateBehavior.Names.InvitationTemplate => new internal_InvitationTemplateBehavior(
				properties),
			EmbeddedWorksheetBehavior.Names.EmbeddedWorksheet => new EmbeddedWorksheetBehavior(properties),
			_ => null
		};

	private static class Names
	{
		public const string Behaviors = "Behaviors";
	}
}
