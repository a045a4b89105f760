/*
 * User record linking a user id to a contact number and a company number.
 */
namespace alnevan.galnelio.permissionexplorer.repository
{
	public class UserInfo
	{
		public long UserId { get; set; }

		public int ContactNumber { get; set; }

		public int CompanyNumber { get; set; }
	}
}
