/*
 * Minimal part definition contract that exposes only a name, read through a method rather than a
 * property.
 */
namespace alnevan.galnelio.app.parts
{
	public interface IPartDefinition
	{
		string Name();
	}
}
