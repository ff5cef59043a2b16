/*
 * Runs the synchronization business layer against a separate server program started under mono.
 * The program is fed the test's users, groups, schedules and settings through a serialized data
 * file, and it prints what it receives. StandInServer writes that file, starts the process, waits
 * for its "listening" line and collects every output line; Record polls those lines for one
 * operation. Each test starts from a fresh local database and the constructor's data. Tests that
 * change the data call Serve to restart the server with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Consts;
using ContainerFacade;
using DAO.Service.Impl.HuelleroServer;
using HuelleroServerStandIn;
using IBusiness;
using IDAO.DataBase;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The central-server stand-in, run as its own program on the test's data; what it prints is
    /// its record of what it received.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        /// <summary>
        /// Null until Start runs, so Stop can tell whether there is anything to kill.
        /// </summary>
        private Process process;
        /// <summary>
        /// Filled from the output event's thread, so every read and write takes a lock on it.
        /// </summary>
        private readonly List<string> record = new List<string>();

        public void Start(StandInData data)
        {
            // One fixed file in the working directory, overwritten at each start.
            string file = Path.GetFullPath("server-data.xml");
            using (FileStream stream = File.Create(file))
            {
                new DataContractSerializer(typeof(StandInData)).WriteObject(stream, data);
            }
            ManualResetEventSlim listening = new ManualResetEventSlim();
            // Standard output must be redirected for the event below to see it, which requires
            // UseShellExecute to be false.
            process = Process.Start(new ProcessStartInfo("mono", "HuelleroServerStandIn.exe \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (sender, line) =>
            {
                lock (record)
                {
                    // Data is null when the stream closes; it is kept as an empty line so the
                    // Contains check below cannot fail on null.
                    record.Add(line.Data ?? "");
                }
                if ((line.Data ?? "").Contains("listening"))
                {
                    listening.Set();
                }
            };
            process.BeginOutputReadLine();
            // Blocks up to 30 seconds for the listening line and fails the test if it never comes.
            Assert.True(listening.Wait(30000), "the stand-in server did not start");
        }

        /// <summary>
        /// The lines the server printed for an operation, once there are at least count of them.
        /// </summary>
        public List<string> Record(string operation, int count)
        {
            // Polls every 100 ms, returning on the 50th try after about five seconds even with
            // fewer than count lines, so the caller's assertion shows what did arrive.
            for (int wait = 1; ; wait++)
            {
                List<string> lines;
                lock (record)
                {
                    // Lines belong to an operation when they start with its name and a colon.
                    lines = record.Where(l => l.StartsWith(operation + ":")).ToList();
                }
                if (lines.Count >= count || wait == 50)
                {
                    return lines;
                }
                Thread.Sleep(100);
            }
        }

        public void Stop()
        {
            // Calling Stop twice, or before Start, does nothing.
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }

    public class SyncTests : IDisposable
    {
        /// <summary>
        /// The device ID sent with every sync call.
        /// </summary>
        private const string Device = "ABC-DEF-GHI";
        private readonly StandInServer server = new StandInServer();
        private readonly StandInData data = new StandInData();
        private readonly IVictoriaBusiness business;

        public SyncTests()
        {
            // Two groups, and two employees of whom only 101 is enrolled; 900 supervises both
            // groups and may make manual punches. User 101 has no password.
            data.grupos = new[] { new Grupo { ID_GRUPO = "10", DESCRIPCION_GRUPO = "Operaciones" }, new Grupo { ID_GRUPO = "20", DESCRIPCION_GRUPO = "Administracion" } };
            data.usuarios = new[] { User(101, "12.345.678-5", 10, "usuario", true), User(102, "9.876.543-k", 20, "usuario", false), User(900, "11.111.111-1", 10, "jefe", false) };
            data.usuarios[0].password = null;
            data.usuarios[2].gruposSupervisados = new[] { 10, 20 };
            data.usuarios[2].permiteMarcaManual = true;
            data.turnos = new[] { new Schedule { ID_USUARIO = 101, HORA_ENTRADA = DateTime.Today.AddHours(8), HORA_SALIDA = DateTime.Today.AddHours(18), DESCRIPCION = "Turno" } };
            // The first test expects these to come back as a "close" close behaviour, "has" POS
            // integration and the online verification mode.
            data.huellero = new Huellero { CONFIGURACION_CIERRE = 2, INTEGRA_CON_POS = 1 };
            data.VerificationMode = 1;
            data.ValidatePunchesByPassword = true;
            data.umbralDobleMarca = 7;
            // The database is rebuilt before the business object is resolved.
            Store.Fresh();
            business = DependencyFactory.Resolve<IVictoriaBusiness>();
        }

        public void Dispose()
        {
            server.Stop();
        }

        private void Serve()
        {
            // Stopping first lets Serve restart the server with the data as it is now.
            server.Stop();
            server.Start(data);
        }

        /// <summary>
        /// DEBE_REENROLAR_HUELLA is the inverse of enrolled, and only enrolled users carry a
        /// template, whose minutiae are the bytes of the id so tests can recognise it once stored.
        /// </summary>
        private static Usuario User(int id, string rut, int group, string type, bool enrolled)
        {
            return new Usuario
            {
                ID_USUARIO = id.ToString(), IDENTIFICADOR_HUELLA = rut, NOMBRE_COMPLETO = "User " + id, ID_GRUPO = group, tipoUsuario = type, password = "pw" + id,
                RAZON_SOCIAL = 7, RazonSocial = new RazonSocial { ID_RAZON_SOCIAL = 7, NOMBRE_RAZON_SOCIAL = "Comercial Andes", IDENTIFICADOR_EXTERNO = "76123456-7" },
                DEBE_REENROLAR_HUELLA = !enrolled,
                enrolamiento = enrolled ? new Enrolamiento { ID_USUARIO = id.ToString(), DEDO_ENROLADO1 = 7, minucia1 = BitConverter.GetBytes(id) } : null
            };
        }

        private static T Dao<T>() => DependencyFactory.Resolve<T>();

        /// <summary>
        /// Sorted, so comparisons don't depend on storage order.
        /// </summary>
        private static List<string> LocalCodes() => Dao<IUserDAO>().FindAll().Select(u => u.Code).OrderBy(c => c).ToList();

        [Fact]
        public void PullBringsUsersGroupsSupervisorsSettingsThenTemplatesAndRemovals()
        {
            Serve();
            // The pull stores the two employees as users and 900 as a supervisor, found by his Rut
            // without dots or dash.
            Assert.True(business.SynchronizeUsersAndGroups(Device));
            Assert.Equal(new[] { "101", "102" }, LocalCodes());
            Assert.Equal(new[] { "10", "20" }, Dao<IGroupDAO>().FindAllNotLocal().Select(g => g.Code).OrderBy(c => c));
            DTO.Supervisor boss = Dao<ISupervisorDAO>().FindByRut("111111111");
            Assert.Equal("10,20", boss.groups);
            Assert.True(boss.canMakeArtificialPunch);
            Assert.Equal("Comercial Andes", Dao<IRazonSocialDAO>().Find(7).Name);
            IConfiguracionDAO settings = Dao<IConfiguracionDAO>();
            settings.getDeviceID();
            Assert.True(business.SynchronizeUsersAndGroups(Device));
            Assert.Equal("close", settings.getCloseBehaviour());
            Assert.Equal(1, settings.getRememberSupervisor());
            Assert.Equal("has", settings.getHasPOSIntegration());
            Assert.Equal("autentia", settings.getIdentificationVerificationMode());
            Assert.True(settings.getValidatePunchesByPassword());

            // The second pull asks for the templates, and the schedules of the stored users.
            Assert.Equal(BitConverter.GetBytes(101), Dao<IFingerPrintDAO>().FindByRut("123456785").Single().MinutiaeData);
            Assert.True(Dao<IScheduleDAO>().userInSchedule(101, DateTime.Today.AddHours(12)));

            // The row id of the stored print, used to show that the later pull leaves the print in
            // place.
            object printId = Store.Scalar("select fingerprint_id from fingerprint");
            // The server drops user 102 and group 20, and the next pull must remove both locally.
            data.usuarios = data.usuarios.Where(u => u.ID_USUARIO != "102").ToArray();
            data.grupos = data.grupos.Take(1).ToArray();
            Serve();
            Assert.True(business.SynchronizeUsersAndGroups(Device));
            Assert.Equal(new[] { "101" }, LocalCodes());
            // User 101 has no password and didn't change: its print stays as it was.
            Assert.Equal(printId, Store.Scalar("select fingerprint_id from fingerprint"));
            Assert.Equal(new[] { "10" }, Dao<IGroupDAO>().FindAllNotLocal().Select(g => g.Code));
        }

        [Fact]
        public void MoreThanFiftyUsersComeInPackets()
        {
            // Sixty enrolled users, more than fit in one packet of fifty; after two pulls all
            // sixty templates must be stored.
            data.usuarios = Enumerable.Range(1, 60).Select(i => User(i, "1000" + i, 10, "usuario", true)).ToArray();
            Serve();
            Assert.True(business.SynchronizeUsersAndGroups(Device));
            Assert.True(business.SynchronizeUsersAndGroups(Device));
            Assert.Equal(60, Dao<IFingerPrintDAO>().Find().Count);
        }

        [Fact]
        public void NonNumericLocalCodeFailsThePull()
        {
            Serve();
            Dao<IRazonSocialDAO>().Insert(DataBaseTests.Company());
            // A local user whose code is "ABC" makes the whole pull return false.
            Dao<IUserDAO>().SynchronizeUser(DataBaseTests.Employee("ABC", "5", "LBG", UserConsts.NOT_ENROLLED));
            Assert.False(business.SynchronizeUsersAndGroups(Device));
        }

        [Fact]
        public void SingleUserPullFilesTheUserUnderLbgWithSchedules()
        {
            Serve();
            Dao<IRazonSocialDAO>().Insert(DataBaseTests.Company());
            // Pulling one user by Rut files him under group LBG rather than his server group, and
            // also stores his print and schedule.
            business.SynchronizeUserFingerprint("12345678-5", Device);
            DTO.User user = Dao<IUserDAO>().FindByRut("123456785");
            Assert.Equal("LBG", user.Group.Code);
            Assert.Single(Dao<IFingerPrintDAO>().FindByRut("123456785"));
            Assert.True(Dao<IScheduleDAO>().userInSchedule(101, DateTime.Today.AddHours(12)));
        }

        [Fact]
        public void EnrolmentsReachTheServerAndAreMarkedSynchronized()
        {
            Serve();
            Assert.True(business.SynchronizeUsersAndGroups(Device));
            DTO.User user = Dao<IUserDAO>().FindByRut("9876543K");
            // Marked not synchronized, so the enrolment push picks the print up.
            DTO.FingerPrint print = DataBaseTests.Print(42, SynchronizedConsts.SYNCHRONIZED_FALSE);
            print.ImageView = new byte[] { 1, 2, 3 };
            user.Enrolled = UserConsts.ENROLLED;
            user.FingerPrints = new List<DTO.FingerPrint> { print };
            Dao<IUserDAO>().Enroll(user);
            // The image is also written straight into the table, so the test can see it cleared
            // after the push.
            Store.Execute("update fingerprint set fingerprint_image_view = x'010203'");

            // The width and height are the ones the first back end in ReaderTests uses.
            Assert.True(business.SynchronizeFingerPrint(357, 392));
            // The server must receive exactly one enrolment, for user 102.
            Assert.Equal("GuardarEnrolamiento: user 102, fingers 7 and 0", server.Record("GuardarEnrolamiento", 1).Single());
            Assert.Empty(Dao<IFingerPrintDAO>().FindNotSynchronized());
            // After the push the print counts as synchronized and its stored image is NULL.
            Assert.Equal(DBNull.Value, Store.Scalar("select fingerprint_image_view from fingerprint"));
        }

        private static void Punches(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Each punch is an accepted device entry for user 101 in group 10, stamped with
                // the current time.
                Dao<IAttendanceDAO>().Save(new DTO.Attendance { User = new DTO.User { Code = "101" }, Group = new DTO.Group { Code = "10" }, RegisterDate = DateTime.Now, AttendanceType = AttendanceConsts.ATTENDANCE_ENTER, AttendanceMode = AttendanceConsts.ATTENDANCE_MODE_DEVICE, AttendanceStatus = AttendanceConsts.ATTENDANCE_STATUS_ACEPTED });
            }
        }

        [Fact]
        public void PunchesGoInBatchesAndStayWhenTheServerIsDown()
        {
            Serve();
            Punches(7);
            Assert.True(business.SynchronizeAttendance());
            // One push sends ATTENDANCE_SYNCRONIZE_RECORD_NUMBER punches, each ending with the
            // device ID, and leaves the rest stored locally.
            List<string> received = server.Record("RegistrarMarcas", SystemConsts.ATTENDANCE_SYNCRONIZE_RECORD_NUMBER);
            Assert.Equal(SystemConsts.ATTENDANCE_SYNCRONIZE_RECORD_NUMBER, received.Count);
            Assert.EndsWith("device " + Dao<IConfiguracionDAO>().getDeviceID(), received[0]);
            Assert.Equal(7 - SystemConsts.ATTENDANCE_SYNCRONIZE_RECORD_NUMBER, Dao<IAttendanceDAO>().Find(100).Count);

            // With the server down, the punch sync still returns true and keeps every unsent
            // punch. The threshold comes back null and the time as DateTime.MinValue.
            server.Stop();
            Assert.True(business.SynchronizeAttendance());
            Assert.Equal(7 - SystemConsts.ATTENDANCE_SYNCRONIZE_RECORD_NUMBER, Dao<IAttendanceDAO>().Find(100).Count);
            Assert.Null(business.umbralDobleMarca(Device));
            Assert.Equal(DateTime.MinValue, business.SynchronizeDateTime(Device));
        }

        [Fact]
        public void FailedPunchesAreSentThenCleared()
        {
            Serve();
            Dao<IFailedPunchDAO>().addFailedPunch(new DTO.User { Code = "101", Group = new DTO.Group { Code = "10", Name = "Operaciones" } }, Device, DateTime.Now, "Huella no reconocida");
            Assert.True(business.SynchronizeFailedPunches());
            // The failed punch goes out as one line with the reason and device. The local list is
            // empty afterwards.
            Assert.EndsWith("#Rechazado# Huella no reconocida, device " + Device, server.Record("RegistrarIntentosFallidos", 1).Single());
            Assert.Empty(Dao<IFailedPunchDAO>().getFailedPunches());
        }

        [Fact]
        public void TimeAndThresholdComeFromTheServer()
        {
            Serve();
            // The server's time is accepted within a minute either way of the local clock.
            Assert.InRange(business.SynchronizeDateTime(Device), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            Assert.Equal(7, business.umbralDobleMarca(Device));
        }

        [Fact]
        public void StopLeavesPunchesUnsent()
        {
            Serve();
            Punches(1);
            // The stop lives in the static Syncronize field of VictoriaBusiness, which the finally
            // block sets back to true so later tests in the process still synchronize.
            business.StopSynchronize();
            try
            {
                // The sync reports success while the punch stays stored locally.
                Assert.True(business.SynchronizeAttendance());
                Assert.Single(Dao<IAttendanceDAO>().Find(10));
            }
            finally
            {
                typeof(Business.Impl.VictoriaBusiness).GetField("Syncronize", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            }
        }
    }
}
