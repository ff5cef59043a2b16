/*
 * Stores and queries per-user schedules in the user_schedule table. Each save method opens its own
 * connection and replaces rows inside one transaction: saveAttendance clears the whole table, and
 * saveUserAttendance clears only one user's rows. Both then insert the given schedules with the
 * same persistent flag, and on any error they roll back, log and rethrow. userInSchedule and
 * userHasPermission give a yes or no for a user at an instant, using the description values
 * marcaLibremente, noMarcaHoy and noMarcaHoyPermiso as markers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using IDAO.DataBase;
using DAO.DataBase.SQLite.Helpers;
using DTO;
using Helpers;

namespace DAO.DataBase.SQLite
{
    public class ScheduleDAO : IScheduleDAO
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ScheduleDAO));

        public void saveAttendance(List<Schedule> schedules, int persistent)
        {
            // The connection is opened here rather than through LayerDB so that the delete and
            // every insert share one transaction. The finally block closes it on every path.
            SQLiteConnection con = new SQLiteConnection(LayerDB.ConnectionString);
            SQLiteTransaction trx = null;
            try
            {
                con.Open();
                trx = con.BeginTransaction();
                SQLiteCommand cmd = con.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = trx;

                //Limpiar la tabla en caso de que hallan cambios en el horario de los usuarios
                cmd.CommandText = "Delete from  user_schedule";
                // The delete and the inserts commit together. An empty schedules list commits with
                // the table left empty.
                cmd.ExecuteNonQuery();

                // One schedule that can't be stored fails the whole save.
                foreach (Schedule schedule in schedules)
                {
                    // The same command object is reused for every row, and each pass adds its own
                    // set of parameters to it. The persistent argument is written to every
                    // inserted row.
                    cmd.CommandText = "INSERT INTO user_schedule (user_id,start_hour,end_hour,schedule_description,schedule_persistent) values(@user,@start,@end,@desc,@persistent)";
                    cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@user", schedule.ID_USUARIO));
                    cmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@start", schedule.HORA_ENTRADA));
                    cmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@end", schedule.HORA_SALIDA));
                    cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@desc", schedule.DESCRIPCION));
                    cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@persistent", persistent));
                    cmd.ExecuteNonQuery();
                }
                // Commit is reached only after every insert has succeeded.
                trx.Commit();
            }
            catch (Exception ex)
            {
                // A failed save keeps the schedules stored before it, and the caller is told.
                if (trx != null) trx.Rollback();
                Log.Error(ex);
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        public void saveUserAttendance(List<Schedule> schedules, int persistent,int user_id)
        {
            SQLiteConnection con = new SQLiteConnection(LayerDB.ConnectionString);
            SQLiteTransaction trx = null;
            try
            {
                con.Open();
                trx = con.BeginTransaction();
                SQLiteCommand cmd = con.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = trx;

                //Limpiar la tabla en caso de que hallan cambios en el horario de los usuarios
                cmd.CommandText = "Delete from  user_schedule where user_id=@user;";
                // Only rows for user_id are removed, so other users' schedules stay. The inserts
                // below take each row's user from schedule.ID_USUARIO, not from user_id.
                cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@user", user_id));
                cmd.ExecuteNonQuery();

                // One schedule that can't be stored fails the whole save.
                foreach (Schedule schedule in schedules)
                {
                    cmd.CommandText = "INSERT INTO user_schedule (user_id,start_hour,end_hour,schedule_description,schedule_persistent) values(@user,@start,@end,@desc,@persistent)";
                    cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@user", schedule.ID_USUARIO));
                    cmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@start", schedule.HORA_ENTRADA));
                    cmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@end", schedule.HORA_SALIDA));
                    cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@desc", schedule.DESCRIPCION));
                    cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@persistent", persistent));
                    cmd.ExecuteNonQuery();
                }
                trx.Commit();
            }
            catch (Exception ex)
            {
                // A failed save keeps the schedules stored before it, and the caller is told.
                if (trx != null) trx.Rollback();
                Log.Error(ex);
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns true when the user has a row covering hora, or a marcaLibremente row for hora's
        /// day. It returns false when the first row returned is tagged noMarcaHoy.
        /// </summary>
        public bool userInSchedule(int idUsuario, DateTime hora)
        {
            // This is midnight of hora's day. It finds all-day marker rows whose start and end are
            // both stored at that midnight. Example: hora 14:30 gives 00:00 of the same day.
            DateTime soloHoy = new DateTime(hora.Year, hora.Month, hora.Day, 0, 0, 0);

            SQLiteCommand sqlcmd = new SQLiteCommand("select * from user_schedule where user_id=@code AND ((start_hour<=@entrada AND end_hour>=@salida) OR (start_hour==@hoy AND end_hour==@hoy AND schedule_description==@marcalibre))");
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@code", idUsuario + ""));
            // @entrada and @salida carry the same instant, so the range test reads start_hour <=
            // hora <= end_hour.
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@entrada", hora));
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@salida", hora));
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@hoy", soloHoy));
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@marcalibre", "marcaLibremente"));

            DataTable DT = LayerDB.ExecuteQuery(sqlcmd);
            if (DT.Rows.Count == 0)
            {
                return false;
            }

            // Only the first row is examined, since both branches return. A first row described as
            // noMarcaHoy gives false even when a later row would allow the mark.
            foreach (DataRow DR in DT.Rows) 
            {

                if (Commons.GetStringFromDb(DR["schedule_description"]) == "noMarcaHoy")
                    return false;
                else
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a row has start_hour and end_hour both exactly equal to hora and
        /// the description noMarcaHoyPermiso. The caller must therefore pass the same instant that
        /// was stored, to the tick.
        /// </summary>
        public bool userHasPermission(int idUsuario, DateTime hora)
        {
            SQLiteCommand sqlcmd = new SQLiteCommand("select * from user_schedule where user_id=@code AND start_hour==@entrada AND end_hour==@salida AND schedule_description==@permiso");
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@code", idUsuario + ""));
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@entrada", hora));
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@salida", hora));
            sqlcmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@permiso", "noMarcaHoyPermiso"));

            DataTable DT = LayerDB.ExecuteQuery(sqlcmd);
            if (DT.Rows.Count == 0)
            {
                return false;
            }
            return  true;
        }
    }
}
