/*
 * Propertied source that enumerates its directive containers as a sequence.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition {
  public interface IDirectiveContainerEnumerable: IPropertied {
    IEnumerable<IDirectiveContainer> GetDirectiveContainers();
  }
}
