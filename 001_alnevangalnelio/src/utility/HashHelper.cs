/*
 * Produces lowercase hex digests and random strings. File checksums and the Gravatar and MD5
 * hashes use BouncyCastle MD5 digests, and secure hashes use the .NET SHA256 class unless MD5 is
 * requested. String inputs become bytes through Encoding.Default before hashing. Every digest is
 * rendered as BitConverter text with the dashes removed and then lowercased, and VerifySecureHash
 * compares against that form case-insensitively.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;

namespace alnevan.galnelio.utility
{
    public static class HashHelper
    {
        private const int _defaultBufferSize = 16384;
        /// <summary>
        /// The salt is this many characters long, not this many bytes.
        /// </summary>
        private const int _passwordSaltLength = 16;
        public const HashAlgorithm DefaultSecureHashAlgorithm = HashAlgorithm.SHA256;

        public static string NewPasswordSalt()
        {
            return GetRandomString(_passwordSaltLength);
        }

        public static string GetFileChecksum(Stream input)
        {
            return bouncyMD5Hash(input);
        }

        public static string GetFileChecksum(Byte[] input)
        {
            return bouncyMD5Hash(input);
        }

        public static string GetGravatarHash(string input)
        {
            // https://en.gravatar.com/site/implement/hash/
            return bouncyMD5Hash(System.Text.Encoding.Default.GetBytes(input));
        }

        public static string GetMD5Hash(string input)
        {
            return bouncyMD5Hash(System.Text.Encoding.Default.GetBytes(input));
        }

        public static string GetSecureHash(string input, HashAlgorithm hashAlgorithm = DefaultSecureHashAlgorithm)
        {
            // The bytes come from Encoding.Default, so non-ASCII input can hash differently on
            // runtimes where that encoding differs.
            return GetSecureHash(System.Text.Encoding.Default.GetBytes(input), hashAlgorithm);
        }

        public static string GetSecureHash(Byte[] input, HashAlgorithm hashAlgorithm = DefaultSecureHashAlgorithm)
        {
            // Any value other than MD5 reaches SHA-256 through the default label.
            switch (hashAlgorithm)
            {
                case HashAlgorithm.MD5:
                    return bouncyMD5Hash(input);

                case HashAlgorithm.SHA256:
                default:
                    return dotnetSHA256Hash(input);
            }
        }

        public static bool VerifySecureHash(string input, string hash, HashAlgorithm hashAlgorithm = DefaultSecureHashAlgorithm)
        {
            var inputHash = GetSecureHash(input, hashAlgorithm);
            var comparer = StringComparer.OrdinalIgnoreCase;
            // An ignore-case ordinal compare lets a stored uppercase hex digest match the
            // lowercase output.
            if (comparer.Compare(inputHash, hash) == 0)
                return true;
            else
                return false;
        }

        public static string GetRandomString(int length)
        {
            // For length 16: 13 random bytes encode to 20 Base64 characters ending in "==",
            // trimming leaves 18, and Substring keeps the first 16; '/' becomes '-' without
            // changing the length.
            return Convert.ToBase64String(dotnetGetRandomBytes(length)).Replace("/", "-").TrimEnd('=').Substring(0, length);
        }

        #region helpers

        private static byte[] dotnetGetRandomBytes(int length)
        {
            RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();
            // One Base64 character carries six bits, so 6*length/8 bytes plus one spare byte
            // always encode to at least length characters once padding is trimmed; for example,
            // length 4 gives 4 bytes, which is 6 characters after trimming.
            var bytes = new byte[1 + (length * 6) / 8];
            provider.GetBytes(bytes);
            return bytes;
        }

        private static string dotnetSHA256Hash(Byte[] input)
        {
            Byte[] hashedBytes = null;

            using (SHA256 hashAlgorithm = SHA256.Create())
            {
                hashedBytes = hashAlgorithm.ComputeHash(input);
            }
            // Bytes {0xAB, 0x01} become "AB-01", then "AB01", then "ab01".
            return BitConverter.ToString(hashedBytes).Replace("-", "").ToLower();
        }

        private static byte[] bouncyGetRandomBytes(int length)
        {
            SecureRandom random = SecureRandom.GetInstance("SHA256PRNG", true);
            var bytes = new byte[1 + (length * 6) / 8];
            random.NextBytes(bytes);
            return bytes;
        }

        private static string bouncyMD5Hash(Stream stream)
        {
            // A fresh digest per call keeps calls from sharing digest state.
            var digest = new MD5Digest();
            return bouncyHashStream(stream, digest);
        }

        private static string bouncyMD5Hash(byte[] data)
        {
            var digest = new MD5Digest();
            return bouncyHashBytes(data, digest);
        }

        private static string bouncySHA256Hash(Stream stream)
        {
            var digest = new Sha256Digest();
            return bouncyHashStream(stream, digest);
        }

        private static string bouncySHA256Hash(Byte[] data)
        {
            var digest = new Sha256Digest();
            return bouncyHashBytes(data, digest);
        }

        private static string bouncyHashStream(Stream stream, IDigest hashDigest)
        {
            var bytes = new byte[_defaultBufferSize];
            // Hashes from the stream's current position until Read returns zero; the stream is
            // neither rewound nor closed, so hashing it again needs Position reset first.
            var bytesRead = stream.Read(bytes, 0, bytes.Length);

            while (bytesRead > 0)
            {
                hashDigest.BlockUpdate(bytes, 0, bytesRead);
                bytesRead = stream.Read(bytes, 0, bytes.Length);
            }

            var digest = new byte[hashDigest.GetDigestSize()];
            // DoFinal writes the finished hash into the array and resets the digest object.
            hashDigest.DoFinal(digest, 0);
            return BitConverter.ToString(digest).Replace("-", "").ToLower();
        }

        private static string bouncyHashBytes(byte[] data, IDigest hashDigest)
        {
            // The whole array is hashed in one update; a null array throws here.
            hashDigest.BlockUpdate(data, 0, data.Length);

            var hashBytes = new byte[hashDigest.GetDigestSize()];
            hashDigest.DoFinal(hashBytes, 0);
            return BitConverter.ToString(hashBytes).Replace("-", "").ToLower();
        }
        #endregion
    }
}
