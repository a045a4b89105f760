/*
 * Holds the QR code produced when MFA enrollment starts, as raw bytes.
 */
namespace alnevan.galnelio.mfa
{
	public class MfaEnrollStartResult
	{
		public byte[] QrCode { get; set; }
	}
}
