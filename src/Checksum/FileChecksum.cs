/*
 * Computes a checksum of a file's contents and returns it as uppercase hex, in the same format as
 * Checksum.CalcChecksum. Each branch of the type test opens the file itself: read-only, shared for
 * reading, with an 8192-byte buffer. The branch then hashes the whole file, turns the digest into
 * hex and closes the file when its using blocks end. CRC values are padded to eight digits, and
 * the other digests produce two digits per byte.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

using BelveNex.Utilities.v11.Checksum;

namespace BelveNex.Utilities.v11.Checksum
{
    /// <summary>
    ///  This class contains methods for generating checksums for an item
    /// </summary>
    public class FileChecksum
    {
        /// <summary>
        /// Generates a checksum based on a the contents of a file
        /// </summary>
        /// <param name="fileName">The full path to the file to calculate the checksum on</param>
        /// <param name="type">The type of checksum to calculate</param>
        /// <returns>the computed checksum value</returns>
        public static string GetFileChecksum(string fileName, ChecksumTypes type)
        {
            // This stays empty when the type matches no branch, and then the file is never opened.
            string ret = string.Empty;

            // The file is opened only inside a matched branch, so a missing file causes an
            // exception only for a known type.
            if (type == ChecksumTypes.CRC)
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
                {
                    uint hash = 0;
                    CRC32 chk = new CRC32();
                    hash = chk.GetCrc32(fs);

                    // The 32-bit CRC becomes eight uppercase hex digits with leading zeros, so 255
                    // becomes "000000FF".
                    ret = String.Format("{0:X8}", hash);
                }
            }
            else if (type == ChecksumTypes.MD5)
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
                {
                    using (MD5CryptoServiceProvider p = new MD5CryptoServiceProvider())
                    {
                        // ComputeHash reads the stream to its end. The digest is then taken from
                        // Hash rather than from the return value.
                        p.ComputeHash(fs);

                        byte[] hash = p.Hash;
                        StringBuilder hex = new StringBuilder();

                        // Two uppercase hex digits per byte: the 16-byte MD5 digest becomes 32
                        // characters.
                        for (int i = 0; i < hash.Length; i++)
                            hex.Append(hash[i].ToString("X2"));

                        ret = hex.ToString();
                    }
                }
            }
            else if (type == ChecksumTypes.SHA1)
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
                {
                    using (SHA1CryptoServiceProvider p = new SHA1CryptoServiceProvider())
                    {
                        p.ComputeHash(fs);

                        byte[] hash = p.Hash;
                        StringBuilder hex = new StringBuilder();

                        // The 20-byte SHA1 digest becomes 40 characters.
                        for (int i = 0; i < hash.Length; i++)
                            hex.Append(hash[i].ToString("X2"));

                        ret = hex.ToString();
                    }
                }
            }
            else if (type == ChecksumTypes.SHA256)
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
                {
                    using (SHA256Managed p = new SHA256Managed())
                    {
                        p.ComputeHash(fs);

                        byte[] hash = p.Hash;
                        StringBuilder hex = new StringBuilder();

                        // The 32-byte SHA256 digest becomes 64 characters.
                        for (int i = 0; i < hash.Length; i++)
                            hex.Append(hash[i].ToString("X2"));

                        ret = hex.ToString();
                    }
                }
            }
            else if (type == ChecksumTypes.SHA384)
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
                {
                    using (SHA384Managed p = new SHA384Managed())
                    {
                        p.ComputeHash(fs);

                        byte[] hash = p.Hash;
                        StringBuilder hex = new StringBuilder();

                        // The 48-byte SHA384 digest becomes 96 characters.
                        for (int i = 0; i < hash.Length; i++)
                            hex.Append(hash[i].ToString("X2"));

                        ret = hex.ToString();
                    }
                }
            }
            else if (type == ChecksumTypes.SHA512)
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
                {
                    using (SHA512Managed p = new SHA512Managed())
                    {
                        p.ComputeHash(fs);

                        byte[] hash = p.Hash;
                        StringBuilder hex = new StringBuilder();

                        // The 64-byte SHA512 digest becomes 128 characters.
                        for (int i = 0; i < hash.Length; i++)
                            hex.Append(hash[i].ToString("X2"));

                        ret = hex.ToString();
                    }
                }
            }

            // Only the hex text is returned, because the streams and hash objects are already
            // disposed.
            return ret;
        }

    }
}
