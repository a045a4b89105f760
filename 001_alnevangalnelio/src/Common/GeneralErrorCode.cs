/*
 * Shared error code zero, kept apart from area ranges such as 4000 and 16000.
 */
namespace alnevan.galnelio.common
{
	public static class GeneralErrorCode
	{
		public const int UnknownError = 0;
	}
}
