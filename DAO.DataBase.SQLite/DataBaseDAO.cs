/*
 * Brings the local SQLite database up to the schema the rest of the program reads, then reports it
 * as ready. CheckDatabaseExists first probes the user table. If that probe or any uncaught later
 * step throws, it loads an embedded SQL script and runs it whole. Otherwise it walks a fixed
 * series of repairs: each one either creates a table with IF NOT EXISTS, or selects a single
 * column and adds it with ALTER TABLE when the select fails. Either path then calls
 * checkNewColumns for a second series of column checks. Only after the script path does it call
 * checkLanguageInstall, which seeds a configuracion row with a language read from the Windows
 * registry; every step uses LayerDB.ConnectionString.
 */
using System;
using System.Linq;
using System.Data;
using log4net;
using IDAO.DataBase;
using System.IO;
using System.Data.SQLite;
using System.Reflection;
using DAO.DataBase.SQLite.Helpers;


namespace DAO.DataBase.SQLite
{
    /// <summary>
    /// Implements the database check of IDataBaseDAO. It holds no instance state, so each call
    /// repeats every probe against whatever database LayerDB.ConnectionString names.
    /// </summary>
    public class DataBaseDAO : IDataBaseDAO
    {
        /// <summary>
        /// Shared log4net logger. Only a failed group_id ALTER and a failure of the script path are
        /// written here. Most other failures are printed to the console or dropped.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(DataBaseDAO));

        /// <summary>
        /// Returns true on every path that reaches its end, so a missing or outdated schema is
        /// repaired rather than reported. An exception thrown from checkNewColumns is not caught in
        /// this method and reaches the caller.
        /// </summary>
        public bool CheckDatabaseExists()
        {
            string connectionstring = LayerDB.ConnectionString;
            // Stays true unless the outer catch runs. Its final value decides whether
            // checkLanguageInstall is called at the end.
            bool alreadyexists = true;

            try
            {
                // A single connection object serves every probe on the repair path. Each block
                // opens it and closes it again, because SQLiteConnection.Open throws on a
                // connection that is already open.
                using (SQLiteConnection connection = new SQLiteConnection(connectionstring))
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();

                        // Se comprueba que el schema de la base de datos es valido, sino se lanza una excepcion en caso de que el schema no sea valido o no este creada.
                        command.CommandText = "select 1 from user u;" +
                                              "vacuum;";

                        // The select throws when the user table is absent, which sends control to
                        // the outer catch and the embedded script. When it succeeds, the VACUUM in
                        // the same batch rebuilds the database file before any repair runs.
                        command.ExecuteNonQuery();
                        // Closed here so that each later block can call Open again without an
                        // exception.
                        connection.Close();
                    }

                    //Creación tabla supervisor
                    try
                    {
                        // Creates supervisor if it is absent; IF NOT EXISTS makes this a no-op on
                        // later runs. Any error is discarded so the remaining steps still run.
                        // Columns added to this table later are handled in checkNewColumns.
                        LayerDB.ExecuteQuery(new SQLiteCommand("CREATE TABLE IF NOT EXISTS supervisor " +
                               "(supervisor_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                               "supervisor_code INTEGER," +
                               "supervisor_rut TEXT," +
                               "password TEXT," +
                               "groups TEXT)"));
                    }
                    catch (Exception)
                    { }

                    //Creacion tabla user_schedule
                    try
                    {
                        // Same pattern for user_schedule. Rows inserted without
                        // schedule_persistent get 0.
                        LayerDB.ExecuteQuery(new SQLiteCommand("CREATE TABLE IF NOT EXISTS user_schedule " +
                               "(user_schedule_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                               "user_id INTEGER," +
                               "start_hour DATETIME," +
                               "end_hour DATETIME," +
                               "schedule_description TEXT," +
                               "schedule_persistent INTEGER default 0)"));
                    }
                    catch (Exception)
                    { }

                    // Column probe: selecting a column the table lacks makes SQLite raise an
                    // error, and the catch adds that column. The ALTER in this catch has no try of
                    // its own. If it fails, for example because attendance itself is missing, the
                    // exception reaches the outer catch, which runs the full script and skips
                    // every later repair in this method.
                    try
                    {
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select attendance_time_trust from attendance";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failed probe skipped its own Close, so the connection is still open
                        // at this point. Closing it first lets the following Open succeed. Every
                        // catch below starts the same way for the same reason.
                        connection.Close();
                        Console.WriteLine(ex.Message);
                        //En caso que no exista la columna attendance_time_trust se genera. 
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "ALTER TABLE attendance ADD COLUMN attendance_time_trust nvarchar(10);";
                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }

                    // Adds user.attendance_no_schedule when it is missing. SQLite applies the
                    // DEFAULT to rows that already exist, so every current user reads 1. A failing
                    // ALTER here is ignored.
                    try
                    {
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select attendance_no_schedule from user";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);

                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE user ADD COLUMN attendance_no_schedule INTEGER DEFAULT 1;";

                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    //Comprueba si existe. Sino crea la tabla punches aun no procesadas por el supervisor
                    try
                    {
                        // Creates FailedPunch with the group and device columns already in place.
                        // The three probes below therefore only change a FailedPunch table created
                        // earlier without those columns. SQLite table names are not case
                        // sensitive, so failedpunch in those probes names this same table.
                        LayerDB.ExecuteQuery(new SQLiteCommand("CREATE TABLE IF NOT EXISTS FailedPunch ( " +
                            "failed_punch_id INTEGER PRIMARY KEY AUTOINCREMENT,\t" +
                            "user_id INTEGER," +
                            "punch_date timestamp not null," +
                            "error TEXT, " +
                            "group_id integer, " +
                            "group_name text, " +
                            "device_id text)"));
                    }
                    catch (Exception)
                    { }

                    //Agregar group id en tabla failed punch
                    try
                    {
                        // Adds failedpunch.group_id. Unlike the sibling blocks, a failed ALTER
                        // here is logged at Info level instead of being dropped.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select group_id from failedpunch";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);

                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE failedpunch ADD COLUMN group_id integer;";

                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception e)
                            {
                                Log.Info(e);
                            }
                        }
                    }

