/*
 * Moves data between this device's local DTOs and the HuelleroServer service client. It downloads
 * users, groups, fingerprint minutiae and device settings, and uploads enrollments, punches and
 * rejected punch attempts. It also fetches server time, schedules and a double-punch threshold.
 * Each method builds its own client for the call, and the only instance state the methods read is
 * deviceId, which RegisterAttendance and getUserSchedule need set beforehand. Failures surface
 * differently per method: GetAllData rethrows, the save and register methods return false,
 * FindUserFingerPrints returns null, SincronizarHora returns DateTime.MinValue, userTunBasedMark
 * returns -3, and the schedule and threshold methods let exceptions propagate.
 */
using DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Consts;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using IDAO.Service;
using IBusiness;
using DAO.DataBase.SQLite;

namespace DAO.Service.Impl
{
    /// <summary>
    /// Holds no client between calls, so each public method opens a new HuelleroServerClient and
    /// translates server types to DTOs (or back) inside that one call.
    /// </summary>
    public class VictoriaDAO : IVictoriaDAO
    {
        /// <summary>
        /// Static logger shared by all instances; the download and upload methods log caught
        /// exceptions here, and the chunked download logs each packet after the first.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(VictoriaDAO));
        /// <summary>
        /// Zero finger code written into an enrollment slot with no finger, and the value the
        /// download paths test to skip an empty slot, so both directions must keep agreeing on it.
        /// </summary>
        private const int NOT_EXISTS_FINGER_PRINT = 0;
        /// <summary>
        /// Read as VICTORIA_ID by RegisterAttendance and as the time-sync device id by
        /// getUserSchedule; getSchedule and RegisterFailedPunches take their device ids from
        /// arguments instead.
        /// </summary>
        public string deviceId { get; set;}

        public IConfiguracionBusiness ConfiguracionBusiness { get; set; }

