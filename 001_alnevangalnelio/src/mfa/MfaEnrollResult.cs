/*
 * Result of an enrollment step: an enrolled flag and a TOTP code string.
 */
namespace alnevan.galnelio.mfa
{
	public class MfaEnrollResult
	{
		public bool Enrolled { get; set; }
		public string TotpCode { get; set; }
	}
}
