// Stand-in for the maker's DatabaseInterface and DatabaseHandlers libraries: the database calls
// that StandalonePOS makes, over SQLite through Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace DatabaseInterface
{
    public interface IDatabase : IDisposable
    {
        void CreateCommand(string pSql);
        DbDataReader ExecuteReader();
        int SQLGetId(DbDataReader pReader, int pColumn);
        string SQLGetString(DbDataReader pReader, int pColumn);
    }
}

namespace DatabaseHandlers
{
    public static class DatabaseHandler
    {
        /// <summary>
        /// The SQLite connection string of the database that every handler opens.
        /// </summary>
        public static string ConnectionString { get; set; }

        public static string SQLBoolean(bool pValue)
        {
            return pValue ? "1" : "0";
        }

        public static DatabaseInterface.IDatabase GetDatabaseHandler()
        {
            return new SqliteDatabase(ConnectionString);
        }
    }

    public class SqliteDatabase : DatabaseInterface.IDatabase
    {
        private readonly SqliteConnection mConnection;

        public SqliteCommand Command { get; private set; }

        public SqliteDatabase(string pConnectionString)
        {
            mConnection = new SqliteConnection(pConnectionString);
            mConnection.Open();
        }

        public void CreateCommand(string pSql)
        {
            Command?.Dispose();
            Command = mConnection.CreateCommand();
            Command.CommandText = pSql;
        }

        public DbDataReader ExecuteReader()
        {
            return Command.ExecuteReader();
        }

        /// <summary>
        /// Runs the command and gives one item per row, made by pRow.
        /// </summary>
        public List<T> ReadAll<T>(Func<DbDataReader, T> pRow)
        {
            List<T> lList = new List<T>();
            using (DbDataReader lReader = Command.ExecuteReader())
            {
                while (lReader.Read())
                {
                    lList.Add(pRow(lReader));
                }
            }
            return lList;
        }

        public int SQLGetId(DbDataReader pReader, int pColumn)
        {
            return pReader.IsDBNull(pColumn) ? 0 : pReader.GetInt32(pColumn);
        }

        public string SQLGetString(DbDataReader pReader, int pColumn)
        {
            return pReader.IsDBNull(pColumn) ? null : pReader.GetString(pColumn);
        }

        public void Dispose()
        {
            Command?.Dispose();
            mConnection.Dispose();
        }
    }
}