        /// <summary>
        /// Downloads the full user set for device id, turns it into a DataList and rethrows any
        /// failure after logging it. idUsers is the list of user ids sent to the server and may be
        /// sorted in place.
        /// </summary>
        public DataList GetAllData(string id, Boolean fingerprints, List<int> idUsers)
        {
            DataList sincro = new DataList();
            try
            {
                HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();

                // Informacion para COMENTARIOS en ServiceHuellero
                string MAC = "nd";
                string VersionCliente = "nd";
                // Both values stay "nd" if reading interfaces or the entry assembly throws, since
                // the catch is empty. VersionCliente is assigned before MAC, so a version failure
                // also leaves MAC at "nd". With no interface up, FirstOrDefault gives null and MAC
                // becomes null.
                try
                {
                    string firstMac = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                    .Select(nic => nic.GetPhysicalAddress().ToString()).FirstOrDefault();
                    VersionCliente = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;
                    MAC = firstMac;
                }
                catch { }

                //fingerprints variable determines proceeding of business logic
                HuelleroServer.Datos data;
                if (fingerprints)
                {
                    // Lists of at most 50 ids go in one call; larger fingerprint downloads are
                    // split into packets of this size.
                    int chunkSize = 50;
                    if (idUsers.Count > chunkSize)
                    {
                        // Sorts the caller's list itself, not a copy. Every packet call then sends
                        // the same full sorted id array plus the chunk size and the packet index.
                        idUsers.Sort();

                        int chunkCount = 0;
                        int offset = chunkSize;
                        HuelleroServer.Datos chunkedData = new HuelleroServer.Datos();

                        List<HuelleroServer.Usuario> chunkedUsuarios = new List<HuelleroServer.Usuario>();
                        // Runs while index*50 <= count. With 120 ids it makes calls for indexes 0,
                        // 1 and 2 and stops at 150. With exactly 100 ids it also makes three
                        // calls, the last with index 2 at position 100.
                        while (chunkCount * offset <= idUsers.Count)
                        {
                            // The first packet's Datos becomes the returned object, so groups,
                            // device settings, exit code and verification fields come only from
                            // that first response; later packets add only their usuarios.
                            if(chunkCount == 0)
                            {
                                // Download Packets (Chunks)= idUsers/50
                                chunkedData = huelleroServer.ObtenerDatosUsuariosTotalesHuellero_Dividido(id, fingerprints, idUsers.ToArray<int>(), offset, chunkCount);
                                // Add packet elements to Datos.usuarios
                                chunkedUsuarios.AddRange(chunkedData.usuarios);
                            }
                            else
                            {
                                // Download Packets (Chunks)= idUsers/50
                                Log.Info("Chunked Download Packet:" + chunkCount.ToString());
                                HuelleroServer.Datos chunkPiece = huelleroServer.ObtenerDatosUsuariosTotalesHuellero_Dividido(id, fingerprints, idUsers.ToArray<int>(), offset, chunkCount);
                                // Add packet elements to Datos.usuarios
                                chunkedUsuarios.AddRange(chunkPiece.usuarios);
                            }
                            chunkCount++;
                        }
                        // Set data service usuarios aggregato to chunkedData.usuarios
                        chunkedData.usuarios = chunkedUsuarios.ToArray();
                        // Set data to compiled packet data
                        data = chunkedData;
                    }
                    else
                    {
                        // Only the single-call paths send MAC and VersionCliente; the packet calls
                        // above do not.
                        data = huelleroServer.ObtenerDatosUsuariosTotalesHuellero(id, fingerprints, idUsers.ToArray<int>(), MAC, VersionCliente);
                    }
                    
                }
                else
                {
                    data = huelleroServer.ObtenerDatosUsuariosTotalesHuellero(id, fingerprints, idUsers.ToArray<int>(), MAC, VersionCliente);

                    foreach (HuelleroServer.Usuario usuario in data.usuarios)
                    {
                    }
                }

                // Compares the exit code as a string. When it is not OK, sincro's Users, Groups
                // and DeviceConfigurations are left as DataList created them, but the verification
                // fields below are still copied.
                if (Consts.VictoriaConsts.EXIT_CODE_OK.Equals(data.codigo_salida.ToString()))
                {
                    ICollection<DTO.User> users = new List<DTO.User>();
                    ICollection<DTO.Group> groups = new List<DTO.Group>();
                    DTO.DeviceConfig devConfig = new DTO.DeviceConfig();
                    //success
                    if (data != null) {
     
                        // Group codes and names are trimmed; a null grupos array leaves the group
                        // list empty.
                        if (data.grupos != null)
                        {
                            DTO.Group groupDresult = null;
                            foreach (HuelleroServer.Grupo gr in data.grupos)
                            {
                                groupDresult = new DTO.Group();
                                groupDresult.Code = gr.ID_GRUPO.ToString().Trim();
                                groupDresult.Name = gr.DESCRIPCION_GRUPO.Trim();
                                groups.Add(groupDresult);
                            }
                        }

                        foreach (HuelleroServer.Usuario us in data.usuarios)
                        {    
                            DTO.User user = null;
                            DTO.Group group = null;
                            // A user whose IDENTIFICADOR_HUELLA is null is skipped entirely and
                            // never reaches sincro.Users.
                            if (us.IDENTIFICADOR_HUELLA != null)
                            {
                                user = new DTO.User();
                                group = new DTO.Group();
                                user.FingerPrints = new List<FingerPrint>();
                                user.canMarkNoSchedule = us.permiteMarcasFueraTurno;
                                user.Code = us.ID_USUARIO.Trim();
                                user.FullName = us.NOMBRE_COMPLETO.Trim();
                                // Keeps only digits and k or K, then uppercases, so "12.345.678-k"
                                // becomes "12345678K".
                                user.Rut = Regex.Replace(us.IDENTIFICADOR_HUELLA, @"[^0-9kK]", "").ToUpper();
                                user.turnBasedBlock = us.utilizaBloqueoTurnoBandas;
                                user.empresaBase = us.empresaBase;
                                user.RAZON_SOCIAL = us.RAZON_SOCIAL;
                                group.Code = us.ID_GRUPO.ToString().Trim();
                                // A null password or tipoUsuario is stored as an empty string so
                                // later code never sees null in these fields.
                                if (us.password != null)
                                {
                                    user.password = us.password.Trim();
                                }
                                else { user.password = ""; }

                                if (us.tipoUsuario != null)
                                {
                                    user.tipoUsuario = us.tipoUsuario.Trim();
                                }
                                else { user.tipoUsuario = ""; }

                                // Supervisor Grupo
                                if (us.gruposSupervisados != null)
                                {
                                    // Supervised groups are flattened to one comma-separated
                                    // string, for example [3, 7] becomes "3,7"; null becomes "".
                                    user.gruposSupervisados = string.Join(",", us.gruposSupervisados);
                                }
                                else { user.gruposSupervisados = ""; }

                                user.canMakeArtificialPunch = us.permiteMarcaManual;
                                user.canMarkOtherGroup = us.permiteMarcasOtroGrupo;
                                user.Group = group;

                                //fingerprints validation
                                if (VictoriaConsts.ENROLLMENT_OK == us.DEBE_REENROLAR_HUELLA)
                                {
                                    user.Enrolled = UserConsts.ENROLLED;
                                    //first finger
                                    if (us.enrolamiento != null)
                                    {
                                        // A finger code of NOT_EXISTS_FINGER_PRINT means that
                                        // slot is empty; SaveEnrollment writes it for a missing
                                        // finger for the same reason.
                                        if (us.enrolamiento.DEDO_ENROLADO1 != NOT_EXISTS_FINGER_PRINT)
                                        {
                                            // Downloaded prints are marked synchronized because
                                            // they already exist on the server; FingerPrintType
                                            // carries the finger code as text.
                                            FingerPrint fingerPrint = new FingerPrint();
                                            fingerPrint.MinutiaeData = us.enrolamiento.minucia1;
                                            fingerPrint.Synchronized = SynchronizedConsts.SYNCHRONIZED_TRUE;
                                            fingerPrint.FingerPrintType = us.enrolamiento.DEDO_ENROLADO1.ToString();
                                            fingerPrint.User = user;
                                            user.FingerPrints.Add(fingerPrint);
                                        }

                                        //second finger
                                        if (us.enrolamiento.DEDO_ENROLADO2 != NOT_EXISTS_FINGER_PRINT)
                                        {
                                            FingerPrint fingerPrint = new FingerPrint();
                                            fingerPrint.MinutiaeData = us.enrolamiento.minucia2;
                                            fingerPrint.Synchronized = SynchronizedConsts.SYNCHRONIZED_TRUE;
                                            fingerPrint.FingerPrintType = us.enrolamiento.DEDO_ENROLADO2.ToString();
                                            fingerPrint.User = user;
                                            user.FingerPrints.Add(fingerPrint);
                                        }
                                    }
                                }
                                else
                                {
                                    user.Enrolled = UserConsts.NOT_ENROLLED;
                                }
                                // Company data is copied from the nested RazonSocial object on the
                                // server user.
                                user.RazonSocial = new RazonSocial() { RazonSocialId = us.RazonSocial.ID_RAZON_SOCIAL, Name = us.RazonSocial.NOMBRE_RAZON_SOCIAL, Identifier = us.RazonSocial.IDENTIFICADOR_EXTERNO, Address = us.RazonSocial.DIRECCION_RAZON_SOCIAL };
                                users.Add(user);
                            }
                        }
                        if (data.huellero != null)
                        {
                            // Only positive server values overwrite the DeviceConfig defaults;
                            // zero or negative keeps whatever DeviceConfig was built with.
                            if (data.huellero.CONFIGURACION_CIERRE > 0)
                            {
                                devConfig.CLOSING_DEFAULT_CONFIG = data.huellero.CONFIGURACION_CIERRE;
                            }
                            if (data.huellero.INTEGRA_CON_POS > 0)
                            {
                                devConfig.HAS_POS_INTEGRATION = data.huellero.INTEGRA_CON_POS;
                            }
                        }
                    }

                    sincro.Users = users.ToList();
                    sincro.Groups = groups.ToList();
                    sincro.DeviceConfigurations = devConfig;

                }

                // Copied whatever the exit code was, so a failed status still passes these two
                // settings through.
                sincro.VerificationMode = data.VerificationMode;
                sincro.ValidatePunchesByPassword = data.ValidatePunchesByPassword;


            }
            catch (Exception e)
            {
                Log.Error(e);
                // Rethrows with the original stack, so unlike the upload methods the caller must
                // handle the failure.
                throw;
            }
            return sincro;
        }


