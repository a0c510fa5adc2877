namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// The data store kinds that StringManager.GetFormedConnectionString builds strings for.
    /// </summary>
    public enum DataStoreEnumeration
    {
        SQLServer,
        MySQL,
        Oracle
    }
}
