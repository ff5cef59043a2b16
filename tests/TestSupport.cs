/*
 * Gives every test the same local SQLite file. Fresh rebuilds it through the back end, while
 * Scalar and Execute run raw SQL on it with a new connection each time. Tests run one at a time
 * because they share this file and other static state.
 */
using System;
using System.Data.SQLite;
using System.IO;
using ContainerFacade;
using IDAO.DataBase;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Every test works on the database file of the shared App.config, made anew by the back end.
    /// </summary>
    public static class Store
    {
        /// <summary>
        /// This must be the database path the shared App.config gives the back end: Fresh creates
        /// the file through the back end, while Scalar and Execute open it by this name.
        /// </summary>
        public const string DatabaseFile = "local.db";

        public static void Fresh()
        {
            DependencyFactory.Init();
            // Deleting first makes CheckDatabaseExists build an empty database; File.Delete does
            // nothing when the file is missing.
            File.Delete(DatabaseFile);
            DependencyFactory.Resolve<IDataBaseDAO>().CheckDatabaseExists();
        }

        public static object Scalar(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + DatabaseFile))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static void Execute(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + DatabaseFile))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
