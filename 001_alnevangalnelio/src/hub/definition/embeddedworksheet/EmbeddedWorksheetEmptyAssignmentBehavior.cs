/*
 * Empty assignment behaviors for embedded worksheets; defaults to Default.
 */
namespace alnevan.galnelio.hub.definition.embeddedworksheet {
  public enum EmbeddedWorksheetEmptyAssignmentBehavior {
    Default,
    EmptyRangeCell,
    EmptyRangeColumn,
  }
}
