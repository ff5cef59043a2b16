/*
 * Stores and reads RazonSocial records in the user_razon_social table, matched by
 * user_razon_social_gv, which holds RazonSocialId. Insert and Update each open their own
 * connection and transaction and commit on success. On an exception inside the try they roll back
 * and log instead of throwing, so callers get no sign of failure. Find goes through LayerDB and
 * copies the first matching row. Both writes replace a blank Address with "Sin Direccion" on the
 * passed object before binding.
 */
using System;
using System.Data.SQLite;
using DTO;
using DAO.DataBase.SQLite.Helpers;
using log4net;
using Helpers;

namespace DAO.DataBase.SQLite
{
    public class RazonSocialDAO: IDAO.DataBase.IRazonSocialDAO
    {
        public void Insert(RazonSocial razonSocial)
        {
            // Opening the connection and starting the transaction happen before the try, so errors
            // there reach the caller instead of being logged.
            SQLiteConnection conn = new SQLiteConnection(LayerDB.ConnectionString);
            conn.Open();
            SQLiteTransaction trans = conn.BeginTransaction();
            try
            {
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Transaction = trans;
                string sql = @"INSERT INTO user_razon_social
                                        (user_razon_social_gv,
                                        user_razon_social_name,
                                        user_razon_social_rut,
                                        user_razon_social_address)
                                    VALUES
                                        (@user_razon_social_gv,
                                        @user_razon_social_name,
                                        @user_razon_social_rut,
                                        @user_razon_social_address);";
                cmd.CommandText = sql;
                // A blank or whitespace Address becomes "Sin Direccion", and the change stays on
                // the caller's object.
                razonSocial.Address = string.IsNullOrWhiteSpace(razonSocial.Address) ? "Sin Direccion" : razonSocial.Address;
                cmd.Parameters.Add(CommonsDB.CheckParameterLongValue("@user_razon_social_gv", razonSocial.RazonSocialId));
                // Name and Identifier are trimmed; a null in either throws, which the general
                // catch rolls back and logs.
                cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_razon_social_name", razonSocial.Name.Trim()));
                cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_razon_social_rut", razonSocial.Identifier.Trim()));
                cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_razon_social_address", razonSocial.Address?.Trim()));
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (SQLiteException e)
            {
                // Both handlers roll back and log the same way; the SQLiteException branch only
                // narrows the type.
                trans.Rollback();
                Log.Error(e);
            }
            catch (Exception e)
            {
                trans.Rollback();
                Log.Error(e);
            }
            finally
            {
                // Closing in finally releases the connection on success and failure alike.
                conn.Close();
            }

        }

        public void Update(RazonSocial razonSocial)
        {
            SQLiteConnection conn = new SQLiteConnection(LayerDB.ConnectionString);
            conn.Open();
            SQLiteTransaction trans = conn.BeginTransaction();
            try
            {
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Transaction = trans;
                // Rows are matched by user_razon_social_gv, not the local user_razon_social_id; if
                // no row has that value, nothing changes and no error is raised.
                string sql = @"UPDATE user_razon_social SET
                                        user_razon_social_name=@user_razon_social_name,
                                        user_razon_social_rut=@user_razon_social_rut,
                                        user_razon_social_address=@user_razon_social_address
                                    WHERE user_razon_social_gv = @user_razon_social_gv; ";
                cmd.CommandText = sql;
                razonSocial.Address = string.IsNullOrWhiteSpace(razonSocial.Address) ? "Sin Direccion" : razonSocial.Address;
                cmd.Parameters.Add(CommonsDB.CheckParameterLongValue("@user_razon_social_gv", razonSocial.RazonSocialId));
                cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_razon_social_name", razonSocial.Name.Trim()));
                cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_razon_social_rut", razonSocial.Identifier.Trim()));
                cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_razon_social_address", razonSocial.Address?.Trim()));

                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (SQLiteException e)
            {
                trans.Rollback();
                Log.Error(e);
            }
            catch (Exception e)
            {
                trans.Rollback();
                Log.Error(e);
            }
            finally
            {
                conn.Close();
            }
        }

        public RazonSocial Find(long razonSocialId)
        {
            RazonSocial razonSocial = new RazonSocial();
            // Zero returns null without querying; any other id with no matching row returns the
            // new, empty RazonSocial instead.
            if (razonSocialId == 0)
                return null;
            // The id is a long, so the concatenated SQL holds only its numeric text.
            var results = LayerDB.ExecuteQuery("select * from user_razon_social rs where rs.user_razon_social_gv = "+razonSocialId.ToString()+";");
            foreach (System.Data.DataRow row in results.Rows)
            {
                razonSocial.Id = Commons.GetIntFromDb(row["user_razon_social_id"]);
                razonSocial.RazonSocialId = razonSocialId;
                razonSocial.Name = Commons.GetStringFromDb(row["user_razon_social_name"]);
                razonSocial.Identifier = Commons.GetStringFromDb(row["user_razon_social_rut"]);
                razonSocial.Address = Commons.GetStringFromDb(row["user_razon_social_address"]);
                // Stops after the first row, so if several rows share the value, only the first
                // one returned is used.
                break;
            }
            return razonSocial;
        }
        /// <summary>
        /// Shared by both write methods for logging the exceptions they catch.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(RazonSocialDAO));

    }
}
