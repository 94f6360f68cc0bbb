namespace Syvavo.KeyToSteel.Core.Data
{
    /// <summary>
    /// The platform opens the reference database; DataManager asks for it once.
    /// </summary>
    public interface IDatabase
    {
        SQLite.SQLiteAsyncConnection GetConnection();
    }
}
