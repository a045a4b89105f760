/*
 * Severity levels rising in value from Debug, zero, to Error, three.
 */
namespace alnevan.galnelio.common
{
	public enum LogLevel
	{
		Debug = 0,
		Information,
		Warning,
		Error
	}
}
