/*
 * Declares an empty internal class in the error namespace; it has no members.
 */
namespace alnevan.galnelio.error
{
	internal class IErrorController
	{
	}
}
