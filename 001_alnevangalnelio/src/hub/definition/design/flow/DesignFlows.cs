/*
 * String names of design flows, Approve and StepTo.
 */
namespace alnevan.galnelio.hub.definition.design.flow {
  public static class DesignFlows {
    public const string Approve = "Approve";
    public const string StepTo = "StepTo";
  }
}
