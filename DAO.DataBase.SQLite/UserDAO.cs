/*
 * Reads and writes user rows in a local SQLite database, mapping each row by hand into a User
 * together with its Group and RazonSocial, and keeps each user's fingerprint rows in step with
 * them. Read queries and single updates go through LayerDB, with parameters built by CommonsDB.
 * Methods that must change several tables at once open their own connection from
 * LayerDB.ConnectionString and run every statement through one command inside one transaction,
 * rolling back when an exception is thrown. Comma-separated group code strings pass through
 * SplitCodes and then AddInParameters to become named IN-clause parameters. The only state shared
 * between calls is the static logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DTO;
using Consts;
using System.Data.SQLite;
using System.Data;
using Helpers;
using DAO.DataBase.SQLite.Helpers;
using IDAO.DataBase;
using log4net;

namespace DAO.DataBase.SQLite
{
    /// <summary>
    /// DAO de usuario
    /// </summary>
    public class UserDAO : IUserDAO
    {
        /// <summary>
        /// Shared logger that the transactional methods use to record an exception after rolling
        /// back.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(UserDAO));

        /// <summary>
        /// Agrega un parámetro por cada valor y devuelve la lista de nombres para una cláusula IN
        /// </summary>
        /// <param name="command"></param>
        /// <param name="prefix"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        private static string AddInParameters(SQLiteCommand command, string prefix, IEnumerable<string> values)
        {
            // The current Count supplies each parameter's suffix, so the names run prefix0,
            // prefix1 and so on. For example, prefix "@user_code" with values {"A", "B"} binds
            // @user_code0 = "A" and @user_code1 = "B" and returns "@user_code0, @user_code1".
            List<string> names = new List<string>();

            // A null or empty sequence binds nothing and returns "", so callers build "IN ()".
            // SQLite accepts that: IN () matches no row and NOT IN () matches every row.
            if (values != null)
            {
                foreach (string value in values)
                {
                    string name = prefix + names.Count;
                    // Each value is trimmed of spaces and of the single quotes callers may wrap
                    // codes in before binding, and a null value stays null.
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue(name, value == null ? null : value.Trim().Trim('\'')));
                    names.Add(name);
                }
            }

            // The returned list goes straight inside the caller's IN (...), so its order and names
            // must match the parameters added above.
            return String.Join(", ", names);
        }

        /// <summary>
        /// Separa una lista de códigos separados por coma
        /// </summary>
        /// <param name="codes"></param>
        /// <returns></returns>
        private static IEnumerable<string> SplitCodes(String codes)
        {
            // A null string yields an empty sequence rather than an exception. Downstream this
            // gives an empty IN list.
            if (codes == null)
            {
                return new List<string>();
            }

            // For example, "'G1', G2,,'G3'" yields "G1", "G2" and "G3": RemoveEmptyEntries drops
            // the empty piece between the two commas. A piece that is only spaces, as in "A, ,B",
            // survives the split and becomes "" after trimming. The Select is lazy, so the
            // trimming runs when AddInParameters enumerates the result.
            return codes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim().Trim('\''));
        }

        /// <summary>
        /// Busca un usuario de acuerdo a su rut
        /// </summary>
        /// <param name="rut"></param>
        /// <returns>null si no existe</returns>
        public User FindByRut(String rut)
        {
            // Both sides are uppercased, and the input is also trimmed, so the lookup ignores
            // case. The inner joins mean a user without a matching group row or user_razon_social
            // row is not found at all. rut must not be null, because Trim is called on it.
            SQLiteCommand command = new SQLiteCommand("select * from user u, user_group g, user_razon_social rs where upper(u.user_rut) = @user_rut and u.user_group_id = g.user_group_id and u.user_razon_social_gv = rs.user_razon_social_gv");
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_rut", rut.Trim().ToUpper()));

            DataTable result = LayerDB.ExecuteQuery(command);

            // These stay null when no row matches, which is how callers learn that no such user
            // exists.
            User user = null;
            Group group = null;
            RazonSocial company = null;

            // Only the first returned row is mapped; the break below ends the loop. If several
            // users share the same RUT, which one is returned depends on the row order SQLite
            // produces.
            foreach (DataRow row in result.Rows)
            {
                user = new User();
                group = new Group();
                company = new RazonSocial();

                user.Id = Commons.GetIntFromDb(row["user_id"]);
                user.LastAttendanceDate = Commons.GetDateTimeFromDb(row["user_last_attendance_date"]);
                user.FullName = Commons.GetStringFromDb(row["user_full_name"]);
                user.Rut = Commons.GetStringFromDb(row["user_rut"]);
                user.Code = Commons.GetStringFromDb(row["user_code"]);
                user.Enrolled = Commons.GetStringFromDb(row["user_enrolled"]);
                // This flag is true only for a stored value of exactly 1. The two flags below
                // treat any nonzero value as true.
                user.canMarkNoSchedule = Commons.GetIntFromDb(row["attendance_no_schedule"]) == 1;
                user.password = Commons.GetStringFromDb(row["user_password"]);

                // Integer columns become booleans: 0 gives false and any other value gives true.
                if (Commons.GetIntFromDb(row["punch_outside_group"]) == 0)
                {
                    user.canMarkOtherGroup = false;
                }
                else
                {
                    user.canMarkOtherGroup = true;
                }

                if (Commons.GetIntFromDb(row["user_turn_base_block"]) == 0)
                {
                    user.turnBasedBlock = false;
                }
                else
                {
                    user.turnBasedBlock = true;
                }
                user.empresaBase = Commons.GetIntFromDb(row["user_company_id"]);

                // RAZON_SOCIAL holds the same user_razon_social_gv value that the join matches on,
                // and it is repeated as company.RazonSocialId. company.Id comes from the separate
                // user_razon_social_id column.
                user.RAZON_SOCIAL = Commons.GetIntFromDb(row["user_razon_social_gv"]);

                group.Id = Commons.GetIntFromDb(row["user_group_id"]);
                group.Name = Commons.GetStringFromDb(row["user_group_name"]);
                group.Code = Commons.GetStringFromDb(row["user_group_code"]);
                group.Local = Commons.GetStringFromDb(row["user_group_local"]);

                company.Id = Commons.GetIntFromDb(row["user_razon_social_id"]);
                company.RazonSocialId = Commons.GetIntFromDb(row["user_razon_social_gv"]);
                company.Name = Commons.GetStringFromDb(row["user_razon_social_name"]);
                company.Identifier = Commons.GetStringFromDb(row["user_razon_social_rut"]);
                company.Address = Commons.GetStringFromDb(row["user_razon_social_address"]);

                user.Group = group;
                user.RazonSocial = company;

                break;
            }

            return user;
        }

        /// <summary>
        /// Actualiza la fecha del último marcaje del usuario
        /// </summary>
        /// <param name="attendance"></param>
        public void UpdateLastAttendanceDate(Attendance attendance)
        {
            // Stores the attendance's RegisterDate as the user's last attendance.
            // RemoveExpiredLocalUsers later compares this column against its cutoff.
            // attendance.User must be set.
            SQLiteCommand command = new SQLiteCommand("update user set user_last_attendance_date=@user_last_attendance_date where user_id = @user_id");
            command.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@user_last_attendance_date", attendance.RegisterDate));
            command.Parameters.Add(CommonsDB.CheckParameterIntValue("@user_id", attendance.User.Id));
            LayerDB.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Actualiza la fecha del último marcaje del usuario (POS)
        /// </summary>
        /// <param name="attendanceP"></param>
        public void UpdateLastAttendancePosDate(AttendancePos attendanceP)
        {
            // Same update as UpdateLastAttendanceDate, but the date and user come from a POS
            // attendance.
            SQLiteCommand command = new SQLiteCommand("update user set user_last_attendance_date=@user_last_attendance_date where user_id = @user_id");
            command.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@user_last_attendance_date", attendanceP.RegisterDate));
            command.Parameters.Add(CommonsDB.CheckParameterIntValue("@user_id", attendanceP.User.Id));
            LayerDB.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Elimina los usuarios cuya fecha de marcaje se encuenta fuera de rango y pertenecen a un grupo local
        /// </summary>
        /// <param name="dateTime"></param>
        public void RemoveExpiredLocalUsers(DateTime dateTime)
        {
            // Deletes users whose last attendance is at or before the cutoff and whose group's
            // local flag equals GroupConsts.LOCAL_TRUE. A user whose last attendance date is NULL
            // fails the <= comparison and is kept. Only user rows are removed by this statement;
            // fingerprint rows are not touched here.
            SQLiteCommand command = new SQLiteCommand("delete from user where user_last_attendance_date <= @user_last_attendance_date and user_group_id in (select user_group_id from user_group where user_group_local=@user_group_local)");
            command.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@user_last_attendance_date", dateTime));
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_local", GroupConsts.LOCAL_TRUE));
            LayerDB.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Devuelve los usuarios no enrolados
        /// </summary>
        /// <returns></returns>
        public ICollection<User> FindAllNotEnrolled()
        {
            // A user whose user_enrolled is NULL is not returned, because <> with NULL is not true
            // in SQL. There is no join, so only the six fields below are filled and Group and
            // RazonSocial stay unset.
            SQLiteCommand command = new SQLiteCommand("select * from user u where u.user_enrolled <> @user_enrolled");
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_enrolled", UserConsts.ENROLLED));

            DataTable result = LayerDB.ExecuteQuery(command);

            User user = null;
            ICollection<User> users = new List<User>();

            foreach (DataRow row in result.Rows)
            {
                user = new User();
                user.Id = Commons.GetIntFromDb(row["user_id"]);
                user.FullName = Commons.GetStringFromDb(row["user_full_name"]);
                user.Rut = Commons.GetStringFromDb(row["user_rut"]);
                user.Code = Commons.GetStringFromDb(row["user_code"]);
                user.Enrolled = Commons.GetStringFromDb(row["user_enrolled"]);
                user.password = Commons.GetStringFromDb(row["user_password"]);
                users.Add(user);
            }

            return users;
        }

        /// <summary>
        /// Devuelve los usuarios no enrolados
        /// </summary>
        /// <returns></returns>
        public ICollection<User> FindAllNotEnrolled(String idGroups)
        {
            // Works in two steps. First it resolves the group codes to group ids through bound IN
            // parameters. Then it filters users by those ids. For example, idGroups "'G1','G2'"
            // binds @user_group_code0 and @user_group_code1, and if they resolve to ids 3 and 7
            // the second query reads "in (3, 7)".
            SQLiteCommand commandIds = new SQLiteCommand();
            commandIds.CommandText = "select ug.user_group_id from user_group ug where ug.user_group_code IN (" + AddInParameters(commandIds, "@user_group_code", SplitCodes(idGroups)) + ")";
            DataTable resultIds = LayerDB.ExecuteQuery(commandIds);
            List<string> listGroupCodes = new List<string>();

            foreach (DataRow row in resultIds.Rows)
            {
                // Ids are collected as strings only so they can be joined into the second query's
                // text.
                listGroupCodes.Add(Commons.GetStringFromDb(row["user_group_id"]));
            }

            // If no code matched, the list is empty and the query becomes "in ()", which returns
            // no users.
            SQLiteCommand command = new SQLiteCommand("select * from user u where u.user_group_id in (" + String.Join(", ", listGroupCodes) + ") and u.user_enrolled <> @user_enrolled");
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_enrolled", UserConsts.ENROLLED));

            DataTable result = LayerDB.ExecuteQuery(command);

            User user = null;
            ICollection<User> users = new List<User>();

            foreach (DataRow row in result.Rows)
            {
                user = new User();
                user.Id = Commons.GetIntFromDb(row["user_id"]);
                user.FullName = Commons.GetStringFromDb(row["user_full_name"]);
                user.Rut = Commons.GetStringFromDb(row["user_rut"]);
                user.Code = Commons.GetStringFromDb(row["user_code"]);
                user.Enrolled = Commons.GetStringFromDb(row["user_enrolled"]);
                user.password = Commons.GetStringFromDb(row["user_password"]);
                users.Add(user);
            }

            return users;
        }

        /// <summary>
        /// Busca todos los usuarios de un grupo
        /// </summary>
        /// <returns></returns>
        public ICollection<User> findByGroup(String idGrupo)
        {
            // Filters by group code through bound parameters in a single joined query. A null or
            // empty idGrupo gives "IN ()" and an empty result. Unlike FindByRut, this does not
            // fill the schedule and other-group flags or the last attendance date.
            SQLiteCommand command = new SQLiteCommand();
            command.CommandText = "select * from user u, user_group g, user_razon_social rs where u.user_group_id = g.user_group_id and g.user_group_code IN(" + AddInParameters(command, "@user_group_code", SplitCodes(idGrupo)) + ") and rs.user_razon_social_gv = u.user_razon_social_gv";
            DataTable result = LayerDB.ExecuteQuery(command);

            User user = null;
            Group group = null;
            RazonSocial company = null;

            ICollection<User> users = new List<User>();

            foreach (DataRow row in result.Rows)
            {
                user = new User();
                group = new Group();
                company = new RazonSocial();

                user.Id = Commons.GetIntFromDb(row["user_id"]);
                user.FullName = Commons.GetStringFromDb(row["user_full_name"]);
                user.Rut = Commons.GetStringFromDb(row["user_rut"]);
                user.Code = Commons.GetStringFromDb(row["user_code"]);
                user.Enrolled = Commons.GetStringFromDb(row["user_enrolled"]);
                user.password = Commons.GetStringFromDb(row["user_password"]);

                if (Commons.GetIntFromDb(row["user_turn_base_block"]) == 0)
                {
                    user.turnBasedBlock = false;
                }
                else
                {
                    user.turnBasedBlock = true;
                }
                user.empresaBase = Commons.GetIntFromDb(row["user_company_id"]);

                user.RAZON_SOCIAL = Commons.GetIntFromDb(row["user_razon_social_gv"]);

                group.Id = Commons.GetIntFromDb(row["user_group_id"]);
                group.Name = Commons.GetStringFromDb(row["user_group_name"]);
                group.Code = Commons.GetStringFromDb(row["user_group_code"]);
                group.Local = Commons.GetStringFromDb(row["user_group_local"]);

                company.Id = Commons.GetIntFromDb(row["user_razon_social_id"]);
                company.RazonSocialId = Commons.GetIntFromDb(row["user_razon_social_gv"]);
                company.Name = Commons.GetStringFromDb(row["user_razon_social_name"]);
                company.Identifier = Commons.GetStringFromDb(row["user_razon_social_rut"]);
                company.Address = Commons.GetStringFromDb(row["user_razon_social_address"]);

                user.Group = group;
                user.RazonSocial = company;

                users.Add(user);
            }

            return users;
        }

        /// <summary>
        /// Busca todos los usuarios
        /// </summary>
        /// <returns></returns>
        public ICollection<User> Find()
        {
            // Inner joins again drop users whose group or company row is missing. The password is
            // not mapped by this query.
            DataTable result = LayerDB.ExecuteQuery("select * from user u, user_group g, user_razon_social rs where u.user_group_id = g.user_group_id and rs.user_razon_social_gv = u.user_razon_social_gv");

            User user = null;
            Group group = null;
            RazonSocial company = null;

            ICollection<User> users = new List<User>();

            foreach (DataRow row in result.Rows)
            {
                user = new User();
                group = new Group();
                company = new RazonSocial();

                user.Id = Commons.GetIntFromDb(row["user_id"]);
                user.FullName = Commons.GetStringFromDb(row["user_full_name"]);
                user.Rut = Commons.GetStringFromDb(row["user_rut"]);
                user.Code = Commons.GetStringFromDb(row["user_code"]);
                user.Enrolled = Commons.GetStringFromDb(row["user_enrolled"]);

                if (Commons.GetIntFromDb(row["user_turn_base_block"]) == 0)
                {
                    user.turnBasedBlock = false;
                }
                else
                {
                    user.turnBasedBlock = true;
                }
                user.empresaBase = Commons.GetIntFromDb(row["user_company_id"]);

                user.RAZON_SOCIAL = Commons.GetIntFromDb(row["user_razon_social_gv"]);

                group.Id = Commons.GetIntFromDb(row["user_group_id"]);
                group.Name = Commons.GetStringFromDb(row["user_group_name"]);
                group.Code = Commons.GetStringFromDb(row["user_group_code"]);
                group.Local = Commons.GetStringFromDb(row["user_group_local"]);

                company.Id = Commons.GetIntFromDb(row["user_razon_social_id"]);
                company.RazonSocialId = Commons.GetIntFromDb(row["user_razon_social_gv"]);
                company.Name = Commons.GetStringFromDb(row["user_razon_social_name"]);
                company.Identifier = Commons.GetStringFromDb(row["user_razon_social_rut"]);
                company.Address = Commons.GetStringFromDb(row["user_razon_social_address"]);

                user.Group = group;
                user.RazonSocial = company;

                users.Add(user);
            }

            return users;
        }

        /// <summary>
        /// Busca los id de los usuarios en la base de datos local (SQLite).
        /// </summary>
        /// <returns></returns>
        public List<int> FindIdsUserSQLLite()
        {
            // Despite the method name, the list holds each user's user_code converted to int, not
            // user_id.
            DataTable result = LayerDB.ExecuteQuery("select * from user");
            List<int> ids = new List<int>();

            foreach (DataRow row in result.Rows)
            {
                ids.Add(Commons.GetIntFromDb(row["user_code"]));
            }

            return ids;
        }

        /// <summary>
        /// Sincroniza los usuarios borrados desde el web server
        /// </summary>
        /// <param name="codes"></param>
        public void SynchronizeDeletedUsers(ICollection<string> codes)
        {
            // codes is the set of user codes to keep. Every user whose code is not in it is
            // deleted, together with that user's fingerprints. A null or empty collection gives
            // NOT IN (), which matches every row, so all users and all fingerprints are deleted.
            SQLiteConnection connection = new SQLiteConnection(LayerDB.ConnectionString);
            connection.Open();

            SQLiteTransaction dbTrans = connection.BeginTransaction();

            try
            {
                #region synchronizer

                SQLiteCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = dbTrans;
                // Both statements read the same named parameters, which works because they share
                // one command.
                string arrayCodes = AddInParameters(command, "@user_code", codes);
                // A fingerprint is removed whenever its owner is not in the code list, like the
                // owner itself below; both statements run as one command text inside one
                // transaction.
                string query = "delete from fingerprint where user_id not in (select u.user_id from user u where u.user_code in (" + arrayCodes + "));";
                query += "delete from user where user_code not in (" + arrayCodes + ")";

                command.CommandText = query;
                // System.Data.SQLite runs each statement in the command text in turn, so the two
                // deletes commit or roll back together.
                command.ExecuteNonQuery();
                dbTrans.Commit();


                #endregion synchronizer

            }
            catch (SQLiteException ex)
            {
                // Failures are logged and swallowed, so the caller is not told whether the
                // deletion happened.
                dbTrans.Rollback();
                Log.Error(ex);
            }
            catch (Exception ex)
            {
                dbTrans.Rollback();
                Log.Error(ex);
            }
            finally
            {
                // Closes the connection on every path, including after a rollback.
                connection.Close();
            }
        }

        /// <summary>
        /// Inserta o actualiza un usuario
        /// </summary>
        /// <param name="user"></param>
        public void SynchronizeUser(User user)
        {
            // A null user is ignored without touching the database.
            if (user == null)
            {
                return;
            }

            SQLiteConnection connection = new SQLiteConnection(LayerDB.ConnectionString);
            connection.Open();

            SQLiteTransaction dbTrans = connection.BeginTransaction();

            try
            {
                #region connection

                SQLiteCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = dbTrans;

                #region get user id

                // userId stays null when no row has this code, which selects the INSERT branch
                // below. groupId stays null when the user carries no group code, and then a null
                // group id is bound.
                String userId = null;
                String groupId = null;

                // If several rows share the code, the loop leaves the last one read.
                command.CommandText = "select u.user_id from user u where u.user_code = @user_code";
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_code", user.Code));

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        userId = Commons.GetStringFromDb(reader["user_id"]);
                    }
                }

                #endregion get user id

                #region get group id

                // A group code that matches no row falls back to group id "1".
                if (user.Group != null && user.Group.Code != null)
                {
                    command.CommandText = "select g.user_group_id from user_group g where g.user_group_code = @user_group_code";
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_code", user.Group.Code));

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            groupId = Commons.GetStringFromDb(reader["user_group_id"]);
                        }
                    }

                    if (groupId == null)
                    {
                        groupId = "1";
                    }
                }

                #endregion get group id

                #region upsert user

                string query = "";

                // Existing user: fields are overwritten, but user_enrolled is left as it is,
                // because the fingerprint logic below decides it. New user: user_enrolled comes
                // from user.Enrolled, and last_insert_rowid() is selected so the reader below can
                // pick up the new id.
                if (userId != null && !"".Equals(userId))
                {
                    query = @"UPDATE USER set 
                                         user_full_name=@user_full_name
                                        ,user_rut=@user_rut
                                        ,user_code=@user_code
                                        ,user_group_id=@user_group_id
                                        ,attendance_no_schedule=@user_no_schedule
                                        ,punch_outside_group=@punch_outside_group
                                        ,user_turn_base_block=@user_turn_base_block
                                        ,user_company_id=@user_company_id
                                        ,user_password=@user_password
                                        ,user_razon_social_gv=@user_razon_social_gv
                                            where user_id = @user_id; ";
                }
                else
                {
                    query = @"INSERT INTO USER(user_full_name,user_rut,user_code,user_enrolled,user_group_id,attendance_no_schedule,punch_outside_group,user_turn_base_block, user_company_id, user_password, user_razon_social_gv) VALUES(@user_full_name,@user_rut,@user_code,@user_enrolled,@user_group_id,@user_no_schedule,@punch_outside_group,@user_turn_base_block,@user_company_id, @user_password, @user_razon_social_gv); select last_insert_rowid();";
                }

                command.CommandText = query;

                // FullName and Rut must not be null, because Trim is called on both. The RUT is
                // stored uppercased, matching the comparison in FindByRut.
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_full_name", user.FullName.Trim()));
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_rut", user.Rut.Trim().ToUpper()));
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_code", user.Code));
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_enrolled", user.Enrolled));
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", userId));
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_id", groupId));

                // Boolean flags are stored as 1 for true and 0 for false, which the read methods
                // turn back into booleans.
                int can_mark = 0;
                if (user.canMarkNoSchedule)
                {
                    can_mark = 1;
                }
                command.Parameters.Add(CommonsDB.CheckParameterIntValue("@user_no_schedule", can_mark));

                int can_punch_other_group = 0;
                if (user.canMarkOtherGroup)
                {
                    can_punch_other_group = 1;
                }
                command.Parameters.Add(CommonsDB.CheckParameterIntValue("@punch_outside_group", can_punch_other_group));

                int can_punch_turn_base_block = 0;
                if (user.turnBasedBlock)
                {
                    can_punch_turn_base_block = 1;
                }
                command.Parameters.Add(CommonsDB.CheckParameterIntValue("@user_turn_base_block", can_punch_turn_base_block));

                command.Parameters.Add(CommonsDB.CheckParameterIntValue("@user_company_id", user.empresaBase));
                command.Parameters.Add(CommonsDB.CheckParameterIntValue("@user_razon_social_gv", user.RAZON_SOCIAL));
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_password", user.password));

                // ExecuteReader serves both statements. An UPDATE returns no rows, so userId keeps
                // the id found earlier. An INSERT returns one row holding the new rowid, which
                // replaces the null.
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        userId = Commons.GetStringFromDb(reader[0]);
                    }
                }

                #endregion upsert user

                #region get the fingerprints

                // Loads this user's existing local fingerprints, only with their ids, types and
                // synchronized flags, to decide how to reconcile them with the incoming enrolment
                // state. For a newly inserted user the list is empty.
                List<FingerPrint> fingerPrints = new List<FingerPrint>();
                FingerPrint fingerPrint = null;

                command.CommandText = "select fingerprint_id,fingerprint_type,synchronized from fingerprint where user_id = @user_id;";
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", userId));

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        fingerPrint = new FingerPrint();
                        fingerPrint.Id = Commons.GetIntFromDb(reader["fingerprint_id"]);
                        fingerPrint.FingerPrintType = Commons.GetStringFromDb(reader["fingerprint_type"]);
                        fingerPrint.Synchronized = Commons.GetStringFromDb(reader["synchronized"]);
                        fingerPrints.Add(fingerPrint);
                    }
                }

                // If the same fingerprints are in the fingerprints list, will have to replace them by the new ones
                int trueSynchronizedCount = fingerPrints.Count(x => x.Synchronized.Equals(SynchronizedConsts.SYNCHRONIZED_TRUE));
                // Synchronized must not be null for any loaded row, since Equals is called on it.
                int falseSynchronizedCount = fingerPrints.Count(x => x.Synchronized.Equals(SynchronizedConsts.SYNCHRONIZED_FALSE));

                // user.Enrolled must not be null. With NOT_ENROLLED: any fingerprint flagged
                // SYNCHRONIZED_TRUE causes all of the user's fingerprints to be deleted and the
                // user marked not enrolled. Otherwise, any SYNCHRONIZED_FALSE fingerprint keeps
                // the rows and marks the user enrolled. Otherwise, no fingerprints means the user
                // is marked not enrolled. If fingerprints exist but none carries either flag
                // value, none of the branches runs.
                if (user.Enrolled.Equals(UserConsts.NOT_ENROLLED))
                {
                    if (trueSynchronizedCount > 0)
                    {
                        // Both statements run in one command text within the transaction, so the
                        // fingerprints and the enrolment flag change together.
                        command.CommandText = "delete from fingerprint where user_id = @user_id;UPDATE USER set user_enrolled=@user_enrolled where user_id = @user_id;";
                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", userId));
                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_enrolled", UserConsts.NOT_ENROLLED));
                        command.ExecuteNonQuery();

                    }
                    else if (falseSynchronizedCount > 0)
                    {
                        command.CommandText = "UPDATE USER set user_enrolled=@user_enrolled where user_id = @user_id;";
                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", userId));
                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_enrolled", UserConsts.ENROLLED));
                        command.ExecuteNonQuery();
                    }
                    else if (fingerPrints.Count == 0)
                    {
                        command.CommandText = "UPDATE USER set user_enrolled=@user_enrolled where user_id = @user_id;";
                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", userId));
                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_enrolled", UserConsts.NOT_ENROLLED));
                        command.ExecuteNonQuery();
                    }
                }
                else if (user.Enrolled.Equals(UserConsts.ENROLLED))
                {
                    // With ENROLLED, the local fingerprints are replaced wholesale. All existing
                    // rows are deleted, the user is marked enrolled, and each incoming fingerprint
                    // is inserted with its minutiae, image view and its own synchronized flag. Any
                    // other Enrolled value leaves the fingerprints and the flag as they are.
                    command.CommandText = "delete from fingerprint where user_id = @user_id;";
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", userId));
                    command.ExecuteNonQuery();

                    command.CommandText = "UPDATE USER set user_enrolled=@user_enrolled where user_id = @user_id;";
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", userId));
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_enrolled", UserConsts.ENROLLED));
                    command.ExecuteNonQuery();

                    #region synchronizer

                    // user.FingerPrints must not be null on this branch, though it may be empty,
                    // which leaves the user enrolled with no fingerprint rows.
                    foreach (FingerPrint fpUser in user.FingerPrints)
                    {
                        command.CommandText = "INSERT INTO fingerprint(fingerprint_minutiae_data,fingerprint_image_view,user_id,fingerprint_type,synchronized) VALUES (@fingerprint_minutiae_data,@fingerprint_image_view,@user_id,@fingerprint_type,@synchronized);";

                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@synchronized", fpUser.Synchronized));

                        SQLiteParameter parameter = new SQLiteParameter("@fingerprint_minutiae_data", System.Data.DbType.Binary);
                        parameter.Value = fpUser.MinutiaeData;
                        command.Parameters.Add(parameter);

                        parameter = new SQLiteParameter("@fingerprint_image_view", System.Data.DbType.Binary);
                        parameter.Value = fpUser.ImageView;
                        command.Parameters.Add(parameter);

                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@fingerprint_type", fpUser.FingerPrintType));
                        command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", userId));
                        command.ExecuteNonQuery();
                    }

                    #endregion synchronizer
                }

                // The commit covers the upsert and all the fingerprint changes. Nothing is written
                // if any step throws.
                dbTrans.Commit();

                #endregion get the fingerprints

                #endregion connection
            }
            catch (SQLiteException ex)
            {
                // As in SynchronizeDeletedUsers, errors are logged and not rethrown.
                dbTrans.Rollback();
                Log.Error(ex);
            }
            catch (Exception ex)
            {
                dbTrans.Rollback();
                Log.Error(ex);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Enrola a un usuario
        /// </summary>
        /// <param name="user"></param>
        public void Enroll(User user)
        {
            // Updates an existing user by Id and adds fingerprint rows for it. The existing
            // fingerprints are not deleted first, so each call adds to the ones already stored.
            // Only the minutiae data is stored; unlike SynchronizeUser, the image view is not.
            SQLiteConnection connection = new SQLiteConnection(LayerDB.ConnectionString);
            connection.Open();

            SQLiteTransaction dbTrans = connection.BeginTransaction();

            try
            {
                #region connection

                SQLiteCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = dbTrans;

                #region update user

                command.CommandText = "UPDATE USER set user_enrolled=@user_enrolled where user_id = @user_id";
                // Id is bound as its string form. Enrolled must not be null, because ToString is
                // called on it.
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", user.Id.ToString()));
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_enrolled", user.Enrolled.ToString()));
                command.ExecuteNonQuery();

                #endregion update user

                #region insert fingerprints

                // user.FingerPrints must not be null. Each fingerprint keeps the synchronized flag
                // it arrives with.
                foreach (FingerPrint f in user.FingerPrints)
                {
                    command.CommandText = "INSERT INTO fingerprint(fingerprint_minutiae_data,user_id,fingerprint_type,synchronized) VALUES (@fingerprint_minutiae_data,@user_id,@fingerprint_type,@synchronized);";

                    SQLiteParameter parameter = new SQLiteParameter("@fingerprint_minutiae_data", System.Data.DbType.Binary);
                    parameter.Value = f.MinutiaeData;
                    command.Parameters.Add(parameter);

                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@fingerprint_type", f.FingerPrintType));
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@fingerprint_id", f.Id.ToString()));
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@synchronized", f.Synchronized));
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", user.Id.ToString()));
                    command.ExecuteNonQuery();

                }

                #endregion insert fingerprints


                // The flag update and all inserts commit together or not at all.
                dbTrans.Commit();

                #endregion connection
            }
            catch (SQLiteException ex)
            {
                dbTrans.Rollback();
                Log.Error(ex);
                // The caller is told that the enrolment was not stored.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is handled in the same way: rollback, log, then rethrow.
                dbTrans.Rollback();
                Log.Error(ex);
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Devuelve todos los usuarios con sus respectivos fingerprints
        /// </summary>
        /// <returns></returns>
        public ICollection<User> FindAll()
        {
            // Lists users with their flags and company, but the group is filled only with its
            // code. Inner joins drop users whose group or company row is missing.
            DataTable resultUsers = LayerDB.ExecuteQuery(new SQLiteCommand("select u.user_id,u.user_full_name,u.user_rut,u.user_code,u.user_enrolled,u.attendance_no_schedule,g.user_group_code,u.punch_outside_group, u.user_turn_base_block, u.user_company_id, u.user_password, u.user_razon_social_gv, rs.user_razon_social_id, rs.user_razon_social_name, rs.user_razon_social_rut, rs.user_razon_social_address from user u, user_group g, user_razon_social rs where g.user_group_id = u.user_group_id and rs.user_razon_social_gv = u.user_razon_social_gv "));

            ICollection<User> users = new List<User>();

            User user = null;
            Group group = null;
            RazonSocial company = null;

            foreach (DataRow row in resultUsers.Rows)
            {
                user = new User();
                group = new Group();
                company = new RazonSocial();

                user.Id = Commons.GetIntFromDb(row["user_id"]);
                user.FullName = Commons.GetStringFromDb(row["user_full_name"]);
                user.Rut = Commons.GetStringFromDb(row["user_rut"]);
                user.Code = Commons.GetStringFromDb(row["user_code"]);
                user.Enrolled = Commons.GetStringFromDb(row["user_enrolled"]);
                user.password = Commons.GetStringFromDb(row["user_password"]);

                if (Commons.GetIntFromDb(row["attendance_no_schedule"]) == 0)
                {
                    user.canMarkNoSchedule = false;
                }
                else
                {
                    user.canMarkNoSchedule = true;
                }

                if (Commons.GetIntFromDb(row["punch_outside_group"]) == 0)
                {
                    user.canMarkOtherGroup = false;
                }
                else
                {
                    user.canMarkOtherGroup = true;
                }

                group.Code = Commons.GetStringFromDb(row["user_group_code"]);

                if (Commons.GetIntFromDb(row["user_turn_base_block"]) == 0)
                {
                    user.turnBasedBlock = false;
                }
                else
                {
                    user.turnBasedBlock = true;
                }
                user.empresaBase = Commons.GetIntFromDb(row["user_company_id"]);


                user.RAZON_SOCIAL = Commons.GetIntFromDb(row["user_razon_social_gv"]);

                company.Id = Commons.GetIntFromDb(row["user_razon_social_id"]);
                company.RazonSocialId = Commons.GetIntFromDb(row["user_razon_social_gv"]);
                company.Name = Commons.GetStringFromDb(row["user_razon_social_name"]);
                company.Identifier = Commons.GetStringFromDb(row["user_razon_social_rut"]);
                company.Address = Commons.GetStringFromDb(row["user_razon_social_address"]);

                user.Group = group;
                user.RazonSocial = company;

                users.Add(user);

            }

            // A second query loads every fingerprint joined to its owner, so each fingerprint can
            // carry the owner's code for matching below.
            DataTable resultFingerPrints = LayerDB.ExecuteQuery(new SQLiteCommand("select * from user u inner join fingerprint f on u.user_id = f.user_id"));

            FingerPrint fp = null;
            ICollection<FingerPrint> fingerprints = new List<FingerPrint>();

            foreach (DataRow row in resultFingerPrints.Rows)
            {
                fp = new FingerPrint();
                // The User attached to each fingerprint is a lightweight copy holding only Code
                // and Id, not the instance in the users list.
                user = new User();
                fp.Synchronized = Commons.GetStringFromDb(row["synchronized"]);
                fp.FingerPrintType = Commons.GetStringFromDb(row["fingerprint_type"]);
                user.Code = Commons.GetStringFromDb(row["user_code"]);
                user.Id = Commons.GetIntFromDb(row["user_id"]);

                // NULL minutiae are left unset instead of being cast. Image view data is not
                // loaded here.
                if (row["fingerprint_minutiae_data"] != System.DBNull.Value)
                {
                    fp.MinutiaeData = (Byte[])row["fingerprint_minutiae_data"];
                }

                fp.User = user;
                fingerprints.Add(fp);
            }

            foreach (User u in users)
            {
                // Fingerprints are matched to users by user code, not by id. This scans every
                // fingerprint for each user, and a user with no fingerprints gets an empty list.
                u.FingerPrints = fingerprints.Where(x => x.User.Code.Equals(u.Code)).ToList();
            }
            return users;
        }

        /// <summary>
        /// Busca la bandera sin horario para un usuario
        /// </summary>
        /// <param name="idUsuario"></param>
        /// <returns></returns>
        public bool punchOutSchedule(int idUsuario)
        {
            // The int argument is compared as text against user_code. For example, 1234 matches a
            // user_code of "1234".
            SQLiteCommand command = new SQLiteCommand("select attendance_no_schedule from user where user_code=@code ");
            command.Parameters.Add(CommonsDB.CheckParameterStringValue("@code", idUsuario.ToString()));
            DataTable result = LayerDB.ExecuteQuery(command);

            // Only the first row decides the result: true only when the flag is exactly 1. No
            // matching row gives false.
            foreach (DataRow row in result.Rows)
            {
                if (Commons.GetIntFromDb(row["attendance_no_schedule"]) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

    }
}
