/*
 * Reads and writes attendance records in the SQLite attendance table, turning Attendance objects
 * into parameterized commands and result rows back into objects. Save chooses between insert and
 * update from the Id. Delete and the two test helpers build plain SQL text. Find rebuilds each row
 * into a new Attendance with its own User and Group. Every statement is run through LayerDB, and
 * no method in this class opens a connection itself.
 */
using DAO.DataBase.SQLite.Helpers;
namespace DAO.DataBase.SQLite
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Transactions;
    using DTO;
    using log4net;

    using global::Helpers;

    public class AttendanceDAO : IDAO.DataBase.IAttendanceDAO
    {
        public void Save(Attendance attendance)
        {
            string sql = null;
            // An Id of 0 marks a record not yet stored, so it is inserted with attendance_id left
            // out of the column list; any other Id updates the row with that attendance_id.
            if (attendance.Id == 0)
            {
                sql = "INSERT INTO attendance(user_group_code,attendance_register_date,user_code,attendance_type,attendance_mode,attendance_status,attendance_time_trust) VALUES(@user_group_code,@attendance_register_date,@user_code,@attendance_type,@attendance_mode,@attendance_status,@attendance_time_trust);";
            }
            else
            {
                sql = @"UPDATE attendance set 
                                             attendance_register_date=@attendance_register_date
                                            ,user_code=@user_code
                                            ,user_group_code=@user_group_code
                                            ,attendance_type=@attendance_type
                                            ,attendance_mode=@attendance_mode
                                            ,attendance_status=@attendance_status
                                            ,attendance_time_trust=@attendance_time_trust
                                       where attendance_id = @attendance_id;";
            }

            SQLiteCommand command = new SQLiteCommand(sql);

            // The date is written as text in yyyy-MM-dd HH:mm:ss form, so text comparisons on this
            // column follow time order.
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_register_date", attendance.RegisterDate.ToString("yyyy-MM-dd HH:mm:ss")));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_code", attendance.User.Code));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_code", attendance.Group.Code));

            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_type", attendance.AttendanceType));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_mode", attendance.AttendanceMode));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_status", attendance.AttendanceStatus));

            // This is bound for both statements, but the INSERT text has no @attendance_id
            // placeholder, so only the UPDATE uses it.
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_id", attendance.Id.ToString()));
            // The flag is stored as its ToString text, and Find reads it back with
            // GetBoolFromDbStr.
            string horaConfiable = attendance.HoraConfiable.ToString();
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@attendance_time_trust", horaConfiable));

            LayerDB.ExecuteNonQuery(command);
        }

        public void Delete(List<string> attendanceIds)
        {
            // Only entries that parse as long reach the SQL, which is built by concatenation. For
            // ["5","x","7"] the "x" is dropped and the statement ends in (5,7). If nothing parses,
            // the IN list is empty.
            var numericIds = new List<long>();
            foreach (var attendanceId in attendanceIds)
            {
                long id;
                if (long.TryParse(attendanceId, out id))
                    numericIds.Add(id);
            }
            var joinedAttendanceIds = string.Join(",", numericIds);

            LayerDB.ExecuteNonQuery(new SQLiteCommand("delete from attendance where attendance_id in (" + joinedAttendanceIds + ")"));
        }

        /// <summary>
        /// Removes only rows whose attendance_type is the literal 'dontcare'; FindTest counts the
        /// same rows.
        /// </summary>
        public void DeleteTest()
        {
            LayerDB.ExecuteNonQuery(new SQLiteCommand("delete from attendance where attendance_type ='dontcare'"));
        }

        public int FindTest()
        {
            var results = LayerDB.ExecuteQuery(new SQLiteCommand("select * from attendance where attendance_type ='dontcare'"));

            int records = 0;

            // Counting by iteration gives the same number as results.Rows.Count.
            foreach (DataRow row in results.Rows)
            {
                records++;
            }

            return records;
        }
        public ICollection<Attendance> Find(int numberOfRecords)
        {
            // There is no ORDER BY, so which rows the LIMIT keeps is up to SQLite.
            SQLiteCommand sqliteCommand = new SQLiteCommand("select * from attendance a LIMIT @limit");

            sqliteCommand.Parameters.Add(CommonsDB.CheckParameterStringValue("@limit", numberOfRecords.ToString()));

            DataTable results = LayerDB.ExecuteQuery(sqliteCommand);
            Attendance attendance = null;
            User user = null;
            Group group = null;
            ICollection<Attendance> Attendances = new List<Attendance>();
            foreach (DataRow row in results.Rows)
            {
                // Fresh User and Group objects are created for each row and hold only their Code;
                // no other fields of them are filled in.
                attendance = new Attendance();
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
                Attendances.Add(attendance);
            }
            return Attendances;
        }
    }
    
}
