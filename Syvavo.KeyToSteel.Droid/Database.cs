using System.IO;
using SQLite;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(Database))]
namespace Syvavo.KeyToSteel.Droid
{
    /// <summary>
    /// The reference data ships as an asset, which SQLite cannot open in place, so it is copied
    /// into the app's private files folder on first use.
    /// </summary>
    public class Database : IDatabase
    {
        private const string FileName = "KeyToSteel.db";

        public SQLiteAsyncConnection GetConnection()
        {
            var path = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, FileName);
            if (!File.Exists(path))
            {
                using (var asset = Android.App.Application.Context.Assets.Open(FileName))
                using (var file = File.Create(path))
                {
                    asset.CopyTo(file);
                }
            }

            var connection = new SQLiteAsyncConnection(path);
            // GetSteelGroups writes " " as a string literal, which SQLite only reads as one with
            // double-quoted literals turned on.
            SQLitePCL.raw.sqlite3_db_config(connection.GetConnection().Handle, SQLitePCL.raw.SQLITE_DBCONFIG_DQS_DML, 1, out _);
            return connection;
        }
    }
}
