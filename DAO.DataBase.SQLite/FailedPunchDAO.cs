/*
 * Records punches that failed in the FailedPunch table, with the user, group and device involved,
 * then reads them all back as FailedPunch objects and deletes them. A caller can read the list
 * with getFailedPunches, handle it, and then call cleanFailedPunches with the largest Id it read,
 * so rows added in the meantime are kept. The overload with no parameters empties the table.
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

    public class FailedPunchDAO : IFailedPunchDAO
    {
        public bool addFailedPunch(User usuario, string deviceid, DateTime hora, string error)
        {
            SQLiteCommand cmd = new SQLiteCommand("insert into FailedPunch(user_id, punch_date, error, group_id, group_name, device_id)values(@userid,@date,@error, @group_id, @group_name, @device_id); select last_insert_rowid();");
            // usuario.Code is converted with no guard, so a code that does not convert to an int
            // throws out of this method. The group code below falls back to 0 instead.
            cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@userid", Convert.ToInt32(usuario.Code)));
            cmd.Parameters.Add(CommonsDB.CheckParameterDateTimeValue("@date", hora));
            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@error", error));
            int groupId = 0;
            // A null Group, or a group code that does not convert, leaves groupId at 0 because the
            // exception is swallowed.
            try
            {
                groupId = Convert.ToInt32(usuario.Group.Code);
            }
            catch
            {
            }
            cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@group_id", groupId));
            // A user with no group is recorded with no group name.
            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@group_name", usuario.Group?.Name));
            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@device_id", deviceid));
            // The new row's id comes back on success; a failed insert gives 0.
            return (LayerDB.ExecuteNonQuery(cmd) > 0);
        }

        public void cleanFailedPunches()
        {
            LayerDB.ExecuteNonQuery(new SQLiteCommand("delete from FailedPunch"));
        }

        /// <summary>
        /// Deletes the failed punches up to lastId, the ones read before it.
        /// </summary>
        public void cleanFailedPunches(int lastId)
        {
            // The comparison is inclusive: with lastId 42 the row with id 42 is removed and row 43
            // stays.
            SQLiteCommand cmd = new SQLiteCommand("delete from FailedPunch where failed_punch_id <= @id");
            cmd.Parameters.Add(CommonsDB.CheckParameterIntValue("@id", lastId));
            LayerDB.ExecuteNonQuery(cmd);
        }

        public List<FailedPunch> getFailedPunches()
        {
            // All rows are loaded at once with no ORDER BY, so the list comes back in whatever
            // order SQLite returns.
            DataRowCollection rows = LayerDB.ExecuteQuery(new SQLiteCommand("select * from FailedPunch")).Rows;
            FailedPunch punch = null;
            List<FailedPunch> list = new List<FailedPunch>();
            foreach (DataRow row in rows)
            {
                punch = new FailedPunch
                {
                    Id = Commons.GetIntFromDb(row["failed_punch_id"]),
                    user_id = Commons.GetIntFromDb(row["user_id"]),
                    punch_date = Commons.GetDateTimeFromDb(row["punch_date"]),
                    error = Commons.GetStringFromDb(row["error"]),
                    group_id = Commons.GetIntFromDb(row["group_id"]),
                    group_name = Commons.GetStringFromDb(row["group_name"]),
                    device_id = Commons.GetStringFromDb(row["device_id"])
                };
                list.Add(punch);
            }
            return list;
        }
    }
}
