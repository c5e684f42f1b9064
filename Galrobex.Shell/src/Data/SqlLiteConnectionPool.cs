/*
 * Lazily creates one SQLiteConnection to the database file in the configured local folder and
 * returns that same instance to every caller.
 */
using SQLite;

namespace Galrobex.Shell.Data;

/// <summary>
/// Provides access to the singleton SqlLiteConnectionPool
/// </summary>
internal class SqlLiteConnectionPool
{
    private readonly object connectionLock = new();
    private SQLiteConnection? connection;

    /// <summary>
    /// Retrieves the underlying connection within this pool.
    /// </summary>
    /// <returns>The single connection within this pool.</returns>
    public SQLiteConnection GetConnection()
    {
        // The unlocked null test skips the lock once a connection exists, and ??= inside the lock
        // ensures two racing first callers still create only one connection.
        if (this.connection == null)
        {
            lock (this.connectionLock)
            {
                var databasePath = Path.Combine(DeploymentConfigForShell.LocalFolderPath, DeploymentConfigForShell.DatabaseFileName);
                this.connection ??= new SQLiteConnection(databasePath, true);
            }
        }

        return this.connection;
    }

    #region Singleton

    private SqlLiteConnectionPool()
    { }
    public static SqlLiteConnectionPool Instance => Nested.instance;

    private class Nested
    {
        // Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
        static Nested()
        { }

        /// <summary>
        /// The nested class holds the instance so it is created when Instance is first read.
        /// </summary>
        internal static readonly SqlLiteConnectionPool instance = new();
    }
    #endregion

}
