using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Digests;

namespace alnevan.galnelio.crypto
{
    /// <summary>
    /// RSA helpers: encryption goes through BouncyCastle with the certificate's public key, and
    /// decryption goes through the .NET provider with the certificate's private key. Both use
    /// PKCS#1 v1.5 padding.
    /// </summary>
    public class CryptoHelper
    {
        #region Encrypt With Cert

        /// <summary>
        /// Uses the given Cert to encrypt the text
		/// Uses Pkcs v1.5 Padding
        /// </summary>
        /// <param name="rsaPublicKeyCert">the Certificate</param>
        /// <param name="plaintext">the text to encrypt</param>
        /// <returns>the encrypted data as a ciphertext</returns>
        public static string EncryptWithCert(byte[] rsaPublicKeyCert, string plaintext)
        {
            // UTF-8 here must match the UTF-8 decoding in DecryptWithCert.
            byte[] plaintextData = UTF8Encoding.UTF8.GetBytes(plaintext);
			string certificateThumbprint;
            // This overload discards the thumbprint.
            return Convert.ToBase64String(EncryptWithCert(rsaPublicKeyCert, plaintextData, out certificateThumbprint));
        }

		/// <summary>
		/// Uses the given Cert to encrypt the text
		/// Uses Pkcs v1.5 Padding
		/// </summary>
		/// <param name="rsaPublicKeyCert">The Certificate.</param>
		/// <param name="plaintext">The text to encrypt.</param>
		/// <param name="certificateThumbprint">The thumbprint of the certificate</param>
		/// <returns>The encrypted data as a ciphertext.</returns>
		public static string EncryptWithCert(byte[] rsaPublicKeyCert, string plaintext, out string certificateThumbprint)
		{
			byte[] plaintextData = UTF8Encoding.UTF8.GetBytes(plaintext);
			// The thumbprint is the uppercase hex SHA-1 of the encoded certificate, 40 characters,
			// so the receiver can tell which certificate to decrypt with.
			return Convert.ToBase64String(EncryptWithCert(rsaPublicKeyCert, plaintextData, out certificateThumbprint));
		}

		/// <summary>
		/// Uses the given Cert to encrypt the data
		/// Uses Pkcs v1.5 Padding
		/// </summary>
		/// <param name="rsaPublicKeyCert">The Certificate.</param>
		/// <param name="plaintextData">The data to encrypt.</param>
		/// <param name="certificateThumbprint">The thumbprint of the certificate</param>
		/// <returns>The encrypted data.</returns>
		public static byte[] EncryptWithCert(byte[] rsaPublicKeyCert, byte[] plaintextData, out string certificateThumbprint)
        {
            try
            {
                var certParser = new X509CertificateParser();
                // Accepts the certificate bytes in a form the BouncyCastle parser can read.
                X509Certificate x509Certificate = certParser.ReadCertificate(rsaPublicKeyCert);
				// The thumbprint is set before encrypting, but an exception leaves the out value
				// unusable because the call does not return.
				certificateThumbprint = Fingerprint(x509Certificate);
                return EncryptWithCert(x509Certificate, plaintextData);
            }
            catch (Exception)
            {
                /* note: bouncycastle throws a mix of Exceptions, IndexOutOfRangeExceptions, and ArgumentExceptions. */
                throw;
            }
        }

        /// <summary>
        /// Uses the given Cert to encrypt the text
		/// Uses Pkcs v1.5 Padding
		/// </summary>
        /// <param name="x509Certificate">the Certificate</param>
        /// <param name="plaintext">the text to be encrypted</param>
        /// <returns>the ciphertext</returns>
        public static string EncryptWithCert(X509Certificate2 x509Certificate, string plaintext)
        {
            var certParser = new X509CertificateParser();
            // Converts the .NET certificate to its raw DER bytes so that BouncyCastle can parse
            // it.
            X509Certificate cert = certParser.ReadCertificate(x509Certificate.GetRawCertData());
            return Convert.ToBase64String(EncryptWithCert(cert, UTF8Encoding.UTF8.GetBytes(plaintext)));
        }

        /// <summary>
        /// Uses the given Cert to encrypt the data
		/// Uses Pkcs v1.5 Padding
        /// </summary>
        /// <param name="x509Certificate">the Certificate</param>
        /// <param name="plaintextData">the data to be encrypted</param>
        /// <returns>the encrypted data</returns>
        public static byte[] EncryptWithCert(X509Certificate x509Certificate, byte[] plaintextData)
        {
            try
            {
                //get key
                var key = x509Certificate.GetPublicKey();

                //create cipher
                var cipher = new Pkcs1Encoding(new RsaEngine());

                //encrypt
                cipher.Init(true, x509Certificate.GetPublicKey());
                // One RSA block: the data must be at most the key size in bytes minus 11, which is
                // 245 bytes for a 2048-bit key, or ProcessBlock throws. Longer data has to be
                // split by the caller.
                return cipher.ProcessBlock(plaintextData, 0, plaintextData.Length);
            }
            catch (Exception)
            {
                /* note: bouncycastle throws a mix of Exceptions, IndexOutOfRangeExceptions, and ArgumentExceptions. */
                throw;
            }
        }
        #endregion

