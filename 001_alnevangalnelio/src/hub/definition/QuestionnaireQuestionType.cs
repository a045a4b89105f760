/*
 * Question kinds for questionnaires; an unset value means Lookup, not Text.
 */
namespace alnevan.galnelio.hub.definition {
  public enum QuestionnaireQuestionType {
    Lookup,
    Text,
    Date,
    DateAndTime,
    Integer,
    Number,
    Currency,
    Boolean,
    RadioButton,
    RecordSelector,
    MultipleChoices
  }
}
