/*
 * Reads and writes the settings kept in the configuracion table through LayerDB, one column per
 * get/set pair. Most getters read the row with the lowest configuracion_id and fall back to an
 * empty string or 0 when the table is empty. Every setter issues an UPDATE with no WHERE clause,
 * so it rewrites that column on all rows and changes nothing while the table is empty. Only
 * getDeviceID inserts a row, so it has to have run once before values written through the setters
 * are kept. The integer setters for closing, POS and verification mode store strings, and the
 * matching getters return those strings rather than the number.
 */
namespace DAO.DataBase.SQLite
{
    using Helpers;
    using global::Helpers;
    using IDAO.DataBase;
    using System;
    using System.Data;
    using System.Data.SQLite;

    public class ConfiguracionDAO : IConfiguracionDAO
    {
        /// <summary>
        /// Returns the stored device code, and creates and saves one on first use. With limit 1 the
        /// loop sees at most one row, so storedCode is that row's value or stays empty when the
        /// table has none.
        /// </summary>
        public string getDeviceID()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string storedCode = "";
            foreach (DataRow row in table.Rows)
            {
                storedCode = Commons.GetStringFromDb(row["codigo_huellero"]);
            }
            if ((table.Rows.Count != 0) && !storedCode.Trim().Equals(""))
            {
                return storedCode;
            }
            // A new code is made only when there is no row or the stored code is blank or
            // whitespace; it is returned as written, so later calls read it back instead of
            // generating another.
            string code = Utils.SplitInParts(Utils.RandomString(9), 3);
            // A blank code on an existing row is filled in place; a row is inserted only when the
            // table is empty.
            SQLiteCommand cmd = new SQLiteCommand(table.Rows.Count != 0 ? "update configuracion set codigo_huellero=@codigo;" : "insert into configuracion(codigo_huellero) values(@codigo)");
            cmd.Parameters.AddWithValue("@codigo", code);
            // The update has no WHERE clause, so a blank code is replaced on every row, not only
            // on the first row read above.
            LayerDB.ExecuteNonQuery(cmd);
            return code;
        }

