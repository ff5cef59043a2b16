/*
 * Keeps the local supervisor table in step with supervisor data. It reads all rows or one row by
 * rut, inserts or updates a single supervisor, and deletes those missing from a given list. Both
 * write methods open their own connection and transaction, and on failure they roll back and log
 * without rethrowing, so a caller cannot tell a failed write from a successful one.
 * artificial_punch is stored as 1 or 0 and read back as canMakeArtificialPunch, with any nonzero
 * value counting as true.
 */
using DAO.DataBase.SQLite.Helpers;
using DTO;
using Helpers;
using IDAO.DataBase;

using log4net;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace DAO.DataBase.SQLite
{
    public class SupervisorDAO : ISupervisorDAO
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SupervisorDAO));

        /// <summary>
        /// Returns one Supervisor per row, or an empty list for an empty table. Unlike FindByRut,
        /// this method does not copy supervisor_id into Id.
        /// </summary>
        public ICollection<DTO.Supervisor> FindAll()
        {
            SQLiteCommand cmd = new SQLiteCommand(@"select * from supervisor");
           
            DataTable DT = LayerDB.ExecuteQuery(cmd);

            ICollection<DTO.Supervisor> supervisor = new List<DTO.Supervisor>();
            DTO.Supervisor sup = null;
            foreach (DataRow DR in DT.Rows)
            {
                sup = new DTO.Supervisor();

                sup.Rut = Commons.GetStringFromDb(DR["supervisor_rut"]);
                sup.password = Commons.GetStringFromDb(DR["password"]);
                sup.groups = Commons.GetStringFromDb(DR["groups"]);
                if (Commons.GetIntFromDb(DR["artificial_punch"]) == 0)
                {
                    sup.canMakeArtificialPunch = false;
                }
                else
                {
                    sup.canMakeArtificialPunch = true;
                }

                supervisor.Add(sup);
                
            }
            return supervisor;

        }

        public void SynchronizeSup(DTO.Supervisor sup)
        {
            // A null supervisor returns before any connection is opened.
            if (sup == null) return;
            SQLiteConnection connection = new SQLiteConnection(LayerDB.ConnectionString);
            connection.Open();
            SQLiteTransaction transaction = connection.BeginTransaction();
            {
                try
                {
                    SQLiteCommand cmd = connection.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = transaction;
                    String id = null;
                    // Looks up an existing row by the exact rut. If several rows match, the id of
                    // the last one read wins.
                    cmd.CommandText = "select * from supervisor  where supervisor_rut = @supervisor_rut";
                    cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@supervisor_rut", sup.Rut));

                    using (SQLiteDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            //Me tranquilizo, hago la busqueda por si se tiene el id o no.
                            //Si no existe el encargado en la base de datos, se insertara. De lo contrario se actualizara.
                            id = Commons.GetStringFromDb(dr["supervisor_id"]);
                        }
                    }

                    string comandoDB = "";
                    // An id that is null or empty means no row exists, so the supervisor is
                    // inserted. Otherwise the row with that id is updated, rut included.
                    if (id != null && !"".Equals(id))
                    {
                        comandoDB = @"UPDATE Supervisor set 
                                         supervisor_rut=@supervisor_rut
                                        ,password=@password
                                        ,groups=@groups
                                        ,artificial_punch=@artificial_punch
                                        where supervisor_id = @supervisor_id; ";
                    }
                    else
                    {
                        comandoDB = @"INSERT INTO supervisor(supervisor_rut,password,groups,artificial_punch) VALUES(@supervisor_rut,@password,@groups,@artificial_punch);";
                    }

                    cmd.CommandText = comandoDB;
                    // @supervisor_id is bound for both statements, and the INSERT simply does not
                    // use it.
                    cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@supervisor_id", id));
                    cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@supervisor_rut", sup.Rut));
                    cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@password", sup.password));
                    cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@groups", sup.groups));
                    int valor = 0;
                    if (sup.canMakeArtificialPunch) valor = 1;
                    cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@artificial_punch", valor));

                    cmd.ExecuteNonQuery();
                    transaction.Commit();
                }
                catch (SQLiteException ex)
                {
                    transaction.Rollback();
                    Log.Error(ex);
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Log.Error(ex);
                }
                finally
                {
                    connection.Close();
                }
            }
        }


        /// <summary>
        /// Deletes every supervisor whose rut is not in the given collection, within one
        /// transaction. The collection is therefore the full set of ruts to keep.
        /// </summary>
        public void SynchronizeDeletedSups(ICollection<String> sup)
        {
            SQLiteConnection connection = new SQLiteConnection(LayerDB.ConnectionString);
            connection.Open();
            SQLiteTransaction transaction = connection.BeginTransaction();
            {
                try
                {
                    SQLiteCommand cmd = connection.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = transaction;

                    List<string> names = new List<string>();
                    int index = 0;
                    // Each rut gets its own numbered parameter, @supervisor_rut0, @supervisor_rut1
                    // and so on, and those names are joined into the IN list. Only the names go
                    // into the SQL text, never the values.
                    foreach (String rut in sup)
                    {
                        string name = "@supervisor_rut" + index++;
                        names.Add(name);
                        // A null rut becomes an empty string. Surrounding whitespace is stripped
                        // first and then single quotes, so " 'abc' " becomes abc.
                        cmd.Parameters.Add(CommonsDB.CheckParameterStringValue(name, (rut ?? "").Trim().Trim('\'')));
                    }

                    string comandoDB = @"delete from supervisor where supervisor_rut not in (" + string.Join(",", names) + ");";
                    cmd.CommandText = comandoDB;
                    cmd.ExecuteNonQuery();
                    transaction.Commit();

                }
                catch (SQLiteException ex)
                {
                    transaction.Rollback();
                    Log.Error(ex);
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Log.Error(ex);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Matching ignores case: upper() is applied to the stored value and ToUpper to the trimmed
        /// input. A null rut throws NullReferenceException. The method returns null when nothing
        /// matches, and otherwise returns the first row, since both branches break.
        /// </summary>
        public DTO.Supervisor FindByRut(String rut)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"select * from supervisor where upper(supervisor_rut) = @supervisor_rut");

            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@supervisor_rut", rut.Trim().ToUpper()));

            DataTable DT = LayerDB.ExecuteQuery(cmd);

            DTO.Supervisor sup = null;
            foreach (DataRow DR in DT.Rows)
            {
                sup = new DTO.Supervisor();
                sup.Id = Commons.GetIntFromDb(DR["supervisor_id"]);
                sup.password = Commons.GetStringFromDb(DR["password"]);
                sup.Rut = Commons.GetStringFromDb(DR["supervisor_rut"]);
                sup.groups = Commons.GetStringFromDb(DR["groups"]);
                if (Commons.GetIntFromDb(DR["artificial_punch"]) == 0)
                {
                    sup.canMakeArtificialPunch = false;
                    break;
                }
                else
                {
                    sup.canMakeArtificialPunch = true;
                    break;
                }
            }
            return sup;
        }
    }
}
