/*
 * Holds one endpoint name constant, whose value is Service.
 */
namespace alnevan.environment;

public static class NamedEndpoints
{
    public const string Service = "Service";
}