        #region Decrypt With Cert

        /// <summary>
        /// Decrypts the ciphertext with the given certificate's public key
        /// </summary>
        /// <param name="rsaPublicKeyCert">The cert containing the public key</param>
        /// <param name="ciphertext">The ciphertext to decrypt</param>
        /// <returns>The decrypted plaintext</returns>
        public static string DecryptWithCert(byte[] rsaPublicKeyCert, string ciphertext)
        {
            // The ciphertext is expected as Base64, the form the string EncryptWithCert overloads
            // return.
            byte[] ciphertextData = Convert.FromBase64String(ciphertext);
            byte[] plaintextData = DecryptWithCert(rsaPublicKeyCert, ciphertextData);
            return System.Text.Encoding.UTF8.GetString(plaintextData);
        }

        /// <summary>
        /// Decrypts the ciphertext data with the given certificate's public key
        /// </summary>
        /// <param name="rsaPublicKeyCert">The cert containing the public key</param>
        /// <param name="ciphertextData">The ciphertext data to decrypt</param>
        /// <returns>The decrypted plaintext data</returns>
        public static byte[] DecryptWithCert(byte[] rsaPublicKeyCert, byte[] ciphertextData)
        {
            try
            {
                // Loading from raw certificate bytes alone usually gives no private key, and then
                // the cast in the overload below fails.
                var x509Certificate = new X509Certificate2(rsaPublicKeyCert);
                return DecryptWithCert(x509Certificate, ciphertextData);
            }
            catch (Exception)
            {
                /* note: bouncycastle throws a mix of Exceptions, IndexOutOfRangeExceptions, and ArgumentExceptions. */
                throw;
            }
        }

        /// <summary>
        /// Decrypts the ciphertext with the given certificate's public key
        /// </summary>
        /// <param name="x509Certificate">The cert containing the public key</param>
        /// <param name="ciphertext">The ciphertext to decrypt</param>
        /// <returns>The decrypted plaintext</returns>
		public static string DecryptWithCert(X509Certificate2 x509Certificate, string ciphertext)
        {
            byte[] ciphertextData = Convert.FromBase64String(ciphertext);
            byte[] plaintextData = DecryptWithCert(x509Certificate, ciphertextData);
            return System.Text.Encoding.UTF8.GetString(plaintextData);
        }

        /// <summary>
        /// Decrypts the ciphertext data with the given certificate's public key
        /// </summary>
        /// <param name="x509Certificate">The cert containing the public key</param>
        /// <param name="ciphertextData">The ciphertext to decrypt</param>
        /// <returns>The decrypted plaintext data</returns>
		public static byte[] DecryptWithCert(X509Certificate2 x509Certificate, byte[] ciphertextData)
		{
			try
			{
				// Needs a certificate that has a private key held by RSACryptoServiceProvider. A
				// missing key gives null, which makes Decrypt throw, and a key held by any other
				// provider type makes the cast throw.
				RSACryptoServiceProvider csp = (RSACryptoServiceProvider)x509Certificate.PrivateKey;

				// false selects PKCS#1 v1.5 padding, matching Pkcs1Encoding on the encrypt side.
				return csp.Decrypt(ciphertextData, false);
			}
            catch (Exception)
            {
                /* note: bouncycastle throws a mix of Exceptions, IndexOutOfRangeExceptions, and ArgumentExceptions. */
                throw;
            }
        }

        /// <summary>
        /// Calculates the hex-encoded SHA-1 hash of the encoded form of a certificate.
        /// </summary>
        /// <param name="certificate">The certificate to hash</param>
        /// <returns>The SHA1-hashed, hex-encoded string representation of the certificate</returns>
        protected static String Fingerprint(X509Certificate certificate)
        {
            var encodedCertificateData = certificate.GetEncoded();

            System.Text.StringBuilder hexBuilder = new System.Text.StringBuilder();
            Sha1Digest digest = new Sha1Digest();
            byte[] resBuf = new byte[digest.GetDigestSize()];
            digest.BlockUpdate(encodedCertificateData, 0, encodedCertificateData.Length);
            digest.DoFinal(resBuf, 0);
            for (int ix = 0; ix < resBuf.Length; ix++)
			{
				// "X2" writes two uppercase hex digits per byte, so 20 digest bytes give a
				// 40-character string.
				hexBuilder.Append(resBuf[ix].ToString("X2"));
            }
            return hexBuilder.ToString();
        }

        #endregion

    }
}
