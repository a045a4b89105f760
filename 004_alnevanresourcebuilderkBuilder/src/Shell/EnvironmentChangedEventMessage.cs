/*
 * A message class with no data; only its type carries meaning to publishers and handlers.
 */
namespace alnevan.resourcebuilder.kBuilder.Shell
{
	public sealed class EnvironmentChangedEventMessage
	{
		public EnvironmentChangedEventMessage()
		{
		}
	}
}
