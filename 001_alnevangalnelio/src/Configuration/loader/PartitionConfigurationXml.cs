/*
 * Four partition configuration names; WeatherConfiguration and BoxConfiguration repeat texts
 * defined separately in ConfigurationXml.
 */
namespace alnevan.galnelio.configuration.loader
{
  public static class PartitionConfigurationXml
  {
    public const string PartitionConfiguration = "PartitionConfiguration";
    public const string PartitionConfigurations = "PartitionConfigurations";
    public const string WeatherConfiguration = "WeatherConfiguration";
    public const string BoxConfiguration = "BoxConfiguration";

  }
}
