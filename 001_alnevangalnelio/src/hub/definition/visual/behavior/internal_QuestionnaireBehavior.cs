/*
 * Questionnaire behavior that stores an array of prepared questionnaires through
 * Properties.EntityDatas, which takes two keys, one for strings and one for a pack.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

public class internal_QuestionnaireBehavior : VisualBehavior
{
	/// <summary>
	/// Reads the array back from the same two keys the setter writes, so both key pairs must stay
	/// in step.
	/// </summary>
	public EntityData[]? PreparedQuestionnaires() =>
		Properties.EntityDatas(Names.PreparedQuestionnaireStrings, Names.PreparedQuestionnairePack);

	public internal_QuestionnaireBehavior PreparedQuestionnaires(EntityData[]? preparedQuestionnaires)
	{
		Properties.EntityDatas(Names.PreparedQuestionnaireStrings, Names.PreparedQuestionnairePack,
			preparedQuestionnaires);
		return this;
	}

	public internal_QuestionnaireBehavior()
		: base(Names.Questionnaire)
	{
	}

	public internal_QuestionnaireBehavior(PropertyCollection properties)
		: base(properties)
	{
	}

	public static class Names
	{
		public const string Questionnaire = "Questionnaire";
		public const string PreparedQuestionnaireStrings = "PreparedQuestionnaireStrings";
		public const string PreparedQuestionnairePack = "PreparedQuestionnairePack";
	}
}