        /// <summary>
        /// Sends one or two enrolled fingers for a user and reports success as a bool. A failure
        /// from int.Parse on a non-numeric FingerPrintType or from the service call is logged and
        /// returns false.
        /// </summary>
        public bool SaveEnrollment(DTO.FingerPrint fingerPrint1, DTO.FingerPrint fingerPrint2, int width, int height)
        {
            try
            {
                HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
                HuelleroServer.Enrolamiento enrolamiento = new HuelleroServer.Enrolamiento();
                if (fingerPrint1 != null)
                {
                    enrolamiento.minucia1 = fingerPrint1.MinutiaeData;
                    // When both fingers are given, the second finger's user code overwrites this
                    // one. When neither is given, ID_USUARIO is never set.
                    enrolamiento.ID_USUARIO = fingerPrint1.User.Code;
                    enrolamiento.DEDO_ENROLADO1 = int.Parse(fingerPrint1.FingerPrintType);
                }else
                {
                    enrolamiento.DEDO_ENROLADO1 = NOT_EXISTS_FINGER_PRINT;
                }

                if (fingerPrint2 != null)
                {
                    enrolamiento.minucia2 = fingerPrint2.MinutiaeData;
                    enrolamiento.ID_USUARIO = fingerPrint2.User.Code;
                    enrolamiento.DEDO_ENROLADO2 = int.Parse(fingerPrint2.FingerPrintType);
                }else
                {
                    enrolamiento.DEDO_ENROLADO2 = NOT_EXISTS_FINGER_PRINT;
                }

                // Image dimensions are sent once for the whole enrollment, not per finger; the
                // field name heigth is the service's own.
                enrolamiento.width = width;
                enrolamiento.heigth = height;
                huelleroServer.GuardarEnrolamiento(enrolamiento);

            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts all attendances first and then sends them in one batch call, so a failure while
        /// converting any entry means nothing is sent and false is returned.
        /// </summary>
        public bool RegisterAttendance(ICollection<Attendance> attendances)
        {
            try
            {
                HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
                ICollection<HuelleroServer.Marca> marcas = new List<HuelleroServer.Marca>();
                HuelleroServer.Marca marca = null;
                if (attendances != null)
                {
                    foreach (DTO.Attendance att in attendances)
                    {
                        marca = new HuelleroServer.Marca();
                        marca.ID_USUARIO = att.User.Code;
                        marca.ESTADO_MARCA = att.AttendanceStatus;
                        marca.FECHA_MARCA = att.RegisterDate;
                        marca.TIPO_MARCA = att.AttendanceType;
                        marca.MODO_MARCA = att.AttendanceMode;
                        // Group codes must parse as integers; a non-numeric code throws, and the
                        // whole batch returns false.
                        marca.ID_GRUPO = int.Parse(att.Group.Code);
                        // Every punch is stamped with this instance's deviceId, so it must be
                        // assigned before calling.
                        marca.VICTORIA_ID = this.deviceId;
                        marca.HORA_CONFIABLE = att.HoraConfiable;
                        marcas.Add(marca);
                    }
                }
                
                // A null or empty collection makes no server call and still returns true.
                if (marcas.Count > 0)
                {
                    huelleroServer.RegistrarMarcas(marcas.ToArray<HuelleroServer.Marca>());
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends rejected punch attempts in one batch. As with attendances, a null or empty list
        /// returns true without calling the server, and any exception returns false.
        /// </summary>
        public bool RegisterFailedPunches(List<FailedPunch> failedPunches)
        {
            try
            {
                HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
                List<HuelleroServer.IntentoMarcaje> intentoMarcajes = new List<HuelleroServer.IntentoMarcaje>();
                HuelleroServer.IntentoMarcaje intentoMarcajeData = null;
                if (failedPunches != null)
                {
                    foreach (DTO.FailedPunch fp in failedPunches)
                    {
                        intentoMarcajeData = new HuelleroServer.IntentoMarcaje();
                        intentoMarcajeData.ID_USUARIO = fp.user_id;
                        // Every attempt is sent with the same fixed attempt type; the reason
                        // travels in RAZON_FALLA.
                        intentoMarcajeData.TIPO_INTENTO = "#Rechazado#";
                        intentoMarcajeData.FECHA_INTENTO = fp.punch_date;
                        intentoMarcajeData.RAZON_FALLA = fp.error;
                        intentoMarcajeData.ID_GRUPO = fp.group_id;
                        intentoMarcajeData.NOMBRE_GRUPO = fp.group_name;
                        // Device id comes from each failed punch, not from deviceId, so one batch
                        // can carry several device ids.
                        intentoMarcajeData.VICTORIA_ID = fp.device_id;
                        intentoMarcajes.Add(intentoMarcajeData);
                    }
                }
                if (intentoMarcajes.Count > 0)
                {
                    huelleroServer.RegistrarIntentosFallidos(intentoMarcajes.ToArray());
                }

            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Looks up one user by rut and device id. It returns null when the exit code is not OK or
        /// when any exception occurs (logged), so callers must null-check.
        /// </summary>
        public DTO.User FindUserFingerPrints(string rut, string id)
        {
            DTO.User user = null;
            try
            {
                HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
                var data = huelleroServer.ObtenerUsuario(rut, id);
                if (VictoriaConsts.EXIT_CODE_OK.Equals(data.codigo_salida.ToString()))
                {
                    user = new DTO.User();
                    DTO.Group group = new DTO.Group();
                    user.FingerPrints = new List<FingerPrint>();
                    user.Code = data.ID_USUARIO.Trim();
                    user.FullName = data.NOMBRE_COMPLETO.Trim();
                    user.Rut = Regex.Replace(data.IDENTIFICADOR_HUELLA, @"[^0-9kK]", "").ToUpper();
                    // Unlike GetAllData, the password is neither trimmed nor replaced by "" when
                    // null. tipoUsuario, supervised groups and company details are not filled
                    // here.
                    user.password = data.password;
                    group.Code = data.ID_GRUPO.ToString().Trim();
                    user.Group = group;
                    user.canMarkNoSchedule = data.permiteMarcasFueraTurno;
                    user.canMarkOtherGroup = data.permiteMarcasOtroGrupo;
                    user.empresaBase = data.empresaBase;
                    user.RAZON_SOCIAL = data.RAZON_SOCIAL;
                    //fingerprints validation
                    if (VictoriaConsts.ENROLLMENT_OK == data.DEBE_REENROLAR_HUELLA)
                    {
                        user.Enrolled = UserConsts.ENROLLED;
                        //first finger
                        if (data.enrolamiento != null)
                        {
                            if (data.enrolamiento.DEDO_ENROLADO1 != NOT_EXISTS_FINGER_PRINT)
                            {
                                FingerPrint fingerPrint = new FingerPrint();
                                fingerPrint.MinutiaeData = data.enrolamiento.minucia1;
                                fingerPrint.Synchronized = SynchronizedConsts.SYNCHRONIZED_TRUE;
                                fingerPrint.FingerPrintType = data.enrolamiento.DEDO_ENROLADO1.ToString();
                                fingerPrint.User = user;
                                user.FingerPrints.Add(fingerPrint);
                            }

                            //second finger
                            if (data.enrolamiento.DEDO_ENROLADO2 != NOT_EXISTS_FINGER_PRINT)
                            {
                                FingerPrint fingerPrint = new FingerPrint();
                                fingerPrint.MinutiaeData = data.enrolamiento.minucia2;
                                fingerPrint.Synchronized = SynchronizedConsts.SYNCHRONIZED_TRUE;
                                fingerPrint.FingerPrintType = data.enrolamiento.DEDO_ENROLADO2.ToString();
                                fingerPrint.User = user;
                                user.FingerPrints.Add(fingerPrint);
                            }
                        }
                    }
                    else
                    {
                        user.Enrolled = UserConsts.NOT_ENROLLED;
                    }


                }
            }
            catch(Exception e)
            {
                Log.Error(e);
            }
            return user;
        }
        /// <summary>
        /// Returns server time for the given device, or DateTime.MinValue when the call fails, so
        /// callers should treat MinValue as "no time". The client is built outside the try, so a
        /// failure creating it still throws.
        /// </summary>
        public DateTime SincronizarHora(string deviceId)
        {
            HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
            try
            {
                return huelleroServer.SincronizarHora(deviceId);
            }catch(Exception)
            {
                return DateTime.MinValue;
            }
            

        }
        /// <summary>
        /// Returns the server's answer for whether this user may punch under turn-based rules. Any
        /// failure, including building the client, returns -3 instead of throwing.
        /// </summary>
        public int userTunBasedMark(int idUser)
        {
            try
            {
                HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
                return huelleroServer.puedeMarcarEnHorarioLanvolio(idUser);
            }
            catch 
            {
                return -3;
            }
        }


        /// <summary>
        /// Returns the server's schedules for users known locally, mapping each server schedule to
        /// a local Schedule.
        /// </summary>
        public List<Schedule> getSchedule(string id)
        {
            HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
            // Schedules are asked for on the server's date; any failure here throws to the caller.
            DateTime date = huelleroServer.SincronizarHora(id);
            // User ids come from the local SQLite store, so only users already synced to this
            // device are requested.
            List<int> userIds = new UserDAO().FindIdsUserSQLLite();
            HuelleroServer.Schedule[] schedules = huelleroServer.ObtenerTurnosHorarios2(date,id, userIds.ToArray());
            List<Schedule> result_schedules = new List<Schedule>();
            foreach (var schedule in schedules)
            {
                Schedule sc = new Schedule();
                sc.ID_USUARIO = schedule.ID_USUARIO;
                sc.HORA_ENTRADA = schedule.HORA_ENTRADA;
                sc.HORA_SALIDA = schedule.HORA_SALIDA;
                sc.DESCRIPCION = schedule.DESCRIPCION;
                result_schedules.Add(sc);
            }
            return result_schedules;
        }


        /// <summary>
        /// Fetches schedules for one rut without catching anything, so time-sync or lookup failures
        /// reach the caller.
        /// </summary>
        public List<Schedule> getUserSchedule(string rut)
        {
            HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
            // Uses the deviceId property rather than a parameter; it must be set before calling.
            DateTime date = huelleroServer.SincronizarHora(deviceId);
            HuelleroServer.Schedule[] schedules = huelleroServer.ObtenerTurnosHorariosUsuario(date, rut);
            List<Schedule> result_schedules = new List<Schedule>();
            foreach (var schedule in schedules)
            {
                Schedule sc = new Schedule();
                sc.ID_USUARIO = schedule.ID_USUARIO;
                sc.HORA_ENTRADA = schedule.HORA_ENTRADA;
                sc.HORA_SALIDA = schedule.HORA_SALIDA;
                sc.DESCRIPCION = schedule.DESCRIPCION;
                result_schedules.Add(sc);
            }
            return result_schedules;
        }


        /// <summary>
        /// Passes the device code straight to the server and returns its threshold; exceptions are
        /// not caught here.
        /// </summary>
        public int getUmbralDobleMarca(string codigoHuellero)
        {
            HuelleroServer.HuelleroServerClient huelleroServer = new HuelleroServer.HuelleroServerClient();
            return huelleroServer.umbralDobleMarca(codigoHuellero);
        }

    }
}
