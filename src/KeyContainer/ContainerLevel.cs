/*
 * Distinguishes user-level from machine-level key containers, coded 0 and 1.
 */
namespace BelveNex.Utilities.v11.KeyContainer
{
    public enum ContainerLevel
    {
        User = 0,

        Machine = 1
    }
}
