/*
 * Propertied reference evaluation exposing its checks, id string and entities string.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition {
  public interface IReferenceEvaluation: IPropertied {
    ReferenceEvaluationChecks Checks();
    string Id();
    string Entities();
  }
}
