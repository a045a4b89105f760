/*
 * Extension modes Default, Merge and Override, numbered 0 to 2.
 */
namespace alnevan.galnelio.appresource
{
	public enum ExtensionMode
	{
		Default,
		Merge,
		Override
	}
}
