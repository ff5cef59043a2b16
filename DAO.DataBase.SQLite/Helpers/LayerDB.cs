/*
 * Runs SQLite commands against the database named by the LocalSQLite connection string. Each call
 * opens its own connection and closes it in finally, so no connection is shared between calls.
 * Exceptions are logged and swallowed, so callers get 0 or an empty table instead of an error.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using Consts;
using log4net;

namespace DAO.DataBase.SQLite.Helpers
{
	public static class LayerDB
	{
		public static string ConnectionString
		{
			get
			{
				var connectionString =ConfigurationManager.ConnectionStrings["LocalSQLite"].ToString();
				var dataFolder = SystemConsts.STORE_DATA_FOLDER + @"\VictoriaID\";
				// Every .\ in the configured string is replaced. For example, .\data.db becomes
				// the store data folder followed by \VictoriaID\data.db.
				return connectionString.Replace(".\\", dataFolder);
			}
		}

		public static int ExecuteNonQuery(SQLiteCommand cmd)
		{
			var connectionString = ConnectionString;
			var resultado = 0;
			SQLiteConnection conexao = null;
			try
			{
				conexao = new SQLiteConnection(connectionString);
				cmd.Connection = conexao;
				conexao.Open();

				// Keeps the first column of the last row the command returns, not an affected-row
				// count. The result stays 0 when no row comes back.
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						resultado = Convert.ToInt32(reader.GetValue(0));
					}
				}
			}
			catch (SQLiteException ex)
			{
				Log.Error(ex);
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
			finally
			{
				if (conexao != null)
					conexao.Close();
			}
			return resultado;
		}

		public static DataTable ExecuteQuery(string ConsultaSql)
		{
			var connectionString = ConnectionString;
			var resultado = new DataTable();
			SQLiteConnection conexao = null;
			try
			{
				conexao = new SQLiteConnection(connectionString);
				var cmd = new SQLiteCommand(ConsultaSql, conexao);
				conexao.Open();
				// CloseConnection makes closing the reader close the connection too. The Close in
				// finally covers failures that happen before the reader exists.
				var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				resultado.Load(reader);
				reader.Close();
			}
			catch (SQLiteException ex)
			{
				Log.Error(ex + " SQL Query: " + ConsultaSql);
			}
			catch (Exception ex)
			{
				Log.Error(ex + " SQL Query: " + ConsultaSql);
			}
			finally
			{
				if (conexao != null)
					conexao.Close();
			}
			return resultado;
		}

		public static DataTable ExecuteQuery(SQLiteCommand cmd)
		{
			var resultado = new DataTable();
			SQLiteConnection conexao = null;
			try
			{
				conexao = new SQLiteConnection(ConnectionString);
				// The caller's command is rebound to this new connection.
				cmd.Connection = conexao;
				conexao.Open();
				var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				resultado.Load(reader);
				reader.Close();
			}
			catch (SQLiteException ex)
			{
				Log.Error(ex + " SQL Command: " + cmd.CommandText);
			}
			catch (Exception ex)
			{
				Log.Error(ex + " SQL Command: " + cmd.CommandText);
			}
			finally
			{
				if (conexao != null)
					conexao.Close();
			}
			return resultado;
		}

		private static readonly ILog Log = LogManager.GetLogger(typeof(LayerDB));
	}
}
