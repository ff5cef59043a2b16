/*
 * Reads and writes fingerprint rows in a SQLite database, each tied to a user by user_id, and
 * turns query rows into FingerPrint objects with a User attached. Save picks INSERT or UPDATE from
 * the object's Id and binds every value as a parameter before handing the command to LayerDB. The
 * three readers join fingerprint with the user table and copy columns through the Commons helpers,
 * which convert database values to ints, strings and dates. They differ in how much of the user
 * they fill in, and FindNotSynchronized also groups unsynchronized fingerprints under their users
 * by user code.
 */
using DAO.DataBase.SQLite.Helpers;
using DTO;
using Helpers;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Consts;

namespace DAO.DataBase.SQLite
{
    public class FingerPrintDAO : IDAO.DataBase.IFingerPrintDAO
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(FingerPrintDAO));

        public void Save(DTO.FingerPrint fingerPrint)
        {
            string SQL = null;
            // An Id of 0 marks a fingerprint not yet stored, so a row is inserted and the database
            // assigns its key. Any other Id updates the row with that key. The UPDATE sets no
            // fingerprint_type, so an existing row keeps its stored type.
            if (fingerPrint.Id == 0)
            {
                SQL = "INSERT INTO fingerprint(fingerprint_minutiae_data,fingerprint_image_view,user_id,fingerprint_type,synchronized) VALUES (@fingerprint_minutiae_data,@fingerprint_image_view,@user_id,@fingerprint_type,@synchronized);";
            }
            else
            {
                SQL = @"UPDATE fingerprint set 
                                            fingerprint_minutiae_data =@fingerprint_minutiae_data
                                            ,fingerprint_image_view =@fingerprint_image_view
                                            ,user_id =@user_id
                                            ,synchronized =@synchronized
                                         where fingerprint_id = @fingerprint_id;";
            }

            SQLiteCommand Cmd = new SQLiteCommand(SQL);

            // The two blob columns get DbType.Binary parameters directly rather than going through
            // the string helper, so the byte arrays are bound as binary data.
            SQLiteParameter P1 = new SQLiteParameter("@fingerprint_minutiae_data", DbType.Binary);
            P1.Value = fingerPrint.MinutiaeData; Cmd.Parameters.Add(P1);

            SQLiteParameter P2 = new SQLiteParameter("@fingerprint_image_view", DbType.Binary);
            P2.Value = fingerPrint.ImageView; Cmd.Parameters.Add(P2);

            // User must be set: a null User throws NullReferenceException here, before anything is
            // written. Each statement uses only some of these parameters: the INSERT has no
            // @fingerprint_id and the UPDATE has no @fingerprint_type.
            Cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_id", fingerPrint.User.Id.ToString()));
            Cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@fingerprint_type", fingerPrint.FingerPrintType));
            Cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@fingerprint_id", fingerPrint.Id.ToString()));
            Cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@synchronized", fingerPrint.Synchronized));

            LayerDB.ExecuteNonQuery(Cmd);
        }
        public ICollection<DTO.FingerPrint> Find()
        {
            // These are inner joins across user, user_group, user_razon_social and fingerprint, so
            // a fingerprint is returned only when its user has matching group and razon social
            // rows. Rows come back ordered by user_code.
            DataTable DT = LayerDB.ExecuteQuery(@"select * from user u, user_group g, user_razon_social rs, fingerprint p where u.user_id = p.user_id and u.user_group_id = g.user_group_id and rs.user_razon_social_gv = u.user_razon_social_gv order by user_code");
            DTO.FingerPrint fingerPrint = null;
            User user = null;
            Group group = null;
            RazonSocial razonSocial = null;
            ICollection<DTO.FingerPrint> fingerPrintDTOs = new List<DTO.FingerPrint>();
            foreach (DataRow DR in DT.Rows)
            {
                // New objects are made for every row, so a user with two fingerprints yields two
                // separate User, Group and RazonSocial instances.
                fingerPrint = new DTO.FingerPrint();
                user = new User();
                group = new Group();
                razonSocial = new RazonSocial();
                fingerPrint.Id = Commons.GetIntFromDb(DR["fingerprint_id"]);
                fingerPrint.Synchronized = Commons.GetStringFromDb(DR["synchronized"]);
                fingerPrint.FingerPrintType = Commons.GetStringFromDb(DR["fingerprint_type"]);
                // A NULL minutiae column leaves MinutiaeData unset instead of failing the byte[]
                // cast. The image view column is not read back here.
                if (DR["fingerprint_minutiae_data"] != DBNull.Value)
                {
                    fingerPrint.MinutiaeData = (byte[])DR["fingerprint_minutiae_data"];
                }

                user.Id = Commons.GetIntFromDb(DR["user_id"]);
                user.LastAttendanceDate = Commons.GetDateTimeFromDb(DR["user_last_attendance_date"]);
                user.FullName = Commons.GetStringFromDb(DR["user_full_name"]);
                user.Rut = Commons.GetStringFromDb(DR["user_rut"]);
                user.Code = Commons.GetStringFromDb(DR["user_code"]);
                user.Enrolled = Commons.GetStringFromDb(DR["user_enrolled"]);
                // Any nonzero user_turn_base_block counts as true: 0 gives false, while 1 or 2
                // gives true.
                if (Commons.GetIntFromDb(DR["user_turn_base_block"]) == 0)
                {
                    user.turnBasedBlock = false;
                }
                else
                {
                    user.turnBasedBlock = true;
                }
                user.empresaBase = Commons.GetIntFromDb(DR["user_company_id"]);
                // user_razon_social_gv fills both the user's RAZON_SOCIAL number and the
                // RazonSocial object's id below. The join condition keeps the two equal.
                user.RAZON_SOCIAL = Commons.GetIntFromDb(DR["user_razon_social_gv"]);

                group.Id = Commons.GetIntFromDb(DR["user_group_id"]);
                group.Name = Commons.GetStringFromDb(DR["user_group_name"]);
                group.Code = Commons.GetStringFromDb(DR["user_group_code"]);
                group.Local = Commons.GetStringFromDb(DR["user_group_local"]);

                razonSocial.RazonSocialId = Commons.GetIntFromDb(DR["user_razon_social_gv"]);
                razonSocial.Name = Commons.GetStringFromDb(DR["user_razon_social_name"]);
                razonSocial.Identifier = Commons.GetStringFromDb(DR["user_razon_social_rut"]);
                razonSocial.Address = Commons.GetStringFromDb(DR["user_razon_social_address"]);

                user.Group = group;
                user.RazonSocial = razonSocial;
                fingerPrint.User = user;

                fingerPrintDTOs.Add(fingerPrint);
            }
            return fingerPrintDTOs;
        }

        /// <summary>
        /// Runs two queries with the same filter, fingerprints whose synchronized column equals
        /// SynchronizedConsts.SYNCHRONIZED_FALSE. One query gets the distinct users and the other
        /// gets every matching fingerprint. Each user's fingerprints are then attached to that
        /// user.
        /// </summary>
        public ICollection<User> FindNotSynchronized()
        {
            SQLiteCommand cmd = new SQLiteCommand(@"select distinct u.user_id,u.user_code from user u, fingerprint p where u.user_id = p.user_id and p.synchronized = @synchronized");
            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@synchronized", SynchronizedConsts.SYNCHRONIZED_FALSE));
            DataTable DT = LayerDB.ExecuteQuery(cmd);

            ICollection<User> users = new List<User>();
            User user = null;
            foreach (DataRow DR in DT.Rows)
            {
                user = new User();
                user.Id = Commons.GetIntFromDb(DR["user_id"]);
                user.Code = Commons.GetStringFromDb(DR["user_code"]);
                users.Add(user);
            }

            // p.* brings all fingerprint columns, but only id, synchronized, type and minutiae are
            // copied. The User attached to each fingerprint holds just Id and Code.
            cmd = new SQLiteCommand(@"select u.user_id,u.user_code,p.* from user u, fingerprint p where u.user_id = p.user_id and p.synchronized = @synchronized");
            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@synchronized", SynchronizedConsts.SYNCHRONIZED_FALSE));
            DT = LayerDB.ExecuteQuery(cmd);

            DTO.FingerPrint fingerPrint = null;
            ICollection<DTO.FingerPrint> fingerPrints = new List<DTO.FingerPrint>();
            foreach (DataRow DR in DT.Rows)
            {
                fingerPrint = new DTO.FingerPrint();
                user = new User();
                fingerPrint.Id = Commons.GetIntFromDb(DR["fingerprint_id"]);
                fingerPrint.Synchronized = Commons.GetStringFromDb(DR["synchronized"]);
                fingerPrint.FingerPrintType = Commons.GetStringFromDb(DR["fingerprint_type"]);
                if (DR["fingerprint_minutiae_data"] != DBNull.Value)
                {
                    fingerPrint.MinutiaeData = (byte[])DR["fingerprint_minutiae_data"];
                }

                user.Id = Commons.GetIntFromDb(DR["user_id"]);
                user.Code = Commons.GetStringFromDb(DR["user_code"]);
                fingerPrint.User = user;
                fingerPrints.Add(fingerPrint);
            }

            // Fingerprints are matched to users by Code, not Id, with ordinal string equality. A
            // user with no match gets an empty list. Example: users A and B with fingerprints for
            // A, A and B leave A with two fingerprints and B with one.
            foreach (User use in users)
            {
                use.FingerPrints = fingerPrints.Where(x => x.User.Code.Equals(use.Code)).ToList();
            }

            return users;
        }


        /// <summary>
        /// The rut is compared in two forms, all lower case and all upper case, so a stored value
        /// in mixed case matches neither. A null rut throws before any query runs. Group and razon
        /// social are not filled, and each fingerprint gets its own User object.
        /// </summary>
        public ICollection<DTO.FingerPrint> FindByRut(string rut)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"select * from user u ,fingerprint p where (u.user_id = p.user_id and u.user_rut = @user_rut_lower) or (u.user_id=p.user_id and u.user_rut = @user_rut_Upper)");

            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_rut_lower", rut.ToLower()));
            cmd.Parameters.Add(CommonsDB.CheckParameterStringValue("@user_rut_Upper", rut.ToUpper()));
            DataTable DT = LayerDB.ExecuteQuery(cmd);

            ICollection<DTO.FingerPrint> fingerPrints = new List<DTO.FingerPrint>();
            DTO.FingerPrint fingerPrint = null;
            User user = null;
            foreach (DataRow DR in DT.Rows)
            {
                fingerPrint = new DTO.FingerPrint();
                user = new User();
                fingerPrint.Id = Commons.GetIntFromDb(DR["fingerprint_id"]);
                fingerPrint.Synchronized = Commons.GetStringFromDb(DR["synchronized"]);
                fingerPrint.FingerPrintType = Commons.GetStringFromDb(DR["fingerprint_type"]);
                if (DR["fingerprint_minutiae_data"] != DBNull.Value)
                {
                    fingerPrint.MinutiaeData = (byte[])DR["fingerprint_minutiae_data"];
                }

                user.Id = Commons.GetIntFromDb(DR["user_id"]);
                user.FullName = Commons.GetStringFromDb(DR["user_full_name"]);
                user.Rut = Commons.GetStringFromDb(DR["user_rut"]);
                user.Code = Commons.GetStringFromDb(DR["user_code"]);
                user.Enrolled = Commons.GetStringFromDb(DR["user_enrolled"]);
                if (Commons.GetIntFromDb(DR["user_turn_base_block"]) == 0)
                {
                    user.turnBasedBlock = false;
                }
                else
                {
                    user.turnBasedBlock = true;
                }
                user.empresaBase = Commons.GetIntFromDb(DR["user_company_id"]);
                fingerPrint.User = user;

                fingerPrints.Add(fingerPrint);
            }
            return fingerPrints;
        }
    }
}
