/*
 * Gathers string constants for questionnaire data into nested groups. These are entity definition
 * names for answers and sections, attribute names on questionnaires, questions and answers, and
 * the query types a question can use. The values are plain strings, so they must match stored
 * names exactly. The nested classes only group the constants and hold no state.
 */
namespace alnevan.galnelio.hub.definition
{
    public static class QuestionnaireDefinitions
    {
        public class QuestionnairesEntityDefs
        {
            public const string Answer = "alnevan_Core.Answer";
            public const string BaseAnswer = "alnevan_Core.BaseAnswer";
            public const string QuestionnaireSection = "alnevan_Core.Questionnaire_Section";
        }

        public class QuestionnarieAttributes
        {
            public const string Number = "Number";
            public const string Sections = "Sections";
            public const string Section = "Section";
            public const string Questions = "Questions";
            public const string TextLines = "TextLines";
        }

        public class QuestionAttributes
        {
            /// <summary>
            /// Number and TextLines share their strings with the questionnaire attributes of the
            /// same names.
            /// </summary>
            public const string Number = "Number";
            public const string Text = "Text";
            public const string DefinitionSection = "DefinitionSection";
            public const string Answers = "Answers";
            public const string Type = "Type";
            public const string Question = "Question";
            public const string TextLines = "TextLines";
            public const string DefinedAnswers = "DefinedAnswers";
            public const string QueryType = "QueryType";
            public const string LookupLayout = "LookupLayout";
        }

        public class AnswersAttributes
        {
            /// <summary>
            /// Attribute names for answer values, one per data kind from text through currency.
            /// </summary>
            public const string ValueText = "ValueText";
            public const string ValueInteger = "ValueInteger";
            public const string ValueNumber = "ValueNumber";
            public const string ValueEntity = "ValueEntity";
            public const string ValueBoolean = "ValueBoolean";
            public const string ValueDate = "ValueDate";
            public const string ValueDateTime = "ValueDateTime";
            public const string ValueCurrency = "ValueCurrency";
        }

        public class QueryTypes
        {
            /// <summary>
            /// Using nameof makes each value equal to its own constant name, here "Contacts" and
            /// "Companies".
            /// </summary>
            public const string Contacts = nameof(Contacts);
            public const string Companies = nameof(Companies);
        }
    }
}
