/*
 * Keeps the user_group table in step with a list of groups supplied by the caller, and removes the
 * users and fingerprints that belong to dropped groups. Groups written by SynchronizeGroup are
 * always marked LOCAL_FALSE, and only groups with that flag can be deleted by
 * SynchronizeDeletedGroups; groups with any other flag survive. Both synchronizing methods open
 * their own connection and transaction. They roll back and log any exception raised inside the
 * transaction instead of rethrowing it, and they close the connection in finally.
 */
namespace DAO.DataBase.SQLite
{
    using DTO;
    using Helpers;
    using global::Helpers;
    using IDAO.DataBase;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;

    public class GroupDAO : IGroupDAO
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(GroupDAO));
        /// <summary>
        /// Returns the groups whose local flag is anything but LOCAL_TRUE. The sync methods compare
        /// against LOCAL_FALSE instead, so the two sets match only when no other flag values are
        /// stored.
        /// </summary>
        public ICollection<Group> FindAllNotLocal()
        {
            SQLiteCommand cmd = new SQLiteCommand("select g.* from user_group g where g.user_group_local <> @user_group_local");
            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_local", Consts.GroupConsts.LOCAL_TRUE));
            DataTable table = LayerDB.ExecuteQuery(cmd);
            Group group = null;
            ICollection<Group> list = new List<Group>();
            foreach (DataRow row in table.Rows)
            {
                group = new Group {
                    Id = Commons.GetIntFromDb(row["user_group_id"]),
                    Code = Commons.GetStringFromDb(row["user_group_code"]),
                    Name = Commons.GetStringFromDb(row["user_group_name"]),
                    Local = Commons.GetStringFromDb(row["user_group_local"])
                };
                list.Add(group);
            }
            return list;
        }

        /// <summary>
        /// codes lists the group codes to keep. Every LOCAL_FALSE group whose code is not listed is
        /// deleted, together with its users and their fingerprints.
        /// </summary>
        public void SynchronizeDeletedGroups(ICollection<string> codes)
        {
            List<string> names = new List<string>();
            // Builds one placeholder per code, so two codes give '@code0,@code1'. The values are
            // bound later by walking the same collection, so index i matches the i-th code.
            foreach (string code in codes)
            {
                names.Add("@code" + names.Count);
            }
            string codeParameters = string.Join(",", names);
            SQLiteConnection connection = new SQLiteConnection(LayerDB.ConnectionString);
            connection.Open();
            SQLiteTransaction transaction = connection.BeginTransaction();
            try
            {
                SQLiteCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = transaction;
                // A user is kept when its group is listed or is not LOCAL_FALSE. Fingerprints
                // whose user is not in such a group are removed first, then those users, then the
                // unlisted LOCAL_FALSE groups.
                string sql = "delete from fingerprint where user_id not in (select u.user_id from user u where u.user_group_id in (select g.user_group_id from user_group g where g.user_group_code in (" + codeParameters.Trim() + ") union select g.user_group_id from user_group g where g.user_group_local <> @user_group_local));";
                sql = sql + "delete from user where user_group_id not in (select g.user_group_id from user_group g where g.user_group_code in (" + codeParameters.Trim() + ") union select g.user_group_id from user_group g where g.user_group_local <> @user_group_local);";
                sql = sql + "delete from user_group where user_group_code not in (" + codeParameters.Trim() + ") and user_group_local = @user_group_local;";
                command.CommandText = sql;
                command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_local", Consts.GroupConsts.LOCAL_FALSE));
                int index = 0;
                foreach (string code in codes)
                {
                    // Each bound code is trimmed and stripped of surrounding single quotes, and a
                    // null code becomes an empty string, so codes match stored user_group_code
                    // values only after that cleanup.
                    command.Parameters.AddWithValue("@code" + index, (code ?? "").Trim().Trim('\''));
                    index++;
                }
                // All three statements run through this one call; failures are rolled back and
                // logged, never rethrown, so callers get no signal.
                command.ExecuteNonQuery();
                transaction.Commit();
            }
            catch (SQLiteException exception)
            {
                transaction.Rollback();
                Log.Error(exception);
            }
            catch (Exception exception2)
            {
                transaction.Rollback();
                Log.Error(exception2);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Inserts or updates one group, found by its trimmed code, and marks it LOCAL_FALSE; a
        /// null group is ignored.
        /// </summary>
        public void SynchronizeGroup(Group group)
        {
            if (group != null)
            {
                SQLiteConnection connection = new SQLiteConnection(LayerDB.ConnectionString);
                connection.Open();
                SQLiteTransaction transaction = connection.BeginTransaction();
                try
                {
                    SQLiteCommand command = connection.CreateCommand();
                    command.CommandType = CommandType.Text;
                    command.Transaction = transaction;
                    command.CommandText = "select g.user_group_id from user_group g where g.user_group_code = @user_group_code";
                    // A null Code or Name throws inside the try, so it is rolled back and logged
                    // in the same way as a database error.
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_code", group.Code.Trim()));
                    string groupId = null;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // If several groups share the code, the last id read is the one updated.
                        while (reader.Read())
                        {
                            groupId = Commons.GetStringFromDb(reader["user_group_id"]);
                        }
                    }
                    string sql;
                    // An existing id selects the UPDATE, which also rewrites the code in its
                    // trimmed form; otherwise a new group is inserted.
                    if ((groupId != null) && !"".Equals(groupId))
                    {
                        sql = "UPDATE user_group set \r\n                                         user_group_name=@user_group_name\r\n                                        ,user_group_code=@user_group_code\r\n                                        ,user_group_local=@user_group_local\r\n                                            where user_group_id = @user_group_id; ";
                    }
                    else
                    {
                        sql = "INSERT INTO user_group(user_group_name,user_group_code,user_group_local) VALUES(@user_group_name,@user_group_code,@user_group_local);";
                    }
                    command.CommandText = sql;
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_name", group.Name.Trim()));
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_code", group.Code.Trim()));
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_local", Consts.GroupConsts.LOCAL_FALSE));
                    command.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_group_id", groupId));
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
                catch (SQLiteException exception)
                {
                    transaction.Rollback();
                    Log.Error(exception);
                }
                catch (Exception exception2)
                {
                    transaction.Rollback();
                    Log.Error(exception2);
                }
                finally
                {
                    connection.Close();
                }
            }
        }
    }
}
