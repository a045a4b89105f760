/*
 * Declares a "GetTextExtractionTemplates" hub event with no extra properties beyond those of its
 * base.
 */
namespace alnevan.galnelio.hub {
  public class TextExtractionTemplatesEvent : HubEvent<TextExtractionTemplatesEvent> {

    public TextExtractionTemplatesEvent() : base("TextExtractionTemplatesEvent") {
    }

    public TextExtractionTemplatesEvent(HubPath hubPath) : base("TextExtractionTemplatesEvent", hubPath) {
    }

    public TextExtractionTemplatesEvent(alnevan.galnelio.property.PropertyCollection properties) : base(properties) {
    }

    public override string EventName {
      get {
        return "GetTextExtractionTemplates";
      }
    }

    /// <summary>
    /// Joins the event name and the base PartitionId() with an underscore, for example
    /// "GetTextExtractionTemplates_42" when PartitionId() returns 42.
    /// </summary>
    public override string GetEventLabel() {
      return $"{EventName}_{PartitionId()}";
    }
  }
}
