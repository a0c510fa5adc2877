/*
 * Computes a checksum of a file's contents or of a string's UTF-8 bytes and returns it as an
 * uppercase hexadecimal string. Both entry points wrap the data in a stream, pass it to
 * CalcChecksum and dispose of it afterwards. CalcChecksum picks the algorithm from the
 * ChecksumTypes value: CRC32 through the CRC32 class, or MD5, SHA1, SHA256, SHA384 or SHA512
 * through the .NET hash classes.
 */
using System.IO;
using System.Security.Cryptography;

using BelveNex.Utilities.v11.Checksum;

namespace BelveNex.Utilities.v11.Checksum
{
    public class Checksum
    {
        public static string GetFileChecksum(string fileName, ChecksumTypes type)
        {
            string ret = string.Empty;

            // The file opens read-only, other readers may share it, and an 8192-byte buffer is
            // used; a missing file throws before any hashing starts.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
            {
                ret = CalcChecksum(fs, type);
            }

            return ret;
        }

        public static string GetStringChecksum(string theString, ChecksumTypes type)
        {
            string ret = string.Empty;

            // Calc the checksum of the string contents
            byte[] by = System.Text.Encoding.UTF8.GetBytes(theString);

            // The MemoryStream starts at position 0, so the whole encoded string is hashed.
            using (MemoryStream ms = new MemoryStream(by))
            {
                ret = CalcChecksum(ms, type);
            }

            return ret;
        }

		public static string CalcChecksum(Stream theStream, ChecksumTypes type)
		{
			string ret = string.Empty;

			// A type that matches no case leaves ret empty, so the caller gets an empty string
			// rather than an exception.
			switch (type)
			{
				case ChecksumTypes.CRC:
					{
						uint hash = 0;
						CRC32 chk = new CRC32();
						hash = chk.GetCrc32(theStream);
						// X8 pads to eight uppercase hex digits, so 0x1A2B becomes "00001A2B".
						ret = string.Format("{0:X8}", hash);

					}
					break;

				case ChecksumTypes.MD5:
					{
						using (MD5CryptoServiceProvider p = new MD5CryptoServiceProvider())
						{
							// ComputeHash reads from the stream's current position to its end, and
							// the result is then read back through the Hash property.
							p.ComputeHash(theStream);

							byte[] hash = p.Hash;
							var hex = new System.Text.StringBuilder();

							// Each byte becomes two hex digits, so MD5's 16 bytes give 32
							// characters.
							for (int i = 0; i < hash.Length; i++)
								hex.Append(hash[i].ToString("X2"));

							ret = hex.ToString();
						}
					}
					break;

				case ChecksumTypes.SHA1:
					{
						using (SHA1CryptoServiceProvider p = new SHA1CryptoServiceProvider())
						{
							p.ComputeHash(theStream);

							byte[] hash = p.Hash;
							var hex = new System.Text.StringBuilder();

							// SHA1's 20 bytes give 40 characters.
							for (int i = 0; i < hash.Length; i++)
								hex.Append(hash[i].ToString("X2"));

							ret = hex.ToString();
						}
					}
					break;

				case ChecksumTypes.SHA256:
					{
						using (SHA256Managed p = new SHA256Managed())
						{
							p.ComputeHash(theStream);

							byte[] hash = p.Hash;
							var hex = new System.Text.StringBuilder();

							for (int i = 0; i < hash.Length; i++)
								hex.Append(hash[i].ToString("X2"));

							ret = hex.ToString();
						}
					}
					break;

				case ChecksumTypes.SHA384:
					{
						using (SHA384Managed p = new SHA384Managed())
						{
							p.ComputeHash(theStream);

							byte[] hash = p.Hash;
							var hex = new System.Text.StringBuilder();

							// SHA384's 48 bytes give 96 characters.
							for (int i = 0; i < hash.Length; i++)
								hex.Append(hash[i].ToString("X2"));

							ret = hex.ToString();
						}
					}
					break;

				case ChecksumTypes.SHA512:
					{
						using (SHA512Managed p = new SHA512Managed())
						{
							p.ComputeHash(theStream);

							byte[] hash = p.Hash;
							var hex = new System.Text.StringBuilder();

							for (int i = 0; i < hash.Length; i++)
								hex.Append(hash[i].ToString("X2"));

							ret = hex.ToString();
						}
					}
					break;

			}

			return ret;
		}
	}
}
