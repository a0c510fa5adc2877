/*
 * Enumerates Windows versions for COM clients, with a fixed GUID identifying the exposed enum
 * type.
 */
using System.Runtime.InteropServices;

namespace BelveNex.Utilities.v11
{
    [GuidAttribute("B29A557F-F67D-4AD3-8760-58C35B91C204")]
    [ComVisible(true)]
    public enum OSType
    {
        Unknown = 0,
        Windows_7 = 1,
        Windows_Server_2008_R2 = 2,
        Windows_Server_2008 = 3,
        Windows_Vista = 4,
        Windows_Server_2003_R2 = 5,
        Windows_Home_Server = 6,
        Windows_Server_2003 = 7,
        Windows_XP = 8,
        Windows_2000 = 9,
        /// <summary>
        /// Numbering does not follow release order, so compare members by identity, not by numeric
        /// size.
        /// </summary>
        Windows_8 = 10,
        Windows_Server_2012 = 11,
        Windows_Server_2012_R2 = 12,
        Windows_8_1 = 13,
        Windows_10 = 14
    }
}
