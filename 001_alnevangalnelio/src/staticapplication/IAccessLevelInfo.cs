/*
 * Holds an access level pair: an optional int value and a warning string.
 */
namespace alnevan.galnelio.staticapplication
{
	public interface IAccessLevelInfo
    {
		int? AccessLevelValue { get; set; }
		string AccessLevelWarning { get; set; }
	}
}