        /// <summary>
        /// Returns the stored closing string ('none', 'minimize' or 'close' when written by
        /// setCloseBehaviour), or an empty string when there is no row.
        /// </summary>
        public string getCloseBehaviour()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string value = "";
            foreach (DataRow row in table.Rows)
            {
                value = Commons.GetStringFromDb(row["closing_behaviour"]);
            }
            return value;
        }

        /// <summary>
        /// Returns 'none', 'has' or 'hasnt' as written by setHasPOSIntegration, or an empty string
        /// when the table has no row.
        /// </summary>
        public string getHasPOSIntegration()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string value = "";
            foreach (DataRow row in table.Rows)
            {
                value = Commons.GetStringFromDb(row["has_pos_integration"]);
            }
            return value;
        }

        /// <summary>
        /// Returns the mode string written by setIdentificationVerificationMode, or an empty string
        /// when the table has no row.
        /// </summary>
        public string getIdentificationVerificationMode()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string value = "";
            foreach (DataRow row in table.Rows)
            {
                value = Commons.GetStringFromDb(row["verification_mode"]);
            }
            return value;
        }

        public string getLenguaje()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string value = "";
            foreach (DataRow row in table.Rows)
            {
                value = Commons.GetStringFromDb(row["lenguaje"]);
            }
            return value;
        }

        /// <summary>
        /// Returns the stored integer unchanged, or 0 when there is no row. setRememberSupervisor
        /// accepts any int, so the value is not limited to 0 and 1.
        /// </summary>
        public int getRememberSupervisor()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            int value = 0;
            foreach (DataRow row in table.Rows)
            {
                value = Commons.GetIntFromDb(row["remember_supervisor"]);
            }
            return value;
        }

        public string getTicketFolder()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string value = "";
            foreach (DataRow row in table.Rows)
            {
                value = Commons.GetStringFromDb(row["ticket_folder"]);
            }
            return value;
        }

        /// <summary>
        /// Unlike the other getters, this query has no ORDER BY or LIMIT. With several rows the
        /// loop keeps the value of the last row returned, not the one with the lowest
        /// configuracion_id; an empty table gives 0.
        /// </summary>
        public int getUmbralDobleMarca()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select umbral_doble_marca from configuracion;"));
            int value = 0;
            foreach (DataRow row in table.Rows)
            {
                value = Commons.GetIntFromDb(row["umbral_doble_marca"]);
            }
            return value;
        }

        /// <summary>
        /// Only a stored 1 gives true. A 0, any other number or a missing row gives false, which
        /// matches the 1/0 that setValidatePunchesByPassword writes.
        /// </summary>
        public bool getValidatePunchesByPassword()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            int value = 0;
            foreach (DataRow row in table.Rows)
            {
                value = Commons.GetIntFromDb(row["validate_punches_by_password"]);
            }
            return (value == 1);
        }

        public void setCloseBehaviour(int ClosingBehaviour)
        {
            // Maps 0 to 'none', 1 to 'minimize' and 2 to 'close'. Any other value keeps the
            // default, so setCloseBehaviour(5) stores 'none'.
            string value = "none";
            switch (ClosingBehaviour)
            {
                case 0:
                    value = "none";
                    break;

                case 1:
                    value = "minimize";
                    break;

                case 2:
                    value = "close";
                    break;
            }
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set closing_behaviour=@closing_behaviour;");
            cmd.Parameters.AddWithValue("@closing_behaviour", value);
            LayerDB.ExecuteNonQuery(cmd);
        }

        public void setHasPOSIntegration(int HasPOSIntegration)
        {
            // 0 and any unlisted value store 'none', 1 stores 'has' and 2 stores 'hasnt';
            // getHasPOSIntegration returns these strings, not the int.
            string value = "none";
            switch (HasPOSIntegration)
            {
                case 0:
                    value = "none";
                    break;

                case 1:
                    value = "has";
                    break;

                case 2:
                    value = "hasnt";
                    break;
            }
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set has_pos_integration=@has_pos_integration;");
            cmd.Parameters.AddWithValue("@has_pos_integration", value);
            LayerDB.ExecuteNonQuery(cmd);
        }

        public void setIdentificationVerificationMode(int VerificationMode)
        {
            // 0, 1 and 2 each map to a fixed mode string. Any other value stores 'waiting', so for
            // example -1 writes 'waiting'.
            string value = "waiting";
            switch (VerificationMode)
            {
                case 0:
                    value = "jalravel";
                    break;

                case 1:
                    value = "autentia";
                    break;

                case 2:
                    value = "zk4500";
                    break;
            }
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set verification_mode=@verification_mode;");
            cmd.Parameters.AddWithValue("@verification_mode", value);
            LayerDB.ExecuteNonQuery(cmd);
        }

        public void setLenguaje(string lenguaje)
        {
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set lenguaje=@lenguaje;");
            cmd.Parameters.AddWithValue("@lenguaje", lenguaje);
            LayerDB.ExecuteNonQuery(cmd);
        }

        public void setRememberSupervisor(int b)
        {
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set remember_supervisor=@remember_supervisor;");
            cmd.Parameters.AddWithValue("@remember_supervisor", b);
            LayerDB.ExecuteNonQuery(cmd);
        }

        public void setTicketFolder(string folder)
        {
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set ticket_folder=@folder;");
            cmd.Parameters.AddWithValue("@folder", folder);
            LayerDB.ExecuteNonQuery(cmd);
        }

        public void setUmbralDobleMarca(int umbral)
        {
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set umbral_doble_marca=@umbral_doble_marca;");
            cmd.Parameters.AddWithValue("@umbral_doble_marca", umbral);
            LayerDB.ExecuteNonQuery(cmd);
        }

        public void setValidatePunchesByPassword(bool validatePunchesByPassword)
        {
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set validate_punches_by_password=@validate_punches_by_password;");
            // Stored as 1 or 0 so that getValidatePunchesByPassword can compare the value with 1.
            cmd.Parameters.AddWithValue("@validate_punches_by_password", validatePunchesByPassword ? 1 : 0);
            LayerDB.ExecuteNonQuery(cmd);
        }
    }
}
