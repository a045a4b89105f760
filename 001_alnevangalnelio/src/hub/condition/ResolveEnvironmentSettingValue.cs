/*
 * Environment setting lookup by name that yields only a string value.
 */
namespace alnevan.galnelio.hub.condition {
  public delegate bool ResolveEnvironmentSettingValue(string name, out string value);
}
