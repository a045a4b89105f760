/*
 * Holds two strings, Answer and QuestionnaireSection, in a property collection named
 * Questionnaire, each with a getter and a chaining setter.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition
{
	public class Questionnaire : Propertied
	{
		private static class Names
		{
			public const string Questionnaire = "Questionnaire";
			public const string Answer = "Answer";
			public const string QuestionnaireSection = "QuestionnaireSection";
		}

		public string Answer()
		{
			return Properties.String(Names.Answer);
		}

		public Questionnaire Answer(string answer)
		{
			Properties.String(Names.Answer, answer);
			return this;
		}

		public string QuestionnaireSection()
		{
			return Properties.String(Names.QuestionnaireSection);
		}

		public Questionnaire QuestionnaireSection(string questionnaireSection)
		{
			Properties.String(Names.QuestionnaireSection, questionnaireSection);
			return this;
		}

		public Questionnaire() : base(Names.Questionnaire)
		{
		}

		/// <summary>
		/// Builds a new PropertyCollection from the other questionnaire's Properties and wraps it.
		/// A null argument throws NullReferenceException when Properties is read.
		/// </summary>
		public Questionnaire(Questionnaire questionnaire) : this(new PropertyCollection(questionnaire.Properties))
		{
		}

		public Questionnaire(PropertyCollection properties) : base(properties)
		{
		}
	}
}
