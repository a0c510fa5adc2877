/*
 * Lists the checksum algorithms by integer code, from CRC to SHA512.
 */
namespace BelveNex.Utilities.v11.Checksum
{
    public enum ChecksumTypes
    {
        CRC = 0,

        MD5 = 1,

        SHA1 = 2,

        SHA256 = 3,

        SHA384 = 4,
        SHA512 = 5
    }
}