                    //Agregar group name en tabla failed punch
                    try
                    {
                        // Adds failedpunch.group_name with no default, so existing rows read NULL.
                        // A failed ALTER is ignored.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select group_name from failedpunch";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);

                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE failedpunch ADD COLUMN group_name text;";

                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    //Agregar device id en tabla failed punch
                    try
                    {
                        // Adds failedpunch.device_id as text; existing rows read NULL. A failed
                        // ALTER is ignored.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select device_id from failedpunch";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);

                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE failedpunch ADD COLUMN device_id text;";

                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    //Comprueba si existe la columna para el turnos por marca
                    try
                    {
                        // Adds user.user_turn_base_block. Existing users get 1 through the
                        // DEFAULT.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select user_turn_base_block from user";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);

                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE user ADD COLUMN user_turn_base_block INTEGER DEFAULT 1;";

                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception) { }
                        }
                    }

                    //Verificando si contiene la columna user_company_id
                    try
                    {
                        // Adds user.user_company_id, giving existing users 0. It follows the same
                        // probe-then-ALTER order as the blocks above.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select user_company_id from user";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);
                        //En caso que no contenga insertar la columna
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE user ADD COLUMN user_company_id INTEGER DEFAULT 0;";
                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception) { }
                        }
                    }

                    //Verificando si contiene la columna razon social gv
                    try
                    {
                        // Adds user_razon_social_gv to the user table. A column with the same name
                        // is checked on the user_razon_social table further down; the two checks
                        // are independent.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select user_razon_social_gv from user";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);
                        //En caso que no contenga insertar la columna
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE user ADD COLUMN user_razon_social_gv INTEGER DEFAULT 0;";
                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception) { }
                        }
                    }

                    //Crear table de configuración
                    try
                    {
                        // Creates configuracion, then seeds it with one row only while it has no
                        // rows, so repeated calls do not add more rows. The bare catch swallows
                        // any failure in this block, including reading the device ID from the XML
                        // file, which can leave the table unseeded.
                        LayerDB.ExecuteNonQuery(new SQLiteCommand("CREATE TABLE IF NOT EXISTS configuracion " +
                           "(configuracion_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                           "codigo_huellero TEXT," +
                           "verification_mode TEXT)"));

                        // Device ID read from the DEVICE section of the XML settings file. It
                        // becomes codigo_huellero in the seed row.
                        String codigoHuellero = global::Helpers.XmlFile.XmlReadValue("DEVICE", "DeviceID");

                        //En caso que la tabla de datos no contenga datos, insertar los datos nuevos a la configuración
                        if (LayerDB.ExecuteQuery(new SQLiteCommand("select * from configuracion")).Rows.Count == 0)
                        {
                            // The seed row stores the device ID and the verification_mode value
                            // waiting, both passed as parameters.
                            SQLiteCommand insertComm = new SQLiteCommand("insert into configuracion(codigo_huellero,verification_mode) values(@codigo,@vermode)");

                            insertComm.Parameters.AddWithValue("@codigo", codigoHuellero);
                            insertComm.Parameters.AddWithValue("@vermode", "waiting");

                            LayerDB.ExecuteNonQuery(insertComm);
                        }

                    }
                    catch { }

                    //Verificando existencia de la columna verification mode
                    try
                    {
                        // verification_mode is already part of the CREATE above. This branch
                        // therefore matters only for a configuracion table created before that
                        // column existed.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select verification_mode from configuracion";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);

                        //Agregando la columna verification mode
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE configuracion ADD COLUMN verification_mode TEXT;";
                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception) { }
                        }

                        //Actualizando la columna verification mode a su estado por defecto
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            // Runs after the ALTER and writes one fixed literal into
                            // verification_mode on every existing row. Each command has its own
                            // try, so a failed ALTER does not stop this update from being
                            // attempted.
                            try
                            {
                                connection.Open();
                                command.CommandText = "update configuracion set verification_mode=@verification_mode;";
                                command.Parameters.AddWithValue("@verification_mode", "jalravel");
                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception) { }
                        }
                    }

                    //Verificar si existe la columna configuración del umbral de la doble marca
                    try
                    {
                        // Adds configuracion.umbral_doble_marca with no default. The CREATE above
                        // does not include this column, so a table made by that CREATE passes
                        // through this branch on its first run.
                        using (var command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select umbral_doble_marca from configuracion";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);

                        //Agregando la columna umbral doble marca
                        using (var command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE configuracion ADD COLUMN umbral_doble_marca INTEGER;";
                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception) { }
                        }

                        //Actualizando la columna umbral doble marca a su estado por defecto
                        using (var command = connection.CreateCommand())
                        {
                            try
                            {
                                // Then every row's umbral_doble_marca is written through a
                                // parameter whose value is null.
                                connection.Open();
                                command.CommandText = "update configuracion set umbral_doble_marca=@umbral_doble_marca;";
                                command.Parameters.AddWithValue("@umbral_doble_marca", null);
                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception) { }
                        }
                    }

                    //Comprueba la existencia de la tabla "attendancepos" para el caso del pos
                    try
                    {
                        // Probes attendancepos with LIMIT 1 and creates the table if the select
                        // throws. That CREATE sits in the catch without a try of its own, so its
                        // failure would reach the outer catch and the script path.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select attendance_id from attendancepos limit 1";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }

                    }
                    catch (Exception)
                    {
                        LayerDB.ExecuteQuery(new SQLiteCommand(@"CREATE TABLE IF NOT EXISTS attendancepos
                                                                (
                                                                  attendance_id integer primary key autoincrement,
                                                                  attendance_register_date timestamp not null,
                                                                  user_code nvarchar2(255) not null,
                                                                  user_group_code nvarchar2(255) not null,
                                                                  attendance_type nvarchar2(20) not null,
                                                                  attendance_mode nvarchar2(20) not null,
                                                                  attendance_status nvarchar2(20) not null,
                                                                  attendance_time_trust nvarchar(10) not null,
                                                                  visited nvarchar(10) not null,
                                                                  saved nvarchar(10) not null,
                                                                  rut nvarchar(10) not null
                                                                ); "));
                    }

                    // Se genera la nueva tabla para guardar el elemento gv
                    try
                    {
                        // Creates user_razon_social. The probe below adds user_razon_social_gv
                        // only to an older copy of this table that lacks the column, giving its
                        // existing rows 0.
                        LayerDB.ExecuteQuery(new SQLiteCommand("CREATE TABLE IF NOT EXISTS user_razon_social " +
                               "(user_razon_social_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                               "user_razon_social_gv integer," +
                               "user_razon_social_name nvarchar(255)," +
                               "user_razon_social_rut nvarchar(25)," +
                               "user_razon_social_address nvarchar(255))"));
                    }
                    catch (Exception) { }

                    //Verificando si contiene la columna razon social gv
                    try
                    {
                        // The column name matches the one probed on user above, but this select
                        // runs against user_razon_social.
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandText = "select user_razon_social_gv from user_razon_social";

                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        connection.Close();
                        Console.WriteLine(ex.Message);
                        //En caso que no contenga insertar la columna
                        using (SQLiteCommand command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = "ALTER TABLE user_razon_social ADD COLUMN user_razon_social_gv INTEGER DEFAULT 0;";
                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }

            // Puede ocurrir porque la base de datos es nueva y no existe o las tablas no existen, por lo que generamos el script 
            // el cual programaticamente las genera todas, en caso de que alguna excepción reentrante del mismo tipo ocurra,
            // pues no se puede hacer nada mas
            catch (Exception)
            {
                // Any exception that escapes the blocks above lands here, not only the
                // missing-table case from the first probe. The script is then run in full over
                // whatever tables already exist.
                try
                {
                    // Marks the install as new so that checkLanguageInstall runs after
                    // checkNewColumns.
                    alreadyexists = false;

                    string script;

                    // The resource name must match the embedded script.sql exactly. If it does
                    // not, GetManifestResourceStream returns null, the StreamReader constructor
                    // throws, and the catch logs it, leaving the database unbuilt.
                    using (Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream(@"DAO.Text.Resources.script.sql"))
                    using (StreamReader sr = new StreamReader(strm))
                    {
                        // Reads the whole script in one call. It is then sent as a single command
                        // text, and the provider runs its statements in order.
                        script = sr.ReadToEnd();
                    }

                    // A new connection is needed here because the outer one was disposed when the
                    // exception left its using block.
                    using (SQLiteConnection connection = new SQLiteConnection(connectionstring))
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = script;

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failure while loading or running the script is logged and otherwise
                    // ignored. The method still goes on to checkNewColumns and returns true.
                    Log.Error(ex);
                }
            }

            // Runs on both paths, after the script or after the repairs, so configuracion has its
            // lenguaje column before checkLanguageInstall inserts into it. Its ALTERs are not
            // caught inside it, so a failure there propagates out of this method.
            checkNewColumns(); 

            //Comprueba si existe un software instalado antes que se implemente esta nueva configuración del lenguaje
            //para preguntarle al usuario por el lenguaje que quiere utilizar
            if(!alreadyexists)
            {
                checkLanguageInstall();
            }
            // Reached on both paths. A database that the script could not build is still reported
            // as true.
            return true;
        }

        /// <summary>
        /// Inserts one configuracion row holding the device ID, verification_mode waiting and a
        /// language code. The code comes from the Language value under a current-user registry key.
        /// Nothing is inserted when the key or that value is missing. Every exception is swallowed,
        /// including the cast failing on a value that is not a string.
        /// </summary>
        private void checkLanguageInstall()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\VictoriaID\"))
                {
                    if (key != null)
                    {
                        Object language = key.GetValue("Language");

                        if (language != null)
                        {
                            using (var connection = new SQLiteConnection(LayerDB.ConnectionString))
                            {
                                // Maps the stored name to a culture code. For example,
                                // brazilianportuguese gives pt-br and english gives en-us; any
                                // other string, including an empty one, falls to es-cl.
                                string lenguajeInsertado = (String)language;
                                if (lenguajeInsertado == "brazilianportuguese")
                                {
                                    lenguajeInsertado = "pt-br";
                                }
                                else
                                    if(lenguajeInsertado == "english")
                                    {
                                        lenguajeInsertado = "en-us";
                                    }
                                    else
                                    {
                                        lenguajeInsertado = "es-cl";
                                    }
                                
                                // Same device ID source as the configuracion seed in
                                // CheckDatabaseExists.
                                String codigoHuellero = global::Helpers.XmlFile.XmlReadValue("DEVICE", "DeviceID");

                                SQLiteCommand insertComm = new SQLiteCommand("insert into configuracion(codigo_huellero,verification_mode,lenguaje) " +
                                    "values (@codigo,@vermode,@lenguaje)");

                                insertComm.Parameters.AddWithValue("@codigo", codigoHuellero);
                                insertComm.Parameters.AddWithValue("@vermode", "waiting");
                                insertComm.Parameters.AddWithValue("@lenguaje", lenguajeInsertado);

                                // The insert does not look at rows already in configuracion. It
                                // always adds a row once the registry value is found.
                                LayerDB.ExecuteNonQuery(insertComm);

                            }

                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Second round of column probes, all sharing one connection. Each block selects a column
        /// and, if the select throws, closes the connection left open and adds the column with
        /// ALTER TABLE. None of these ALTERs has its own try, so one failing ALTER ends the method
        /// and leaves the later columns unchecked.
        /// </summary>
        private void checkNewColumns()
        {
            using (var connection = new SQLiteConnection(LayerDB.ConnectionString))
            { 
                // Table configuracion

                try
                {

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // configuracion.ticket_folder gets no default, so existing rows read NULL.
                        command.CommandText = "select ticket_folder from configuracion";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = "ALTER TABLE configuracion ADD COLUMN ticket_folder text;";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                //Agregar columna lenguaje
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // lenguaje must exist before checkLanguageInstall names it in its insert.
                        // It has no default, so earlier rows keep NULL.
                        command.CommandText = "select lenguaje from configuracion";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = "ALTER TABLE configuracion ADD COLUMN lenguaje text;";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }



                // Table supervisor 

                //Artificial punches columns
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // supervisor.artificial_punch defaults to 0 for existing supervisors.
                        command.CommandText = "select artificial_punch from supervisor";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = "ALTER TABLE supervisor ADD COLUMN artificial_punch INTEGER DEFAULT 0;";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                //Punch outside group columns
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // This probe targets the user table. Existing users get
                        // punch_outside_group 0.
                        command.CommandText = "select punch_outside_group from user";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = "ALTER TABLE user ADD COLUMN punch_outside_group INTEGER DEFAULT 0;";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                //Comportamiento al cerrar el biometrico
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // closing_behaviour is text and defaults to the string none for existing
                        // rows.
                        command.CommandText = "select closing_behaviour from configuracion";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();

                        command.CommandText = "ALTER TABLE configuracion ADD COLUMN closing_behaviour text DEFAULT 'none';";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                //Recordar supervisor
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // remember_supervisor is an integer column that starts at 0 on existing
                        // rows.
                        command.CommandText = "select remember_supervisor from configuracion";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();

                        command.CommandText = "ALTER TABLE configuracion ADD COLUMN remember_supervisor INTEGER DEFAULT 0;";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                //POS integracion
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // has_pos_integration is a text column with the default none, not an
                        // integer flag like its neighbours.
                        command.CommandText = "select has_pos_integration from configuracion";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();

                        command.CommandText = "ALTER TABLE configuracion ADD COLUMN has_pos_integration text DEFAULT 'none';";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                //Marcar con contraseña de supervisor
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // validate_punches_by_password starts at 0 on existing rows.
                        command.CommandText = "select validate_punches_by_password from configuracion";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();

                        command.CommandText = "ALTER TABLE configuracion ADD COLUMN validate_punches_by_password INTEGER DEFAULT 0;";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                //Control de acceso al enrolado de huellas por contraseña
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();
                        // user.user_password is added with no default, so every existing user
                        // reads NULL until a password is written.
                        command.CommandText = "select user_password from user";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                { 
                    connection.Close();
                    Console.WriteLine(ex.Message);

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        connection.Open();

                        command.CommandText = "ALTER TABLE user ADD COLUMN user_password TEXT;";

                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
        }
    }
}
