/*
 * Keeps a local queue of attendance records in the SQLite attendancepos table and pushes the
 * latest record for each rut into the posempld.dbf table through the Visual FoxPro OLE DB
 * provider. Save inserts or updates rows, and Find returns the rows whose visited column is
 * 'False'. writeInPOS updates the external table from a list of such rows and returns their ids.
 * updateVisited sets visited to 'True' for given ids, which removes them from later Find results.
 * deleteOld prunes rows older than a year. The visited and saved flags are stored as the text of
 * their ToString values, and the 'False' and 'True' literals in the queries depend on that form.
 */
namespace DAO.DataBase.SQLite
{
    using DAO.DataBase.SQLite.Helpers;
    using DTO;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SQLite;
    using System.Linq;
    using System.Transactions;
    using global::Helpers;

    class AttendancePosDAO:IDAO.DataBase.IAttendancePosDAO
    {
        public void Save(AttendancePos attendanceP)
        {
            string sql = null;
            // Uses the same insert-or-update rule as for attendance: Id 0 inserts, and any other
            // value updates by attendance_id.
            if (attendanceP.Id == 0)
            {
                sql = "INSERT INTO attendancepos(user_group_code,attendance_register_date,user_code,attendance_type,attendance_mode,attendance_status,attendance_time_trust,visited,saved,rut) VALUES(@user_group_code,@attendance_register_date,@user_code,@attendance_type,@attendance_mode,@attendance_status,@attendance_time_trust,@visited,@saved,@rut);";
            }
            else
            {
                sql = @"UPDATE attendancepos set 
                                             attendance_register_date=@attendance_register_date
                                            ,user_code=@user_code
                                            ,user_group_code=@user_group_code
                                            ,attendance_type=@attendance_type
                                            ,attendance_mode=@attendance_mode
                                            ,attendance_status=@attendance_status
                                            ,attendance_time_trust=@attendance_time_trust
                                            ,visited=@visited
                                            ,saved=@saved
                                            ,rut=@rut
                                       where attendance_id = @attendance_id;";
            }

            SQLiteCommand command = new SQLiteCommand(sql);

            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_register_date", attendanceP.RegisterDate.ToString("yyyy-MM-dd HH:mm:ss")));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_code", attendanceP.User.Code));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_code", attendanceP.Group.Code));

            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_type", attendanceP.AttendanceType));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_mode", attendanceP.AttendanceMode));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_status", attendanceP.AttendanceStatus));

            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_id", attendanceP.Id.ToString()));
            string horaConfiable = attendanceP.HoraConfiable.ToString();
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_time_trust", horaConfiable));
            // Consultada goes to visited and Salvada goes to saved, both as ToString text; the
            // visited='False' filter in Find matches rows saved this way with a false flag.
            string visited = attendanceP.Consultada.ToString();
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@visited", visited));
            string saved = attendanceP.Salvada.ToString();
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@saved", saved));
            string rut = attendanceP.rut;
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@rut", rut));

                LayerDB.ExecuteNonQuery(command);
        }

        public List<AttendancePos> Find(int numberOfRecords = 0)
        {
            SQLiteCommand sqliteCommand;
            // Zero, the default, means no limit, so every unvisited row is returned.
            if (numberOfRecords != 0)
            {
                sqliteCommand = new SQLiteCommand("select * from attendancepos a where visited='False' LIMIT @limit");
                sqliteCommand.Parameters.Add(CommonsDB.CheckParameterStringValue("@limit", numberOfRecords.ToString()));
            }
            else
            {
                sqliteCommand = new SQLiteCommand("select * from attendancepos where visited='False'");
            }

            DataTable results = LayerDB.ExecuteQuery(sqliteCommand);
            AttendancePos attendance = null;
            User user = null;
            Group group = null;
            List<AttendancePos> Attendances = new List<AttendancePos>();
            foreach (DataRow row in results.Rows)
            {
                attendance = new AttendancePos();
                user = new User();
                group = new Group();
                attendance.Id = Commons.GetIntFromDb(row["attendance_id"]);
                attendance.AttendanceType = Commons.GetStringFromDb(row["attendance_type"]);
                attendance.AttendanceMode = Commons.GetStringFromDb(row["attendance_mode"]);
                attendance.AttendanceStatus = Commons.GetStringFromDb(row["attendance_status"]);
                attendance.RegisterDate = Commons.GetDateTimeFromDb(row["attendance_register_date"]);
                attendance.HoraConfiable = Commons.GetBoolFromDbStr(row["attendance_time_trust"]);

                user.Code = Commons.GetStringFromDb(row["user_code"]);

                group.Code = Commons.GetStringFromDb(row["user_group_code"]);

                attendance.User = user;
                attendance.Group = group;
                attendance.Salvada = Commons.GetBoolFromDbStr(row["saved"]);
                attendance.Consultada = Commons.GetBoolFromDbStr(row["visited"]);
                attendance.rut= Commons.GetStringFromDb(row["rut"]);
                Attendances.Add(attendance);
            }
            return Attendances;
        }

        /// <summary>
        /// Pads each value with leading zeros to 9 characters, then puts a hyphen before the last
        /// character: "12345678" becomes "012345678" and then "01234567-8". Values of 9 or more
        /// characters only get the hyphen. An empty string becomes "00000000-0", and a null entry
        /// throws.
        /// </summary>
        public List<string> convertToRUTPOS(List<string> RUTsGV)
        {
            List<string> RUTsPOS = new List<string>();
            foreach (var RUTGV in RUTsGV)
            {
                if (RUTGV.Count() < 9)
                {
                    var aux = RUTGV;
                    // The bound uses the unpadded RUTGV length, so exactly 9 minus that length
                    // zeros are added even as aux grows.
                    for (int i = 0;i< 9-RUTGV.Count(); i++)
                    {
                        aux = "0" + aux;
                    }
                    RUTsPOS.Add(aux.Insert(aux.Count()-1, "-")); 
                    
                }
                else
                {
                    RUTsPOS.Add(RUTGV.Insert(RUTGV.Count() - 1, "-"));
                }
            }

            return RUTsPOS;
        }
        

        public List<int> writeInPOS(List<AttendancePos> attendance)
        {
            try
            { 
            // Sorting newest first means that after grouping by rut, First() is each rut's latest
            // record, because GroupBy keeps source order inside a group.
            attendance = attendance.OrderByDescending(a => a.RegisterDate).ToList();
            // Ids are taken before deduplication, so the returned list also covers older records
            // of a rut that a newer one superseded.
            List<int> listids = (from a in attendance select a.Id).ToList();
            attendance = attendance.GroupBy(a => a.rut).Select(grp => grp.First()).ToList();
            List<string> rutSyncronized = (from a in attendance select a.rut).ToList();
            // Only the types "Ingreso" and "Salida" are acted on; a rut whose latest record has
            // another type is left unchanged in the external table.
            List<string> rutEntrada = (from a in attendance where a.AttendanceType == "Ingreso" select a.rut).ToList();
            List<string> rutSalida = (from a in attendance where a.AttendanceType == "Salida" select a.rut).ToList();
            rutEntrada = convertToRUTPOS(rutEntrada);
                rutSalida = convertToRUTPOS(rutSalida);
            // Adding one empty string keeps at least one placeholder in each IN list, so an empty
            // side becomes IN (?) bound to ''.
            if (rutEntrada.Count == 0) rutEntrada.Add(string.Empty);
            if (rutSalida.Count == 0) rutSalida.Add(string.Empty);
            
            List<int> exitoso = new List<int>();

                // OLE DB uses positional ? markers, one per value, bound in the same order by
                // AddWithValue below.
                string entryPlaceholders = string.Join(",", rutEntrada.Select(r => "?"));

                string exitPlaceholders = string.Join(",", rutSalida.Select(r => "?"));
                string posDataFolder = @"E:\fasapos\data";
                // A latest entry sets EMPPRES to 1 for that EMPRUT, and a latest exit sets it to
                // 0.
                string query = @"UPDATE posempld.dbf 
                               SET EMPPRES=1 WHERE EMPRUT IN ("+entryPlaceholders+")";
                string query1 = @"UPDATE posempld.dbf 
                               SET EMPPRES=0 WHERE EMPRUT IN ("+exitPlaceholders+")";

                using (OleDbConnection conn = new OleDbConnection("Provider=VFPOLEDB.1;Data Source=" + posDataFolder))
                {

                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    foreach (string rut in rutEntrada)
                        cmd.Parameters.AddWithValue("?", rut);

                    OleDbCommand cmd1 = new OleDbCommand(query1,conn);
                    foreach (string rut in rutSalida)
                        cmd1.Parameters.AddWithValue("?", rut);

                    // The connection opens only after both commands are built; "set null off" then
                    // runs on it before the two updates.
                    conn.Open();

                    OleDbCommand cmd2 = new OleDbCommand("set null off", conn);
                    cmd2.ExecuteNonQuery();
                    // The entry update runs before the exit update; a rut appears in at most one
                    // list because each rut keeps a single latest record.
                    cmd.ExecuteNonQuery();
                    cmd1.ExecuteNonQuery();
                    conn.Close();
                    // All input ids are returned only when every statement succeeded.
                    return listids;
                }

            
            }
            catch
            {
                // Any failure, including a failed open, is swallowed and reported as an empty id
                // list, with nothing logged.
                return new List<int>();
            }
        }

        public void updateVisited(string visitadasConcatenadas)
        {
            List<long> visitedIds = new List<long>();
            // Accepts a comma-separated id string. Null is treated as empty and parts that do not
            // parse as long are skipped, so "3,x,9" yields 3 and 9 in the IN list.
            foreach (string part in (visitadasConcatenadas ?? string.Empty).Split(','))
            {
                long id;
                if (long.TryParse(part, out id))
                    visitedIds.Add(id);
            }
            SQLiteCommand command = new SQLiteCommand(@"UPDATE attendancepos set 
                                             visited=@visited
                                       where attendance_id in ("+string.Join(",", visitedIds)+")");
            // Writes the text 'True', the form Save writes for a true flag, which excludes these
            // rows from Find.
            command.Parameters.AddWithValue("@visited", "True");
            LayerDB.ExecuteNonQuery(command);
        }

        public void deleteOld(DateTime fechaPaCalcular)
        {
            // The cutoff is one year before the given date, as yyyy-MM-dd text. Rows compare as
            // text, so a row stamped on the cutoff day itself sorts after the shorter cutoff
            // string and is kept; only earlier days are deleted.
            var fechaPaBorrar = fechaPaCalcular.AddYears(-1).ToString("yyyy-MM-dd");
            LayerDB.ExecuteNonQuery(new SQLiteCommand("delete from attendancepos where attendance_register_date <'" + fechaPaBorrar + "'"));
        }
    }
}
