/*
 * A questionnaire answer field definition. It only supplies its type name, kept as a constant in a
 * nested Names class and used both as the constructor's name and as Type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class QuestionnaireAnswer : Field<QuestionnaireAnswer>
    {
        #region Object Model

        public override string Type { get { return Names.QuestionnaireAnswer; } }

        #region Construction

        public QuestionnaireAnswer() : base(Names.QuestionnaireAnswer) { }

        public QuestionnaireAnswer(PropertyCollection properties) : base(properties) { }

        #endregion Construction

        #endregion Object Model

        private static class Names
        {
            public const string QuestionnaireAnswer = "QuestionnaireAnswer";
        }
    }
}
