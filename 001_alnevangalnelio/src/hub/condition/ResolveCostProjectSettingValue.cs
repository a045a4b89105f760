/*
 * Cost project setting lookup by name, yielding value and data type.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.hub.condition {
  public delegate bool ResolveCostProjectSettingValue(string name, out string value, out EntityAttributeDataType dataType);
}
