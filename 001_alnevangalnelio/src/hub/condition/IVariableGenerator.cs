/*
 * Generator that writes variable values into a caller-supplied dictionary keyed by name.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.condition {
  public interface IVariableGenerator {
    void GenerateInto(Dictionary<string, VariableValue> values);
  }
}
