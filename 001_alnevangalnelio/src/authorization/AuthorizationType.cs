/*
 * Authorization kinds Outbound, Inbound and Sftp, numbered 0 to 2.
 */
namespace alnevan.galnelio.authorization
{
	public enum AuthorizationType
	{
		Outbound,
		Inbound,
		Sftp
	}
}
