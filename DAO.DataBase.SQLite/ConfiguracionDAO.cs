namespace DAO.DataBase.SQLite
{
    using Helpers;
    using global::Helpers;
    using IDAO.DataBase;
    using System;
    using System.Data;
    using System.Data.SQLite;

    /// <summary>
    /// Settings live in the configuracion table; readers use its lowest configuracion_id row and
    /// setters update every row, so all rows end up holding the same values.
    /// </summary>
    public class ConfiguracionDAO : IConfiguracionDAO
    {
        /// <summary>
        /// The logger is registered under GroupDAO's type, so any entries it wrote would appear
        /// under that name.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(GroupDAO));
        /// <summary>
        /// Returns the stored device code, creating and storing a random one on first call or when
        /// the stored code is blank.
        /// </summary>
        public string getDeviceID()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string str = "";
            foreach (DataRow row in table.Rows)
            {
                str = Commons.GetStringFromDb(row["codigo_huellero"]);
            }
            if ((table.Rows.Count != 0) && !str.Trim().Equals(""))
            {
                return str;
            }
            // A 9-character random string split into groups of 3, e.g. "ABCDEFGHI" may become
            // "ABC-DEF-GHI" if SplitInParts joins with a dash.
            string str2 = Utils.SplitInParts(Utils.RandomString(9), 3);
            // A blank code on an existing row is filled in place; a row is inserted only when the
            // table is empty.
            SQLiteCommand cmd = new SQLiteCommand(table.Rows.Count != 0 ? "update configuracion set codigo_huellero=@codigo;" : "insert into configuracion(codigo_huellero) values(@codigo)");
            cmd.Parameters.AddWithValue("@codigo", str2);
            str = str2;
            LayerDB.ExecuteNonQuery(cmd);
            return str;
        }

        /// <summary>
        /// Returns "" when the table is empty; otherwise one of the strings written by
        /// setCloseBehaviour, or whatever the column held.
        /// </summary>
        public string getCloseBehaviour()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string str = "";
            foreach (DataRow row in table.Rows)
            {
                str = Commons.GetStringFromDb(row["closing_behaviour"]);
            }
            return str;
        }

        public string getHasPOSIntegration()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string str = "";
            foreach (DataRow row in table.Rows)
            {
                str = Commons.GetStringFromDb(row["has_pos_integration"]);
            }
            return str;
        }

        public string getIdentificationVerificationMode()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string str = "";
            foreach (DataRow row in table.Rows)
            {
                str = Commons.GetStringFromDb(row["verification_mode"]);
            }
            return str;
        }

        public string getLenguaje()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string str = "";
            foreach (DataRow row in table.Rows)
            {
                str = Commons.GetStringFromDb(row["lenguaje"]);
            }
            return str;
        }

        /// <summary>
        /// Returns 0 when the table has no rows.
        /// </summary>
        public int getRememberSupervisor()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            int num = 0;
            foreach (DataRow row in table.Rows)
            {
                num = Commons.GetIntFromDb(row["remember_supervisor"]);
            }
            return num;
        }

        public string getTicketFolder()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            string str = "";
            foreach (DataRow row in table.Rows)
            {
                str = Commons.GetStringFromDb(row["ticket_folder"]);
            }
            return str;
        }

        /// <summary>
        /// Unlike the other readers this has no order or limit, so with several rows the last row
        /// returned wins; setUmbralDobleMarca keeps all rows equal.
        /// </summary>
        public int getUmbralDobleMarca()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select umbral_doble_marca from configuracion;"));
            int num = 0;
            foreach (DataRow row in table.Rows)
            {
                num = Commons.GetIntFromDb(row["umbral_doble_marca"]);
            }
            return num;
        }

        /// <summary>
        /// Only a stored 1 counts as true; 0, null or any other value reads as false.
        /// </summary>
        public bool getValidatePunchesByPassword()
        {
            DataTable table = LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion order by configuracion_id limit 1;"));
            int num = 0;
            foreach (DataRow row in table.Rows)
            {
                num = Commons.GetIntFromDb(row["validate_punches_by_password"]);
            }
            return (num == 1);
        }

        /// <summary>
        /// 0, 1 and 2 map to "none", "minimize" and "close"; any other value stores "none".
        /// </summary>
        public void setCloseBehaviour(int ClosingBehaviour)
        {
            string str = "none";
            switch (ClosingBehaviour)
            {
                case 0:
                    str = "none";
                    break;

                case 1:
                    str = "minimize";
                    break;

                case 2:
                    str = "close";
                    break;
            }
            // With no rows in configuracion this update changes nothing, and the same holds for
            // every setter below.
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set closing_behaviour=@closing_behaviour;");
            cmd.Parameters.AddWithValue("@closing_behaviour", str);
            LayerDB.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 0 stores "none", 1 "has", 2 "hasnt"; anything else falls back to "none".
        /// </summary>
        public void setHasPOSIntegration(int HasPOSIntegration)
        {
            string str = "none";
            switch (HasPOSIntegration)
            {
                case 0:
                    str = "none";
                    break;

                case 1:
                    str = "has";
                    break;

                case 2:
                    str = "hasnt";
                    break;
            }
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set has_pos_integration=@has_pos_integration;");
            cmd.Parameters.AddWithValue("@has_pos_integration", str);
            LayerDB.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Values outside 0 to 2 store "waiting", which differs from what 0 stores.
        /// </summary>
        public void setIdentificationVerificationMode(int VerificationMode)
        {
            string str = "waiting";
            switch (VerificationMode)
            {
                case 0:
                    str = "jalravel";
                    break;

                case 1:
                    str = "autentia";
                    break;

                case 2:
                    str = "zk4500";
                    break;
            }
            SQLiteCommand cmd = new SQLiteCommand("update configuracion set verification_mode=@verification_mode;");
            cmd.Parameters.AddWithValue("@verification_mode", str);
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
            // Stored as 1 or 0 to match the reader, which only accepts 1 as true.
            cmd.Parameters.AddWithValue("@validate_punches_by_password", validatePunchesByPassword ? 1 : 0);
            LayerDB.ExecuteNonQuery(cmd);
        }
    }
}
