/*
 * Gives a SQLite connection a private monitor that callers hold for a scope. Lock enters the
 * monitor and returns an object whose Dispose leaves it, so wrapping connection calls in a using
 * block holds the lock for exactly that block. CreateTablesResult maps each table type to a count.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace SQLite
{
    public class CreateTablesResult
    {
        public Dictionary<Type, int> Results { get; private set; }

        internal CreateTablesResult()
        {
            Results = new Dictionary<Type, int>();
        }
    }
}

namespace SQLite
{
    internal class SQLiteConnectionWithLock : SQLiteConnection
    {
        private readonly object _lockPoint = new object();

        public SQLiteConnectionWithLock(SQLiteConnectionString connectionString)
            : base(connectionString.DatabasePath, connectionString.StoreDateTimeAsTicks)
        { }

        public IDisposable Lock()
        {
            return new LockWrapper(_lockPoint);
        }

        private class LockWrapper : IDisposable
        {
            private object _lockPoint;

            public LockWrapper(object lockPoint)
            {
                _lockPoint = lockPoint;
                // The monitor is entered here, so it is already held when Lock returns.
                // Monitor.Exit must run on the same thread, so the using block must not await.
                System.Threading.Monitor.Enter(_lockPoint);
            }

            public void Dispose()
            {
                System.Threading.Monitor.Exit(_lockPoint);
            }
        }
    }
}
